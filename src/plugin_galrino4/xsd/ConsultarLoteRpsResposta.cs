namespace nfse_galrino
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [Serializable]
    [GeneratedCode("svcutil", "4.0.30319.1")]
    [XmlType(AnonymousType=true, Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    public class ConsultarLoteRpsResposta
    {
        private sbyte situacaoField;
        
        private object itemField;

        [XmlElement(Order=0)]
        public sbyte Situacao
        {
            get
            {
                return this.situacaoField;
            }
            set
            {
                this.situacaoField = value;
            }
        }

        [XmlElement("ListaNfse", typeof(ConsultarLoteRpsRespostaListaNfse), Order=1)]
        [XmlElement("ListaMensagemRetornoLote", typeof(ListaMensagemRetornoLote), Order=1)]
        [XmlElement("ListaMensagemRetorno", typeof(ListaMensagemRetorno), Order=1)]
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
