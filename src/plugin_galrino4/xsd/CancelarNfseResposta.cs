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
    [DebuggerStepThrough]
    [Serializable]
    [XmlType(AnonymousType=true, Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    public class CancelarNfseResposta
    {
        private object itemField;

        [XmlElement("tcRetCancelamento", typeof(tcRetCancelamento), Order=0)]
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

    [GeneratedCode("svcutil", "4.0.30319.1")]
    [Serializable]
    [XmlType(AnonymousType=true, Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class tcRetCancelamento
    {
        private tcCancelamentoNfse nfseCancelamentoField;

        [XmlElement(Order=0)]
        public tcCancelamentoNfse NfseCancelamento
        {
            get
            {
                return this.nfseCancelamentoField;
            }
            set
            {
                this.nfseCancelamentoField = value;
            }
        }
    }
}
