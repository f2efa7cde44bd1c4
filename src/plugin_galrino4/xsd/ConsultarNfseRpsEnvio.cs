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
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    public class ConsultarNfseRpsEnvio
    {
        private tcIdentificacaoRps identificacaoRpsField;
        
        private tcIdentificacaoRequerente identificacaoRequerenteField;

        [XmlElement(Order=0)]
        public tcIdentificacaoRps IdentificacaoRps
        {
            get
            {
                return this.identificacaoRpsField;
            }
            set
            {
                this.identificacaoRpsField = value;
            }
        }

        [XmlElement(Order=1)]
        public tcIdentificacaoRequerente IdentificacaoRequerente
        {
            get
            {
                return this.identificacaoRequerenteField;
            }
            set
            {
                this.identificacaoRequerenteField = value;
            }
        }
    }
}
