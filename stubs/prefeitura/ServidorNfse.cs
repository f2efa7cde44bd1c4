// Stand-in for the city hall's Galrino NFS-e web service (nfseService, SOAP 1.1,
// document/literal). It serves on 127.0.0.1 the six operations that the plug-in calls,
// reading and writing the bodies with XmlSerializer over the proxy_galrino4 types,
// and keeps the lots and the NFS-e that it issues in memory while it runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;

using proxy_galrino4;

namespace prefeitura
{
    public class ServidorNfse : IDisposable
    {
        private const string NAMESPACE = "http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd";
        private const string SOAP = "http://schemas.xmlsoap.org/soap/envelope/";

        private class Nota
        {
            public long Sequencia;
            public string NumeroLote;
            public string Cnpj;
            public tcCompNfse CompNfse;
        }

        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<Type, XmlSerializer> serializadores = new Dictionary<Type, XmlSerializer>();
        private readonly List<Nota> notas = new List<Nota>();
        private readonly Random aleatorio = new Random();
        private readonly decimal aliquotaPadrao;
        private long ultimoLote;

        public string Url { get; private set; }

        public ServidorNfse(int porta, decimal aliquotaPadrao)
        {
            this.aliquotaPadrao = aliquotaPadrao;
            Url = "http://127.0.0.1:" + porta + "/WebTributAiseTributacaoWS/nfseService";
            listener.Prefixes.Add("http://127.0.0.1:" + porta + "/");
            listener.Start();
            new Thread(Atende) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        #region SOAP

        private void Atende()
        {
            while (true)
            {
                HttpListenerContext contexto;
                try
                {
                    contexto = listener.GetContext();
                }
                catch (Exception)
                {
                    return; //servidor parado
                }

                string resposta;
                try
                {
                    resposta = Processa(contexto.Request.InputStream);
                    contexto.Response.StatusCode = 200;
                }
                catch (Exception e)
                {
                    resposta = "<soap:Envelope xmlns:soap=\"" + SOAP + "\"><soap:Body><soap:Fault><faultcode>soap:Client</faultcode><faultstring>"
                        + System.Security.SecurityElement.Escape(e.Message) + "</faultstring></soap:Fault></soap:Body></soap:Envelope>";
                    contexto.Response.StatusCode = 500;
                }

                byte[] dados = Encoding.UTF8.GetBytes(resposta);
                contexto.Response.ContentType = "text/xml; charset=utf-8";
                contexto.Response.ContentLength64 = dados.Length;
                contexto.Response.OutputStream.Write(dados, 0, dados.Length);
                contexto.Response.Close();
            }
        }

        private string Processa(Stream requisicao)
        {
            XmlDocument envelope = new XmlDocument();
            envelope.Load(requisicao);

            XmlNamespaceManager ns = new XmlNamespaceManager(envelope.NameTable);
            ns.AddNamespace("soap", SOAP);
            XmlElement corpo = envelope.SelectSingleNode("/soap:Envelope/soap:Body/*", ns) as XmlElement;
            if (corpo == null || corpo.NamespaceURI != NAMESPACE)
                throw new InvalidOperationException("Corpo SOAP sem requisição NFS-e.");

            object resposta;
            switch (corpo.LocalName)
            {
                case "EnviarLoteRpsEnvio": resposta = EnviarLoteRps(Le<EnviarLoteRpsEnvio>(corpo)); break;
                case "EnviarLoteRpsSincronoEnvio": resposta = EnviarLoteRpsSincrono(Le<EnviarLoteRpsSincronoEnvio>(corpo)); break;
                case "ConsultarLoteRpsEnvio": resposta = ConsultarLoteRps(Le<ConsultarLoteRpsEnvio>(corpo)); break;
                case "ConsultarNfseFaixaEnvio": resposta = ConsultarNfseFaixa(Le<ConsultarNfseFaixaEnvio>(corpo)); break;
                case "ConsultarNfseRpsEnvio": resposta = ConsultarNfseRps(Le<ConsultarNfseRpsEnvio>(corpo)); break;
                case "CancelarNfseEnvio": resposta = CancelarNfse(Le<CancelarNfseEnvio>(corpo)); break;
                default: throw new InvalidOperationException("Operação não atendida: " + corpo.LocalName);
            }

            StringBuilder texto = new StringBuilder();
            using (XmlWriter escritor = XmlWriter.Create(texto, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                escritor.WriteStartElement("soap", "Envelope", SOAP);
                escritor.WriteStartElement("soap", "Body", SOAP);
                Serializador(resposta.GetType()).Serialize(escritor, resposta);
                escritor.WriteEndElement();
                escritor.WriteEndElement();
            }
            return texto.ToString();
        }

        private T Le<T>(XmlElement corpo)
        {
            return (T)Serializador(typeof(T)).Deserialize(new XmlNodeReader(corpo));
        }

        //O elemento do corpo leva o nome do tipo, no namespace do servico
        private XmlSerializer Serializador(Type tipo)
        {
            XmlSerializer serializador;
            if (!serializadores.TryGetValue(tipo, out serializador))
            {
                serializador = new XmlSerializer(tipo, new XmlRootAttribute(tipo.Name) { Namespace = NAMESPACE });
                serializadores[tipo] = serializador;
            }
            return serializador;
        }

        #endregion

        #region Operações

        private EnviarLoteRpsResposta EnviarLoteRps(EnviarLoteRpsEnvio envio)
        {
            string numeroLote = RecebeLote(envio.IdentificacaoRequerente, envio.LoteRps);
            return new EnviarLoteRpsResposta { Items = new object[] { numeroLote, DateTime.Today } };
        }

        private EnviarLoteRpsSincronoResposta EnviarLoteRpsSincrono(EnviarLoteRpsSincronoEnvio envio)
        {
            string numeroLote = RecebeLote(envio.IdentificacaoRequerente, envio.LoteRps);
            return new EnviarLoteRpsSincronoResposta
            {
                NumeroLote = numeroLote,
                DataRecebimento = DateTime.Today,
                Item = new EnviarLoteRpsSincronoRespostaListaNfse { CompNfse = NotasDoLote(numeroLote, envio.IdentificacaoRequerente) }
            };
        }

        private ConsultarLoteRpsResposta ConsultarLoteRps(ConsultarLoteRpsEnvio envio)
        {
            tcCompNfse[] lista = NotasDoLote(envio.NumeroLote, envio.IdentificacaoRequerente);
            if (lista.Length == 0)
                return new ConsultarLoteRpsResposta { Situacao = 1, Item = Mensagem("E10", "Lote " + envio.NumeroLote + " não encontrado.", "Informe o número de lote recebido no envio.") };

            return new ConsultarLoteRpsResposta { Situacao = 4, Item = new ConsultarLoteRpsRespostaListaNfse { CompNfse = lista } };
        }

        private ConsultarNfseFaixaResposta ConsultarNfseFaixa(ConsultarNfseFaixaEnvio envio)
        {
            long inicial = long.Parse(envio.Faixa.NumeroNfseInicial);
            long final = long.Parse(envio.Faixa.NumeroNfseFinal);
            tcCompNfse[] lista = notas
                .Where(n => n.Cnpj == envio.IdentificacaoRequerente.CpfCnpj.Item && n.Sequencia >= inicial && n.Sequencia <= final)
                .Select(n => n.CompNfse).ToArray();

            if (lista.Length == 0)
                return new ConsultarNfseFaixaResposta { Item = Mensagem("E20", "Nenhuma NFS-e encontrada na faixa informada.", "Informe o número da NFS-e.") };

            return new ConsultarNfseFaixaResposta { Item = new ConsultarNfseFaixaRespostaListaConsultaNfse { CompNfse = lista } };
        }

        private ConsultarNfseRpsResposta ConsultarNfseRps(ConsultarNfseRpsEnvio envio)
        {
            Nota nota = notas.FirstOrDefault(n =>
            {
                tcIdentificacaoRps rps = n.CompNfse.Nfse.InfNfse.DeclaracaoPrestacaoServico.InfDeclaracaoPrestacaoServico.Rps.IdentificacaoRps;
                return n.Cnpj == envio.IdentificacaoRequerente.CpfCnpj.Item
                    && rps.Numero == envio.IdentificacaoRps.Numero && rps.Serie == envio.IdentificacaoRps.Serie && rps.Tipo == envio.IdentificacaoRps.Tipo;
            });

            if (nota == null)
                return new ConsultarNfseRpsResposta { Item = Mensagem("E30", "RPS não encontrado.", "Informe número, série e tipo de um RPS enviado.") };

            return new ConsultarNfseRpsResposta { Item = nota.CompNfse };
        }

        private CancelarNfseResposta CancelarNfse(CancelarNfseEnvio envio)
        {
            tcInfPedidoCancelamento pedido = envio.Pedido.InfPedidoCancelamento;
            long sequencia = long.Parse(pedido.Numero);
            Nota nota = notas.FirstOrDefault(n => n.Cnpj == envio.IdentificacaoRequerente.CpfCnpj.Item && n.Sequencia == sequencia);

            if (nota == null)
                return new CancelarNfseResposta { Item = Mensagem("E40", "NFS-e " + pedido.Numero + " não encontrada.", "Informe o número de uma NFS-e emitida.") };
            if (nota.CompNfse.Nfse.InfNfse.ChaveAcesso != pedido.ChaveAcesso)
                return new CancelarNfseResposta { Item = Mensagem("E41", "Chave de acesso inválida.", "Informe a chave de acesso da NFS-e.") };
            if (nota.CompNfse.NfseCancelamento != null)
                return new CancelarNfseResposta { Item = Mensagem("E42", "NFS-e já cancelada.", "Nenhuma.") };

            nota.CompNfse.NfseCancelamento = new tcCancelamentoNfse
            {
                ConfirmacaoCancelamento = new tcConfirmacaoCancelamento
                {
                    Pedido = new tcPedidoCancelamento
                    {
                        InfPedidoCancelamento = new tcInfPedidoCancelamento { Numero = nota.CompNfse.Nfse.InfNfse.Numero, CodigoCancelamento = pedido.CodigoCancelamento }
                    },
                    DataHora = DateTime.Now
                }
            };
            return new CancelarNfseResposta { Item = new tcRetCancelamento { NfseCancelamento = nota.CompNfse.NfseCancelamento } };
        }

        #endregion

        #region Emissão

        //Guarda o lote sob um numero novo e emite uma NFS-e por RPS
        private string RecebeLote(tcIdentificacaoRequerente requerente, tcLoteRps lote)
        {
            string numeroLote = (++ultimoLote).ToString();

            foreach (tcDeclaracaoPrestacaoServico declaracao in lote.ListaRps)
            {
                long sequencia = notas.Count + 1;
                tcInfNfse infNfse = new tcInfNfse
                {
                    Numero = DateTime.Today.Year + sequencia.ToString("D11"),
                    CodigoVerificacao = Codigo(9),
                    DataEmissao = DateTime.Today,
                    ChaveAcesso = Codigo(32),
                    ValoresNfse = CalculaValores(declaracao.InfDeclaracaoPrestacaoServico.Servico),
                    DeclaracaoPrestacaoServico = declaracao
                };

                tcDadosPrestador prestador = declaracao.InfDeclaracaoPrestacaoServico.DadosPrestador;
                if (prestador != null && prestador.Endereco != null)
                {
                    infNfse.OrgaoGerador = new tcIdentificacaoOrgaoGerador { CodigoMunicipio = prestador.Endereco.CodigoMunicipio, Uf = prestador.Endereco.Uf };
                }

                notas.Add(new Nota
                {
                    Sequencia = sequencia,
                    NumeroLote = numeroLote,
                    Cnpj = requerente.CpfCnpj.Item,
                    CompNfse = new tcCompNfse { Nfse = new tcNfse { InfNfse = infNfse } }
                });
            }

            return numeroLote;
        }

        private tcValoresNfse CalculaValores(tcDadosServico servico)
        {
            tcValoresDeclaracaoServico v = servico.Valores;
            decimal aliquota = v.AliquotaSpecified ? v.Aliquota : aliquotaPadrao;
            decimal baseCalculo = v.ValorServicos - v.ValorDeducoes - v.DescontoIncondicionado;
            decimal valorIss = Math.Round(baseCalculo * aliquota / 100, 2);
            decimal retencoes = v.ValorPis + v.ValorCofins + v.ValorInss + v.ValorIr + v.ValorCsll + v.OutrasRetencoes;

            return new tcValoresNfse
            {
                BaseCalculo = baseCalculo,
                BaseCalculoSpecified = true,
                Aliquota = aliquota,
                AliquotaSpecified = true,
                ValorIss = valorIss,
                ValorIssSpecified = true,
                ValorLiquidoNfse = v.ValorServicos - retencoes - (servico.IssRetido == 1 ? valorIss : 0) - v.DescontoIncondicionado - v.DescontoCondicionado
            };
        }

        private tcCompNfse[] NotasDoLote(string numeroLote, tcIdentificacaoRequerente requerente)
        {
            return notas.Where(n => n.NumeroLote == numeroLote && n.Cnpj == requerente.CpfCnpj.Item).Select(n => n.CompNfse).ToArray();
        }

        private string Codigo(int tamanho)
        {
            const string simbolos = "ABCDEFGHIJKLMNPQRSTUVWXYZ123456789";
            char[] codigo = new char[tamanho];
            for (int i = 0; i < tamanho; i++)
                codigo[i] = simbolos[aleatorio.Next(simbolos.Length)];
            return new string(codigo);
        }

        private static ListaMensagemRetorno Mensagem(string codigo, string mensagem, string correcao)
        {
            return new ListaMensagemRetorno
            {
                MensagemRetorno = new[] { new tcMensagemRetorno { Codigo = codigo, Mensagem = mensagem, Correcao = correcao } }
            };
        }

        #endregion
    }
}
