namespace nfse_galrino
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using proxy_galrino4;

    [DebuggerStepThrough]
    [GeneratedCode("svcutil", "4.0.30319.1")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    public class ListaMensagemRetornoLote
    {
        private tcMensagemRetornoLote[] mensagemRetornoLoteField;

        [XmlElement("MensagemRetornoLote", Order=0)]
        public tcMensagemRetornoLote[] MensagemRetornoLote
        {
            get
            {
                return this.mensagemRetornoLoteField;
            }
            set
            {
                this.mensagemRetornoLoteField = value;
            }
        }
    }
}
