namespace nfse_galrino
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [Serializable]
    [GeneratedCode("svcutil", "4.0.30319.1")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    public class EnviarLoteRpsSincronoResposta
    {
        private string numeroLoteField;
        
        private DateTime dataRecebimentoField;
        
        private object itemField;

        [XmlElement(DataType="nonNegativeInteger", Order=0)]
        public string NumeroLote
        {
            get
            {
                return this.numeroLoteField;
            }
            set
            {
                this.numeroLoteField = value;
            }
        }

        [XmlElement(DataType="date", Order=1)]
        public DateTime DataRecebimento
        {
            get
            {
                return this.dataRecebimentoField;
            }
            set
            {
                this.dataRecebimentoField = value;
            }
        }

        [XmlElement("ListaNfse", typeof(EnviarLoteRpsSincronoRespostaListaNfse), Order=2)]
        [XmlElement("ListaMensagemRetorno", typeof(ListaMensagemRetorno), Order=2)]
        [XmlElement("ListaMensagemRetornoLote", typeof(ListaMensagemRetornoLote), Order=2)]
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
