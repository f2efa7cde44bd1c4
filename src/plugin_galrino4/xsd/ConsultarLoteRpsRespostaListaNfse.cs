namespace nfse_galrino
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using proxy_galrino4;

    [Serializable]
    [GeneratedCode("svcutil", "4.0.30319.1")]
    [XmlType(AnonymousType=true, Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class ConsultarLoteRpsRespostaListaNfse
    {
        private tcCompNfse[] compNfseField;
        
        private tcMensagemRetorno[] listaMensagemAlertaRetornoField;

        [XmlElement("CompNfse", Order=0)]
        public tcCompNfse[] CompNfse
        {
            get
            {
                return this.compNfseField;
            }
            set
            {
                this.compNfseField = value;
            }
        }

        [XmlArrayItem("MensagemRetorno", IsNullable=false)]
        [XmlArray(Order=1)]
        public tcMensagemRetorno[] ListaMensagemAlertaRetorno
        {
            get
            {
                return this.listaMensagemAlertaRetornoField;
            }
            set
            {
                this.listaMensagemAlertaRetornoField = value;
            }
        }
    }
}
