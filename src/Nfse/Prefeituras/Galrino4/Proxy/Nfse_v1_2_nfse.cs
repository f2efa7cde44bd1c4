namespace proxy_galrino4 {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="NfsePortSoap11", Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    public class NfsePortService : System.Web.Services.Protocols.SoapHttpClientProtocol /* NfsePortService:NfsePortSoap11 */ {
        
        public NfsePortService() {
            this.Url = "http://203.0.113.10:8080/WSIssAise/nfseService";
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("ConsultarNfseFaixaResposta", Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
        public ConsultarNfseFaixaResposta ConsultarNfseFaixa([System.Xml.Serialization.XmlElementAttribute(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")] ConsultarNfseFaixaEnvio ConsultarNfseFaixaEnvio) {
            object[] results = this.Invoke("ConsultarNfseFaixa", new object[] {
                        ConsultarNfseFaixaEnvio});
            return ((ConsultarNfseFaixaResposta)(results[0]));
        }
        
        public System.IAsyncResult BeginConsultarNfseFaixa(ConsultarNfseFaixaEnvio ConsultarNfseFaixaEnvio, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ConsultarNfseFaixa", new object[] {
                        ConsultarNfseFaixaEnvio}, callback, asyncState);
        }
        
        public ConsultarNfseFaixaResposta EndConsultarNfseFaixa(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ConsultarNfseFaixaResposta)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("ConsultarNfseRpsResposta", Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
        public ConsultarNfseRpsResposta ConsultarNfseRps([System.Xml.Serialization.XmlElementAttribute(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")] ConsultarNfseRpsEnvio ConsultarNfseRpsEnvio) {
            object[] results = this.Invoke("ConsultarNfseRps", new object[] {
                        ConsultarNfseRpsEnvio});
            return ((ConsultarNfseRpsResposta)(results[0]));
        }
        
        public System.IAsyncResult BeginConsultarNfseRps(ConsultarNfseRpsEnvio ConsultarNfseRpsEnvio, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ConsultarNfseRps", new object[] {
                        ConsultarNfseRpsEnvio}, callback, asyncState);
        }
        
        public ConsultarNfseRpsResposta EndConsultarNfseRps(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ConsultarNfseRpsResposta)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("EnviarLoteRpsSincronoResposta", Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
        public EnviarLoteRpsSincronoResposta EnviarLoteRpsSincrono([System.Xml.Serialization.XmlElementAttribute(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")] EnviarLoteRpsSincronoEnvio EnviarLoteRpsSincronoEnvio) {
            object[] results = this.Invoke("EnviarLoteRpsSincrono", new object[] {
                        EnviarLoteRpsSincronoEnvio});
            return ((EnviarLoteRpsSincronoResposta)(results[0]));
        }
        
        public System.IAsyncResult BeginEnviarLoteRpsSincrono(EnviarLoteRpsSincronoEnvio EnviarLoteRpsSincronoEnvio, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EnviarLoteRpsSincrono", new object[] {
                        EnviarLoteRpsSincronoEnvio}, callback, asyncState);
        }
        
        public EnviarLoteRpsSincronoResposta EndEnviarLoteRpsSincrono(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((EnviarLoteRpsSincronoResposta)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("CancelarNfseResposta", Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
        public CancelarNfseResposta CancelarNfse([System.Xml.Serialization.XmlElementAttribute(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")] CancelarNfseEnvio CancelarNfseEnvio) {
            object[] results = this.Invoke("CancelarNfse", new object[] {
                        CancelarNfseEnvio});
            return ((CancelarNfseResposta)(results[0]));
        }
        
        public System.IAsyncResult BeginCancelarNfse(CancelarNfseEnvio CancelarNfseEnvio, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CancelarNfse", new object[] {
                        CancelarNfseEnvio}, callback, asyncState);
        }
        
        public CancelarNfseResposta EndCancelarNfse(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CancelarNfseResposta)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("ConsultarNfseServicoTomadoResposta", Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
        public ConsultarNfseServicoTomadoResposta ConsultarNfseServicoTomado([System.Xml.Serialization.XmlElementAttribute(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")] ConsultarNfseServicoTomadoEnvio ConsultarNfseServicoTomadoEnvio) {
            object[] results = this.Invoke("ConsultarNfseServicoTomado", new object[] {
                        ConsultarNfseServicoTomadoEnvio});
            return ((ConsultarNfseServicoTomadoResposta)(results[0]));
        }
        
        public System.IAsyncResult BeginConsultarNfseServicoTomado(ConsultarNfseServicoTomadoEnvio ConsultarNfseServicoTomadoEnvio, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ConsultarNfseServicoTomado", new object[] {
                        ConsultarNfseServicoTomadoEnvio}, callback, asyncState);
        }
        
        public ConsultarNfseServicoTomadoResposta EndConsultarNfseServicoTomado(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ConsultarNfseServicoTomadoResposta)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("EnviarLoteRpsResposta", Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
        public EnviarLoteRpsResposta EnviarLoteRps([System.Xml.Serialization.XmlElementAttribute(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")] EnviarLoteRpsEnvio EnviarLoteRpsEnvio) {
            object[] results = this.Invoke("EnviarLoteRps", new object[] {
                        EnviarLoteRpsEnvio});
            return ((EnviarLoteRpsResposta)(results[0]));
        }
        
        public System.IAsyncResult BeginEnviarLoteRps(EnviarLoteRpsEnvio EnviarLoteRpsEnvio, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EnviarLoteRps", new object[] {
                        EnviarLoteRpsEnvio}, callback, asyncState);
        }
        
        public EnviarLoteRpsResposta EndEnviarLoteRps(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((EnviarLoteRpsResposta)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("ConsultarNfseServicoPrestadoResposta", Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
        public ConsultarNfseServicoPrestadoResposta ConsultarNfseServicoPrestado([System.Xml.Serialization.XmlElementAttribute(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")] ConsultarNfseServicoPrestadoEnvio ConsultarNfseServicoPrestadoEnvio) {
            object[] results = this.Invoke("ConsultarNfseServicoPrestado", new object[] {
                        ConsultarNfseServicoPrestadoEnvio});
            return ((ConsultarNfseServicoPrestadoResposta)(results[0]));
        }
        
        public System.IAsyncResult BeginConsultarNfseServicoPrestado(ConsultarNfseServicoPrestadoEnvio ConsultarNfseServicoPrestadoEnvio, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ConsultarNfseServicoPrestado", new object[] {
                        ConsultarNfseServicoPrestadoEnvio}, callback, asyncState);
        }
        
        public ConsultarNfseServicoPrestadoResposta EndConsultarNfseServicoPrestado(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ConsultarNfseServicoPrestadoResposta)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("ConsultarLoteRpsResposta", Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
        public ConsultarLoteRpsResposta ConsultarLoteRps([System.Xml.Serialization.XmlElementAttribute(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")] ConsultarLoteRpsEnvio ConsultarLoteRpsEnvio) {
            object[] results = this.Invoke("ConsultarLoteRps", new object[] {
                        ConsultarLoteRpsEnvio});
            return ((ConsultarLoteRpsResposta)(results[0]));
        }
        
        public System.IAsyncResult BeginConsultarLoteRps(ConsultarLoteRpsEnvio ConsultarLoteRpsEnvio, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ConsultarLoteRps", new object[] {
                        ConsultarLoteRpsEnvio}, callback, asyncState);
        }
        
        public ConsultarLoteRpsResposta EndConsultarLoteRps(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ConsultarLoteRpsResposta)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("SubstituirNfseResposta", Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
        public SubstituirNfseResposta SubstituirNfse([System.Xml.Serialization.XmlElementAttribute(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")] SubstituirNfseEnvio SubstituirNfseEnvio) {
            object[] results = this.Invoke("SubstituirNfse", new object[] {
                        SubstituirNfseEnvio});
            return ((SubstituirNfseResposta)(results[0]));
        }
        
        public System.IAsyncResult BeginSubstituirNfse(SubstituirNfseEnvio SubstituirNfseEnvio, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SubstituirNfse", new object[] {
                        SubstituirNfseEnvio}, callback, asyncState);
        }
        
        public SubstituirNfseResposta EndSubstituirNfse(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SubstituirNfseResposta)(results[0]));
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd", AnonymousType=true)]
    public class ConsultarNfseFaixaEnvio {
        
        public tcIdentificacaoRequerente IdentificacaoRequerente;
        
        public ConsultarNfseFaixaEnvioFaixa Faixa;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string Pagina;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    public class tcIdentificacaoRequerente {
        
        public tcCpfCnpj CpfCnpj;
        
        public string InscricaoMunicipal;
        
        public string Senha;
        
        public bool Homologa;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    public class tcCpfCnpj {
        
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        [System.Xml.Serialization.XmlElementAttribute("Cnpj", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("Cpf", typeof(string))]
        public string Item;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType ItemElementName;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd", IncludeInSchema=false)]
    public enum ItemChoiceType {
        
        Cnpj,
        
        Cpf,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    public class tcMensagemRetornoLote {
        
        public tcIdentificacaoRps IdentificacaoRps;
        
        public string Codigo;
        
        public string Mensagem;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    public class tcIdentificacaoRps {
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string Numero;
        
        public string Serie;
        
        public sbyte Tipo;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    public class tcLoteRps {
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string NumeroLote;
        
        public int QuantidadeRps;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("DeclaracaoPrestacaoServico", IsNullable=false)]
        public tcDeclaracaoPrestacaoServico[] ListaRps;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    public class tcDeclaracaoPrestacaoServico {
        
        public tcInfDeclaracaoPrestacaoServico InfDeclaracaoPrestacaoServico;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    public class tcInfDeclaracaoPrestacaoServico {
        
        public tcInfRps Rps;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime Competencia;
        
        public tcDadosServico Servico;
        
        public tcDadosPrestador DadosPrestador;
        
        public tcDadosTomador Tomador;
        
        public tcDadosIntermediario Intermediario;
        
        public tcDadosConstrucaoCivil ConstrucaoCivil;
        
        public sbyte RegimeEspecialTributacao;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RegimeEspecialTributacaoSpecified;
        
        public sbyte IncentivoFiscal;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    public class tcInfRps {
        
        public tcIdentificacaoRps IdentificacaoRps;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime DataEmissao;
        
        public sbyte Status;
        
        public tcIdentificacaoRps RpsSubstituido;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    public class tcDadosServico {
        
        public tcValoresDeclaracaoServico Valores;
        
        public sbyte IssRetido;
        
        public sbyte ResponsavelRetencao;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ResponsavelRetencaoSpecified;
        
        public string Discriminacao;
        
        public int CodigoMunicipio;
        
        public string CodigoPais;
        
        public sbyte ExigibilidadeISS;
        
        public int MunicipioIncidencia;
        
        public string NumeroProcesso;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("ItemServico", IsNullable=false)]
        public tcItemServico[] ListaItensServico;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    public class tcValoresDeclaracaoServico {
        
        public decimal ValorServicos;
        
        public decimal ValorDeducoes;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValorDeducoesSpecified;
        
        public decimal ValorPis;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValorPisSpecified;
        
        public decimal ValorCofins;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValorCofinsSpecified;
        
        public decimal ValorInss;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValorInssSpecified;
        
        public decimal ValorIr;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValorIrSpecified;
        
        public decimal ValorCsll;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValorCsllSpecified;
        
        public decimal OutrasRetencoes;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OutrasRetencoesSpecified;
        
        public decimal ValorIss;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValorIssSpecified;
        
        public decimal Aliquota;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AliquotaSpecified;
        
        public decimal DescontoIncondicionado;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DescontoIncondicionadoSpecified;
        
        public decimal DescontoCondicionado;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DescontoCondicionadoSpecified;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    public class tcItemServico {
        
        public string ItemListaServico;
        
        public int CodigoCnae;
        
        public string Descricao;
        
        public sbyte Tributavel;
        
        public decimal Quantidade;
        
        public decimal ValorUnitario;
        
        public decimal ValorDesconto;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValorDescontoSpecified;
        
        public decimal ValorLiquido;
        
        public tcDadosDeducao DadosDeducao;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    public class tcDadosDeducao {
        
        public string TipoDeducao;
        
        public string Cpf;
        
        public string Cnpj;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string NumeroNotaFiscalReferencia;
        
        public decimal ValorTotalNotaFiscal;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValorTotalNotaFiscalSpecified;
        
        public decimal PercentualADeduzir;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PercentualADeduzirSpecified;
        
        public decimal ValorADeduzir;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValorADeduzirSpecified;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    public class tcDadosPrestador {
        
        public tcIdentificacaoPrestador IdentificacaoPrestador;
        
        public string RazaoSocial;
        
        public string NomeFantasia;
        
        public tcEndereco Endereco;
        
        public tcContato Contato;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    public class tcIdentificacaoPrestador {
        
        public tcCpfCnpj CpfCnpj;
        
        public string InscricaoMunicipal;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    public class tcEndereco {
        
        public string Endereco;
        
        public string Numero;
        
        public string Complemento;
        
        public string Bairro;
        
        public int CodigoMunicipio;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CodigoMunicipioSpecified;
        
        public string CidadeNome;
        
        public string Uf;
        
        public string CodigoPais;
        
        public string Cep;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    public class tcContato {
        
        public string Telefone;
        
        public string Email;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    public class tcDadosTomador {
        
        public tcIdentificacaoTomador IdentificacaoTomador;
        
        public string RazaoSocial;
        
        public tcEndereco Endereco;
        
        public tcContato Contato;
        
        public string InscricaoEstadual;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    public class tcIdentificacaoTomador {
        
        public tcCpfCnpj CpfCnpj;
        
        public string InscricaoMunicipal;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    public class tcDadosIntermediario {
        
        public tcIdentificacaoIntermediario IdentificacaoIntermediario;
        
        public string RazaoSocial;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    public class tcIdentificacaoIntermediario {
        
        public tcCpfCnpj CpfCnpj;
        
        public string InscricaoMunicipal;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.2.2.8818-3d0b926b")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd")]
    public class tcDadosConstrucaoCivil {
        
        public string CodigoObra;
        
        public string Art;
        
        public sbyte Incorporacao;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IncorporacaoSpecified;
    }
}
