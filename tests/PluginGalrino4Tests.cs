/*
 * Runs the galrino4 plug-in the way the integrator does and checks its results against a local
 * NFS-e web service. Integrador builds a fresh temporary working directory with the example
 * configuration and city hall certificate, then starts ServidorNfse on a free loopback port;
 * Dispose undoes both. Jobs drives each plug-in operation end to end and reads the XML it writes
 * into the ref response string. Regras calls the plug-in's conversion methods directly to check
 * field rules, and also the certificate and TLS checks. xUnit builds a new instance per test, so
 * each test gets its own server and NFS-e numbering restarts at 1.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Xml.Linq;
using System.Xml.Serialization;

using nfsecomum;
using nfsetipos;
using plugins;
using prefeitura;
using Xunit;

// The plug-in works in the current directory: tests that change it must not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace plugin_galrino4.tests
{
    // As the integrator runs the plug-in: a working directory holding the example's
    // integrador_nfse.xml and prefeitura.cer, and a freshly started city hall web service.
    public abstract class Integrador : IDisposable
    {
        /// <summary>
        /// The example files are read from here, and never from the working directory, so tests
        /// that delete or rewrite the working copies leave the originals intact.
        /// </summary>
        private static readonly string Exemplo = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "example");
        /// <summary>
        /// Captured at field initialisation, before the constructor switches to the temporary
        /// directory, so Dispose can restore it.
        /// </summary>
        private readonly string diretorioAnterior = Environment.CurrentDirectory;
        private readonly string diretorio = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly ServidorNfse servidor;
        /// <summary>
        /// One plug-in instance per test.
        /// </summary>
        protected readonly IPluginSolucao plugin = new plugins.plugin_galrino4();
        protected readonly string url;
        /// <summary>
        /// NFS-e numbers in the responses are this year followed by an 11-digit sequence, so the
        /// expected values are built from it.
        /// </summary>
        protected readonly string ano = DateTime.Today.Year.ToString();

        protected Integrador()
        {
            Directory.CreateDirectory(diretorio);
            File.Copy(Path.Combine(Exemplo, "integrador_nfse.xml"), Path.Combine(diretorio, "integrador_nfse.xml"));
            File.Copy(Path.Combine(Exemplo, "prefeitura.cer"), Path.Combine(diretorio, "prefeitura.cer"));
            Environment.CurrentDirectory = diretorio;

            // Binding to port 0 lets the OS pick a free port; the listener is stopped right away
            // so ServidorNfse can bind that same port.
            TcpListener livre = new TcpListener(IPAddress.Loopback, 0);
            livre.Start();
            int porta = ((IPEndPoint)livre.LocalEndpoint).Port;
            livre.Stop();
            servidor = new ServidorNfse(porta, 2.00m);
            url = servidor.Url;
        }

        public void Dispose()
        {
            // The process leaves the temporary directory before deleting it, because a process's
            // current directory cannot always be deleted.
            servidor.Dispose();
            Environment.CurrentDirectory = diretorioAnterior;
            Directory.Delete(diretorio, true);
        }

        /// <summary>
        /// Deserializes a new envelope on every call, so a test can change fields without affecting
        /// other calls.
        /// </summary>
        protected static T Envelope<T>(string arquivo)
        {
            using (Stream stream = File.OpenRead(Path.Combine(Exemplo, arquivo)))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }

        /// <summary>
        /// Matches by un-namespaced name and takes the first match in document order; First throws
        /// when there is none, which fails the test.
        /// </summary>
        protected static XElement Elemento(string resposta, string nome)
        {
            return XDocument.Parse(resposta).Descendants(nome).First();
        }

        protected static decimal Valor(string resposta, string nome)
        {
            // InvariantCulture makes "850.00" parse the same whatever the machine culture.
            return decimal.Parse(Elemento(resposta, nome).Value, CultureInfo.InvariantCulture);
        }

        protected string EnviaLote()
        {
            string resposta = "";
            // The response starts empty and the plug-in writes its response XML into it through
            // ref.
            plugin.BeltaroEnviarLoteRps(Envelope<BeltaroEnviarLoteRpsEnvio>("EnviarLoteRps.xml"), url, null, ref resposta);
            return resposta;
        }

        protected string ConsultaLote(string protocolo, string endereco = null)
        {
            BeltaroConsultarLoteRpsEnvio envio = Envelope<BeltaroConsultarLoteRpsEnvio>("ConsultarLoteRps.xml");
            // The protocol from the example file is replaced, so a test can query the protocol
            // returned by EnviaLote ("1") or an unknown one.
            envio.ConsultarLoteRpsEnvio.Protocolo = protocolo;
            string resposta = "";
            // endereco lets the TLS test point the query at its own server instead of
            // ServidorNfse.
            plugin.BeltaroConsultarLoteRps(envio, endereco ?? url, null, ref resposta);
            return resposta;
        }
    }

    public class Jobs : Integrador
    {
        [Fact]
        public void Versao()
        {
            string versao = "";
            plugin.Versao(ref versao);
            Assert.Equal("9", versao);
        }

        [Fact]
        public void RetornaURLs()
        {
            string producao = "", homologacao = "";
            plugin.RetornaURLs(ref producao, ref homologacao);
            Assert.EndsWith("/WebTributAiseTributacaoWS/nfseService", producao);
            Assert.EndsWith("/WebTributAiseTributacaoWS/nfseService", homologacao);
        }

        [Fact]
        public void EnviarLoteRps()
        {
            string resposta = EnviaLote();
            Assert.Equal("1", Elemento(resposta, "Protocolo").Value);
            Assert.Equal("1", Elemento(resposta, "InformacoesLote").Value);
            // DateTime.Parse must yield exactly midnight today, so DataRecebimento carries only
            // the date.
            Assert.Equal(DateTime.Today, DateTime.Parse(Elemento(resposta, "DataRecebimento").Value));
        }

        [Fact]
        public void ConsultarLoteRps()
        {
            EnviaLote();
            // Protocol "1" is the one EnviaLote gets from the fresh server.
            string resposta = ConsultaLote("1");
            Assert.Equal("4", Elemento(resposta, "Situacao").Value);
            // The first Numero in the response is the NFS-e number; the RPS number is read under
            // IdentificacaoRps below.
            Assert.Equal(ano + "00000000001", Elemento(resposta, "Numero").Value);
            Assert.Equal("101", Elemento(resposta, "IdentificacaoRps").Element("Numero").Value);
            Assert.Equal(850.00m, Valor(resposta, "BaseCalculo"));
            Assert.Equal(17.00m, Valor(resposta, "ValorIss"));
            Assert.Equal(913.50m, Valor(resposta, "ValorLiquidoNfse"));
        }

        [Fact]
        public void ConsultarNfse()
        {
            EnviaLote();
            string resposta = "";
            plugin.BeltaroConsultarNfse(Envelope<BeltaroConsultarNfseEnvio>("ConsultarNfse.xml"), url, null, ref resposta);
            // The lote holds at least two RPS; the second becomes NFS-e 2, whose taker is the
            // foreign company.
            Assert.Equal(ano + "00000000002", Elemento(resposta, "Numero").Value);
            Assert.Equal("Foreign Software Inc", Elemento(resposta, "RazaoSocial").Value);
        }

        [Fact]
        public void ConsultarNfseRps()
        {
            EnviaLote();
            string resposta = "";
            plugin.BeltaroConsultarNfseRps(Envelope<BeltaroConsultarNfseRpsEnvio>("ConsultarNfseRps.xml"), url, null, ref resposta);
            Assert.Equal(ano + "00000000001", Elemento(resposta, "Numero").Value);
            Assert.Equal("Maria da Silva", Elemento(resposta, "RazaoSocial").Value);
        }

        [Fact]
        public void CancelarNfse()
        {
            EnviaLote();
            // The lote query has to come before cancellation; NumeroNfseLongoCortadoParaASequencia
            // shows the 32-character access key the cancel request carries after it.
            ConsultaLote("1");
            string resposta = "";
            plugin.BeltaroCancelarNfse(Envelope<BeltaroCancelarNfseEnvio>("CancelarNfse.xml"), url, null, ref resposta);
            XElement confirmacao = Elemento(resposta, "Confirmacao");
            Assert.Equal(ano + "00000000001", confirmacao.Descendants("Numero").First().Value);
            Assert.Equal("1", confirmacao.Descendants("CodigoCancelamento").First().Value);
            Assert.Equal("11222333000181", confirmacao.Descendants("Cnpj").First().Value);
        }

        [Fact]
        public void EnviarLoteRpsSincrono()
        {
            string resposta = "";
            // The second call below reuses this test's server, so its NFS-e number continues at 2.
            plugin.BeltaroEnviarLoteRpsSincrono(Envelope<BeltaroEnviarLoteRpsEnvio>("EnviarLoteRpsSincrono.xml"), url, null, 1, 0, ref resposta);
            Assert.Equal("4", Elemento(resposta, "Situacao").Value);
            Assert.Equal(ano + "00000000001", Elemento(resposta, "Numero").Value);
            Assert.Equal(3.00m, Valor(resposta, "Aliquota"));
            Assert.Equal(970.00m, Valor(resposta, "ValorLiquidoNfse"));
            Assert.Equal("1", Elemento(resposta, "ResponsavelRetencao").Value);

            //RPS sem tomador
            BeltaroEnviarLoteRpsEnvio envio = Envelope<BeltaroEnviarLoteRpsEnvio>("EnviarLoteRpsSincrono.xml");
            // Dropping the taker from the first RPS checks that the response then has no Tomador
            // element at all.
            envio.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Tomador = null;
            plugin.BeltaroEnviarLoteRpsSincrono(envio, url, null, 1, 0, ref resposta);
            Assert.Equal(ano + "00000000002", Elemento(resposta, "Numero").Value);
            Assert.Empty(XDocument.Parse(resposta).Descendants("Tomador"));
        }
    }

    public class Regras : Integrador
    {
        [Fact]
        public void CertificadoDaPrefeituraAusenteOuInexistenteRespondeE999()
        {
            BeltaroEnviarLoteRpsEnvio envio = Envelope<BeltaroEnviarLoteRpsEnvio>("EnviarLoteRps.xml");
            // Only this CNPJ changes, so the E999 comes from the lookup of this contributor's
            // certificate.
            envio.EnviarLoteRpsEnvio.LoteRps.CpfCnpj.Item = "44555666000172"; //contribuinte sem chave
            string resposta = "";
            plugin.BeltaroEnviarLoteRps(envio, url, null, ref resposta);
            Assert.Equal("E999", Elemento(resposta, "Codigo").Value);
            Assert.Contains("Certificado da prefeitura não informado", resposta);

            // Relative path: deletes only the copy in the temporary working directory, which the
            // plug-in reads.
            File.Delete("prefeitura.cer");
            resposta = EnviaLote();
            Assert.Equal("E999", Elemento(resposta, "Codigo").Value);
            Assert.Contains("Certificado não encontrado", resposta);
        }

        [Fact]
        public void ValidaQuantidadeValorUnitarioSubstituiItemDivergente()
        {
            BeltaroEnviarLoteRpsEnvio envio = Envelope<BeltaroEnviarLoteRpsEnvio>("EnviarLoteRps.xml");
            // As sent, the second item is 3 × 125; for the contributor in the example
            // configuration the plug-in puts 1 × 400 in its place, while the first item, 2 × 300,
            // is kept.
            Assert.Equal(new[] { 2m, 300m, 1m, 400m }, Itens(envio));

            //Contribuinte sem ValidaQuantidadeValorUnitario: itens como enviados
            envio = Envelope<BeltaroEnviarLoteRpsEnvio>("EnviarLoteRps.xml");
            // This sets the prestador CNPJ in ComplementoLote, unlike the lote CNPJ changed in the
            // certificate test.
            envio.ComplementoLote.DadosPrestador.IdentificacaoPrestador.CpfCnpj.Item = "44555666000172";
            Assert.Equal(new[] { 2m, 300m, 3m, 125m }, Itens(envio));
        }

        [Fact]
        public void TomadorEstrangeiroSemIdentificacaoNemCep()
        {
            BeltaroEnviarLoteRpsEnvio envio = Envelope<BeltaroEnviarLoteRpsEnvio>("EnviarLoteRps.xml");
            // The conversion runs without the server, so the converted proxy objects can be
            // inspected directly.
            proxy_galrino4.tcDeclaracaoPrestacaoServico[] lista = new plugins.plugin_galrino4().ConverteEnviarLoteRpsEnvio(envio.EnviarLoteRpsEnvio, envio).LoteRps.ListaRps;

            proxy_galrino4.tcDadosTomador nacional = lista[0].InfDeclaracaoPrestacaoServico.Tomador;
            Assert.Equal("12345678909", nacional.IdentificacaoTomador.CpfCnpj.Item);
            Assert.Equal(proxy_galrino4.ItemChoiceType.Cpf, nacional.IdentificacaoTomador.CpfCnpj.ItemElementName);
            Assert.Equal("80010000", nacional.Endereco.Cep);

            proxy_galrino4.tcDadosTomador estrangeiro = lista[1].InfDeclaracaoPrestacaoServico.Tomador;
            Assert.Null(estrangeiro.IdentificacaoTomador);
            Assert.Null(estrangeiro.Endereco.Cep);
            // With the flag false the municipality code is left out of the serialized XML even if
            // a value is held.
            Assert.False(estrangeiro.Endereco.CodigoMunicipioSpecified);
            // The country code is copied as the example file gives it.
            Assert.Equal("2496", estrangeiro.Endereco.CodigoPais);
        }

        [Theory]
        [InlineData(1, true)]
        [InlineData(2, false)]
        public void SincronoLevaValorIssEAliquotaSomenteComIssRetido(sbyte issRetido, bool enviados)
        {
            BeltaroEnviarLoteRpsEnvio envio = Envelope<BeltaroEnviarLoteRpsEnvio>("EnviarLoteRpsSincrono.xml");
            // Value 1 leads to ValorIss and Aliquota being marked as sent; value 2 leaves both
            // unmarked, so they are not serialized.
            envio.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Servico.IssRetido = issRetido;
            proxy_galrino4.tcValoresDeclaracaoServico valores = new plugins.plugin_galrino4().ConverteEnviarLoteRpsSincronoEnvio(envio.EnviarLoteRpsEnvio, envio)
                .LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Servico.Valores;
            Assert.Equal(enviados, valores.ValorIssSpecified);
            Assert.Equal(enviados, valores.AliquotaSpecified);
        }

        [Fact]
        public void NumeroNfseLongoCortadoParaASequencia()
        {
            plugins.plugin_galrino4 conversor = new plugins.plugin_galrino4();
            BeltaroConsultarNfseEnvio consulta = Envelope<BeltaroConsultarNfseEnvio>("ConsultarNfse.xml");
            // The number from the example file is reduced to its sequence, "2", while the 11-digit
            // value set next passes through unchanged.
            Assert.Equal("2", conversor.ConverteConsultarNfseEnvio(consulta.ConsultarNfseFaixaEnvio, consulta, url).Faixa.NumeroNfseInicial);
            consulta.ConsultarNfseFaixaEnvio.Faixa.NumeroNfseInicial = "00000000002"; //11 digitos: como enviado
            Assert.Equal("00000000002", conversor.ConverteConsultarNfseEnvio(consulta.ConsultarNfseFaixaEnvio, consulta, url).Faixa.NumeroNfseInicial);

            EnviaLote();
            ConsultaLote("1"); //guarda a chave de acesso da NFS-e 1
            BeltaroCancelarNfseEnvio cancelamento = Envelope<BeltaroCancelarNfseEnvio>("CancelarNfse.xml");
            // The cancel request carries the sequence "1", not the full NFS-e number.
            proxy_galrino4.tcInfPedidoCancelamento pedido = conversor.ConverteCancelarNfseEnvio(cancelamento.CancelarNfseEnvio, cancelamento, url).Pedido.InfPedidoCancelamento;
            Assert.Equal("1", pedido.Numero);
            Assert.Equal(32, pedido.ChaveAcesso.Length);
        }

        [Fact]
        public void SituacaoDoLoteConformeMensagemRetornada()
        {
            //"aguardando": lote em processamento
            proxy_galrino4.ConsultarLoteRpsResposta orig = new proxy_galrino4.ConsultarLoteRpsResposta
            {
                Item = new proxy_galrino4.ListaMensagemRetorno { MensagemRetorno = new[] { new proxy_galrino4.tcMensagemRetorno { Codigo = "E1", Mensagem = "Lote aguardando processamento" } } }
            };
            // Built by hand because only a message containing "aguardando" maps to situation 2;
            // the server path below gives 3.
            nfsetipos.ConsultarLoteRpsResposta dest = new plugins.plugin_galrino4().ConverteConsultarLoteRpsResposta(orig, "11222333000181");
            Assert.Equal(2, dest.Situacao);

            //qualquer outra mensagem: processado com erro
            string resposta = ConsultaLote("99");
            // Protocol 99 was never issued, so the server answers with an error message that names
            // it.
            Assert.Equal("3", Elemento(resposta, "Situacao").Value);
            Assert.Contains("99", Elemento(resposta, "Mensagem").Value);
        }

        [Fact]
        public void CertificadoTlsDoServidorSoAceitoQuandoEOConfigurado()
        {
            // The three pfx files are test certificates loaded from the test binaries folder.
            Assert.True(AceitaServidorTls("prefeitura.pfx"));
            Assert.False(AceitaServidorTls("outro.pfx")); //mesmo CN, outro numero de serie
            Assert.False(AceitaServidorTls("copia.pfx")); //mesmo CN e numero de serie, outra chave

            //usaRaizCert = sim: exige tambem a cadeia valida, que o certificado autoassinado nao tem
            File.WriteAllText("integrador_nfse.xml", File.ReadAllText("integrador_nfse.xml").Replace("<usaRaizCert>nao<", "<usaRaizCert>sim<"));
            // The configuration edited above is the temporary copy, so the change lasts only for
            // this test.
            Assert.False(AceitaServidorTls("prefeitura.pfx"));
        }

        //Servidor TLS que apresenta o certificado do pfx; diz se o plug-in aceitou o handshake
        private bool AceitaServidorTls(string pfx)
        {
            // The pfx files are opened with an empty password.
            X509Certificate2 certificado = new X509Certificate2(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, pfx), "");
            TcpListener tls = new TcpListener(IPAddress.Loopback, 0);
            tls.Start();
            bool aceito = false;
            // A single-connection TLS server on a background thread; the plug-in's query runs on
            // the test thread as the client.
            Thread servidorTls = new Thread(() =>
            {
                using (TcpClient cliente = tls.AcceptTcpClient())
                using (SslStream ssl = new SslStream(cliente.GetStream()))
                {
                    try
                    {
                        // Succeeds only if the plug-in's certificate check accepts this
                        // certificate; a rejection surfaces here as an exception and leaves aceito
                        // false.
                        ssl.AuthenticateAsServer(certificado);
                        aceito = true;
                    }
                    catch (Exception) { }
                }
            });
            servidorTls.Start();

            try
            {
                // Any protocol works: only the handshake matters, and the URL path matches the one
                // RetornaURLs reports.
                ConsultaLote("1", "https://127.0.0.1:" + ((IPEndPoint)tls.LocalEndpoint).Port + "/WebTributAiseTributacaoWS/nfseService");
            }
            catch (Exception) { } //o servidor TLS nao responde a requisicao

            // Join waits for the handshake result, so aceito is read only after the server thread
            // has set it.
            servidorTls.Join();
            tls.Stop();
            return aceito;
        }

        private static decimal[] Itens(BeltaroEnviarLoteRpsEnvio envio)
        {
            proxy_galrino4.tcItemServico[] itens = new plugins.plugin_galrino4().ConverteEnviarLoteRpsEnvio(envio.EnviarLoteRpsEnvio, envio)
                .LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Servico.ListaItensServico;
            // Flattens items as quantity, unit value pairs: two items give {q1, v1, q2, v2}.
            return itens.SelectMany(i => new[] { i.Quantidade, i.ValorUnitario }).ToArray();
        }
    }
}
