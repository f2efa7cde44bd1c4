using System;
using System.Xml.Serialization;

namespace proxy_galrino4 {
    
	[System.Serializable]
    [System.Xml.Serialization.XmlType(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class tcMensagemRetorno {
        
        public string Codigo;
        
        public string Mensagem;
        
        public string Correcao;
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class tcInfSubstituicaoNfse {
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string NfseSubstituidora;
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class tcSubstituicaoNfse {
        
        public tcInfSubstituicaoNfse SubstituicaoNfse;
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class tcInfPedidoCancelamento {
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string Numero;
        
        public string ChaveAcesso;
        
        public sbyte CodigoCancelamento;
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class tcPedidoCancelamento {
        
        public tcInfPedidoCancelamento InfPedidoCancelamento;
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class tcConfirmacaoCancelamento {
        
        public tcPedidoCancelamento Pedido;
        
        public System.DateTime DataHora;
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class tcCancelamentoNfse {
        
        public tcConfirmacaoCancelamento ConfirmacaoCancelamento;
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class tcIdentificacaoOrgaoGerador {
        
        public int CodigoMunicipio;
        
        public string Uf;
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class tcValoresNfse {
        
        public decimal BaseCalculo;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BaseCalculoSpecified;
        
        public decimal Aliquota;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AliquotaSpecified;
        
        public decimal ValorIss;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValorIssSpecified;
        
        public decimal ValorLiquidoNfse;
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class tcInfNfse {
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string Numero;
        
        public string CodigoVerificacao;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime DataEmissao;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string NfseSubstituida;
        
        public string OutrasInformacoes;
        
        public tcValoresNfse ValoresNfse;
        
        public decimal ValorCredito;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValorCreditoSpecified;
        
        public tcIdentificacaoOrgaoGerador OrgaoGerador;
        
        public tcDeclaracaoPrestacaoServico DeclaracaoPrestacaoServico;
        
        public string ChaveAcesso;
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class tcNfse {
        
        public tcInfNfse InfNfse;
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class tcCompNfse {
        
        public tcNfse Nfse;
        
        public tcCancelamentoNfse NfseCancelamento;
        
        public tcSubstituicaoNfse NfseSubstituicao;
        
        public string Xml;
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ConsultarNfseFaixaEnvioFaixa {
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string NumeroNfseInicial;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string NumeroNfseFinal;
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ConsultarNfseFaixaResposta {
        
        [System.Xml.Serialization.XmlElementAttribute("ListaConsultaNfse", typeof(ConsultarNfseFaixaRespostaListaConsultaNfse))]
        [System.Xml.Serialization.XmlElementAttribute("ListaMensagemRetorno", typeof(ListaMensagemRetorno))]
        public object Item;
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ConsultarNfseFaixaRespostaListaConsultaNfse {
        
        [System.Xml.Serialization.XmlElementAttribute("CompNfse")]
        public tcCompNfse[] CompNfse;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string ProximaPagina;
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ListaMensagemRetorno {
        
        [System.Xml.Serialization.XmlElementAttribute("MensagemRetorno")]
        public tcMensagemRetorno[] MensagemRetorno;
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ConsultarNfseRpsEnvio {
        
        public tcIdentificacaoRps IdentificacaoRps;
        
        public tcIdentificacaoRequerente IdentificacaoRequerente;
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ConsultarNfseRpsResposta {
        
        [System.Xml.Serialization.XmlElementAttribute("CompNfse", typeof(tcCompNfse))]
        [System.Xml.Serialization.XmlElementAttribute("ListaMensagemRetorno", typeof(ListaMensagemRetorno))]
        public object Item;
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class EnviarLoteRpsSincronoEnvio {
        
        public tcIdentificacaoRequerente IdentificacaoRequerente;
        
        public tcLoteRps LoteRps;
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class EnviarLoteRpsSincronoResposta {
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string NumeroLote;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime DataRecebimento;
        
        [System.Xml.Serialization.XmlElementAttribute("ListaNfse", typeof(EnviarLoteRpsSincronoRespostaListaNfse))]
        [System.Xml.Serialization.XmlElementAttribute("ListaMensagemRetorno", typeof(ListaMensagemRetorno))]
        [System.Xml.Serialization.XmlElementAttribute("ListaMensagemRetornoLote", typeof(ListaMensagemRetornoLote))]
        public object Item;
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ListaMensagemRetornoLote {
        
        [System.Xml.Serialization.XmlElementAttribute("MensagemRetornoLote")]
        public tcMensagemRetornoLote[] MensagemRetornoLote;
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class EnviarLoteRpsSincronoRespostaListaNfse {
        
        [System.Xml.Serialization.XmlElementAttribute("CompNfse")]
        public tcCompNfse[] CompNfse;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("MensagemRetorno", IsNullable=false)]
        public tcMensagemRetorno[] ListaMensagemAlertaRetorno;
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CancelarNfseEnvio {
        
        public tcIdentificacaoRequerente IdentificacaoRequerente;
        
        public tcPedidoCancelamento Pedido;
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CancelarNfseResposta {
        
        [System.Xml.Serialization.XmlElementAttribute("ListaMensagemRetorno", typeof(ListaMensagemRetorno))]
        [System.Xml.Serialization.XmlElementAttribute("tcRetCancelamento", typeof(tcRetCancelamento))]
        public object Item;
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class tcRetCancelamento {
        
        public tcCancelamentoNfse NfseCancelamento;
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ConsultarNfseServicoTomadoEnvio {
        
        public tcIdentificacaoRequerente IdentificacaoRequerente;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string NumeroNfse;
        
        public ConsultarNfseServicoTomadoEnvioPeriodoEmissao PeriodoEmissao;
        
        public tcIdentificacaoPrestador IdentificacaoPrestador;
        
        public tcIdentificacaoIntermediario IdentificacaoIntermediario;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string Pagina;
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ConsultarNfseServicoTomadoEnvioPeriodoEmissao {
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime DataInicial;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime DataFinal;
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ConsultarNfseServicoTomadoResposta {
        
        [System.Xml.Serialization.XmlElementAttribute("ListaMensagemRetorno", typeof(ListaMensagemRetorno))]
        [System.Xml.Serialization.XmlElementAttribute("ListaConsultaNfse", typeof(ConsultarNfseServicoTomadoRespostaListaConsultaNfse))]
        public object Item;
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ConsultarNfseServicoTomadoRespostaListaConsultaNfse {
        
        [System.Xml.Serialization.XmlElementAttribute("CompNfse")]
        public tcCompNfse[] CompNfse;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string ProximaPagina;
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class EnviarLoteRpsEnvio {
        
        public tcIdentificacaoRequerente IdentificacaoRequerente;
        
        public tcLoteRps LoteRps;
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class EnviarLoteRpsResposta {
        
        [System.Xml.Serialization.XmlElementAttribute("DataRecebimento", typeof(System.DateTime), DataType="date")]
        [System.Xml.Serialization.XmlElementAttribute("ListaMensagemRetorno", typeof(ListaMensagemRetorno))]
        [System.Xml.Serialization.XmlElementAttribute("NumeroLote", typeof(string), DataType="nonNegativeInteger")]
        public object[] Items;
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ConsultarNfseServicoPrestadoEnvio {
        
        public tcIdentificacaoRequerente IdentificacaoRequerente;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string NumeroNfse;
        
        public ConsultarNfseServicoPrestadoEnvioPeriodoEmissao PeriodoEmissao;
        
        public tcIdentificacaoTomador IdentificacaoTomador;
        
        public tcIdentificacaoIntermediario IdentificacaoIntermediario;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string Pagina;
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ConsultarNfseServicoPrestadoEnvioPeriodoEmissao {
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime DataInicial;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime DataFinal;
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ConsultarNfseServicoPrestadoResposta {
        
        [System.Xml.Serialization.XmlElementAttribute("ListaMensagemRetorno", typeof(ListaMensagemRetorno))]
        [System.Xml.Serialization.XmlElementAttribute("ListaConsultaNfse", typeof(ConsultarNfseServicoPrestadoRespostaListaConsultaNfse))]
        public object Item;
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ConsultarNfseServicoPrestadoRespostaListaConsultaNfse {
        
        [System.Xml.Serialization.XmlElementAttribute("CompNfse")]
        public tcCompNfse[] CompNfse;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string ProximaPagina;
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ConsultarLoteRpsEnvio {
        
        public tcIdentificacaoRequerente IdentificacaoRequerente;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string NumeroLote;
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ConsultarLoteRpsResposta {
        
        public sbyte Situacao;
        
        [System.Xml.Serialization.XmlElementAttribute("ListaMensagemRetorno", typeof(ListaMensagemRetorno))]
        [System.Xml.Serialization.XmlElementAttribute("ListaNfse", typeof(ConsultarLoteRpsRespostaListaNfse))]
        [System.Xml.Serialization.XmlElementAttribute("ListaMensagemRetornoLote", typeof(ListaMensagemRetornoLote))]
        public object Item;
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ConsultarLoteRpsRespostaListaNfse {
        
        [System.Xml.Serialization.XmlElementAttribute("CompNfse")]
        public tcCompNfse[] CompNfse;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("MensagemRetorno", IsNullable=false)]
        public tcMensagemRetorno[] ListaMensagemAlertaRetorno;
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SubstituirNfseEnvio {
        
        public tcIdentificacaoRequerente IdentificacaoRequerente;
        
        public tcPedidoCancelamento Pedido;
        
        public tcDeclaracaoPrestacaoServico DeclaracaoPrestacaoServico;
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SubstituirNfseResposta {
        
        [System.Xml.Serialization.XmlElementAttribute("RetSubstituicao", typeof(SubstituirNfseRespostaRetSubstituicao))]
        [System.Xml.Serialization.XmlElementAttribute("ListaMensagemRetorno", typeof(ListaMensagemRetorno))]
        public object Item;
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SubstituirNfseRespostaRetSubstituicao {
        
        public SubstituirNfseRespostaRetSubstituicaoNfseSubstituida NfseSubstituida;
        
        public SubstituirNfseRespostaRetSubstituicaoNfseSubstituidora NfseSubstituidora;
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SubstituirNfseRespostaRetSubstituicaoNfseSubstituida {
        
        public tcCompNfse CompNfse;
        
        public ListaMensagemRetorno ListaMensagemRetorno;
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SubstituirNfseRespostaRetSubstituicaoNfseSubstituidora {
        
        public tcCompNfse CompNfse;
    }
}
