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
    public class EnviarLoteRpsEnvio
    {
        private tcIdentificacaoRequerente identificacaoRequerenteField;
        
        private tcLoteRps loteRpsField;

        [XmlElement(Order=0)]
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

        [XmlElement(Order=1)]
        public tcLoteRps LoteRps
        {
            get
            {
                return this.loteRpsField;
            }
            set
            {
                this.loteRpsField = value;
            }
        }
    }
}
