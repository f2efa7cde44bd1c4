namespace nfse_galrino
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using proxy_galrino4;

    [DesignerCategory("code")]
    [GeneratedCode("svcutil", "4.0.30319.1")]
    [Serializable]
    [DebuggerStepThrough]
    [XmlType(AnonymousType=true, Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    public class ConsultarNfseServicoPrestadoEnvio
    {
        private tcIdentificacaoRequerente identificacaoRequerenteField;
        
        private string numeroNfseField;
        
        private ConsultarNfseServicoPrestadoEnvioPeriodoEmissao periodoEmissaoField;
        
        private tcIdentificacaoTomador identificacaoTomadorField;
        
        private tcIdentificacaoIntermediario identificacaoIntermediarioField;
        
        private string paginaField;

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

        [XmlElement(DataType="nonNegativeInteger", Order=1)]
        public string NumeroNfse
        {
            get
            {
                return this.numeroNfseField;
            }
            set
            {
                this.numeroNfseField = value;
            }
        }

        [XmlElement(Order=2)]
        public ConsultarNfseServicoPrestadoEnvioPeriodoEmissao PeriodoEmissao
        {
            get
            {
                return this.periodoEmissaoField;
            }
            set
            {
                this.periodoEmissaoField = value;
            }
        }

        [XmlElement(Order=3)]
        public tcIdentificacaoTomador IdentificacaoTomador
        {
            get
            {
                return this.identificacaoTomadorField;
            }
            set
            {
                this.identificacaoTomadorField = value;
            }
        }

        [XmlElement(Order=4)]
        public tcIdentificacaoIntermediario IdentificacaoIntermediario
        {
            get
            {
                return this.identificacaoIntermediarioField;
            }
            set
            {
                this.identificacaoIntermediarioField = value;
            }
        }

        [XmlElement(DataType="nonNegativeInteger", Order=5)]
        public string Pagina
        {
            get
            {
                return this.paginaField;
            }
            set
            {
                this.paginaField = value;
            }
        }
    }
}
