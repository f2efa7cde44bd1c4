namespace nfse_galrino
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using proxy_galrino4;

    [GeneratedCode("svcutil", "4.0.30319.1")]
    [DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [DebuggerStepThrough]
    [Serializable]
    public class ListaMensagemRetorno
    {
        private tcMensagemRetorno[] mensagemRetornoField;

        [XmlElement("MensagemRetorno", Order=0)]
        public tcMensagemRetorno[] MensagemRetorno
        {
            get
            {
                return this.mensagemRetornoField;
            }
            set
            {
                this.mensagemRetornoField = value;
            }
        }
    }
}
