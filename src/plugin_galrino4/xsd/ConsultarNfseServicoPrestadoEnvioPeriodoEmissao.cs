namespace nfse_galrino
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [DesignerCategory("code")]
    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("svcutil", "4.0.30319.1")]
    [XmlType(AnonymousType=true, Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    public class ConsultarNfseServicoPrestadoEnvioPeriodoEmissao
    {
        private DateTime dataInicialField;
        
        private DateTime dataFinalField;

        [XmlElement(DataType="date", Order=0)]
        public DateTime DataInicial
        {
            get
            {
                return this.dataInicialField;
            }
            set
            {
                this.dataInicialField = value;
            }
        }

        [XmlElement(DataType="date", Order=1)]
        public DateTime DataFinal
        {
            get
            {
                return this.dataFinalField;
            }
            set
            {
                this.dataFinalField = value;
            }
        }
    }
}
