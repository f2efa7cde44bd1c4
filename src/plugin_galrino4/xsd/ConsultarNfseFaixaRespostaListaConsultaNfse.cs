namespace nfse_galrino
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using proxy_galrino4;

    [GeneratedCode("svcutil", "4.0.30319.1")]
    [Serializable]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(AnonymousType=true, Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    public class ConsultarNfseFaixaRespostaListaConsultaNfse
    {
        private tcCompNfse[] compNfseField;
        
        private string proximaPaginaField;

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

        [XmlElement(DataType="nonNegativeInteger", Order=1)]
        public string ProximaPagina
        {
            get
            {
                return this.proximaPaginaField;
            }
            set
            {
                this.proximaPaginaField = value;
            }
        }
    }
}
