namespace nfse_galrino
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using proxy_galrino4;

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("svcutil", "4.0.30319.1")]
    [XmlType(AnonymousType=true, Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [DesignerCategory("code")]
    public class ConsultarNfseRpsResposta
    {
        private object itemField;

        [XmlElement("CompNfse", typeof(tcCompNfse), Order=0)]
        [XmlElement("ListaMensagemRetorno", typeof(ListaMensagemRetorno), Order=0)]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }
    }
}
