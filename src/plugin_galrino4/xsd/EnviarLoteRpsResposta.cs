namespace nfse_galrino
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [Serializable]
    [XmlType(AnonymousType=true, Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [GeneratedCode("svcutil", "4.0.30319.1")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    public class EnviarLoteRpsResposta
    {
        private object[] itemsField;

        [XmlElement("DataRecebimento", typeof(DateTime), DataType="date", Order=0)]
        [XmlElement("ListaMensagemRetorno", typeof(ListaMensagemRetorno), Order=0)]
        [XmlElement("NumeroLote", typeof(string), DataType="nonNegativeInteger", Order=0)]
        public object[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }
    }
}
