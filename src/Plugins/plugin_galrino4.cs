/*
 * Converts between the host's common NFS-e model (nfsetipos) and the proxy_galrino4 service types
 * to send lots, query lots, notes and RPS, and cancel notes. Every public Beltaro operation runs
 * one sequence: find the prefeitura certificate file for the provider CNPJ in integrador_nfse.xml,
 * validate and load it, and store its CN, file name and serial in instance fields. It then
 * converts and logs the request, builds a ProxyNfse from those fields, calls the service and
 * returns the converted reply serialized through the ref string. Lot-query and synchronous-send
 * replies that carry a note save its access key under controle, and cancellation reads that key
 * back.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;


using nfsecomum;
using nfsetipos;
using plugins.proxy_galrino;
using plugins.Funcoes;

namespace plugins
{
    using nfse_galrino = proxy_galrino4;

    /// <summary>
    /// Implements IPluginSolucao. The instance keeps per-call state in its fields. Within one
    /// operation, SetaParametrosCertificadoServidor must run before ProxyNfse is built. The fields
    /// always hold the values from the latest operation on this instance that reached that step.
    /// </summary>
    public class plugin_galrino4 : IPluginSolucao
    {
        /// <summary>
        /// Reported to the host by Versao. The longer VERSAO text only serves as a suffix on each
        /// operation's first log line.
        /// </summary>
        private const string VERSAONOVA = "9";
        /// <summary>
        /// Appended to the opening log line of every operation so that each logged exchange shows
        /// which plugin build handled it.
        /// </summary>
        private const string VERSAO = "v9 27/04/2019";
        private const string NAMESPACE = "?";
        private const string CABECALHO = "<cabecalho versao=\"?\"><versaoDados>?</versaoDados></cabecalho>";

        #region Parametros Certificado do Servidor

        /// <summary>
        /// CN part of the prefeitura certificate subject. It is cleared and refilled by
        /// SetaParametrosCertificadoServidor in each operation, then passed to ProxyNfse together
        /// with the two fields below.
        /// </summary>
        private string CN_SERVIDOR = "";
        /// <summary>
        /// File path of the prefeitura certificate, exactly as read from the chave entry of
        /// integrador_nfse.xml. Relative paths resolve against the process working directory.
        /// </summary>
        private string CERTIFICADO_SERVIDOR = "";
        /// <summary>
        /// Serial number of the prefeitura certificate as returned by
        /// X509Certificate2.SerialNumber, which is a hexadecimal string.
        /// </summary>
        private string SERIAL_SERVIDOR = "";
        /// <summary>
        /// Configurator value usaRaizCert for the current provider CNPJ. Each operation reloads it
        /// just before building the proxy and passes it as the first ProxyNfse argument. Because
        /// the field is public, other code can read the last value used.
        /// </summary>
        public string validaRaizCert = "";
        #endregion

        /// <summary>
        /// Hands VERSAONOVA back through the ref parameter. Whatever value the caller passed in is
        /// discarded.
        /// </summary>
        public void Versao(ref string versao)
        {
            versao = VERSAONOVA;
        }

        /// <summary>
        /// Returns the same endpoint for production and homologation. The environment is chosen per
        /// request instead, by the Homologa flag that every request converter sets from Ambiente.
        /// Each operation also strips -homologa from the URL it receives.
        /// </summary>
        public void RetornaURLs(ref string producao, ref string homologacao)
        {
            producao    = "http://HOST OU IP DO SERVIDOR/WebTributAiseTributacaoWS/nfseService";
            homologacao = "http://HOST OU IP DO SERVIDOR/WebTributAiseTributacaoWS/nfseService";
        }

        #region Funcoes BELTARO

        /// <summary>
        /// Sends a lot for asynchronous processing. The request goes through
        /// ConverteEnviarLoteRpsEnvio, which can also adjust item values from configuration. The
        /// reply goes through ConverteEnviarLoteRpsResposta and yields protocol, receipt date and
        /// messages rather than a note. Exceptions from the configurator, certificate loading,
        /// serialization or the service call propagate to the caller. Only a missing chave or a
        /// missing certificate file is reported through resposta.
        /// </summary>
        public void BeltaroEnviarLoteRps(BeltaroEnviarLoteRpsEnvio envio, string url, X509Certificate2 certificado, ref string resposta)
        {
            // Writes the operation name and build before any step that can fail, so a failure in
            // the log can be tied to this version.
            Log.WriteLine("plugin_galrino BeltaroEnviarLoteRps " + VERSAO);

            #region Busca arquivo de configuração na pasta raiz do integrador

            //Busca nome certificado
            string sNomeCertificado = BuscaChaveConfigurador(envio.EnviarLoteRpsEnvio.LoteRps.CpfCnpj.Item);

            //Valida nome
            if (sNomeCertificado.Equals(""))
            {
                // Early exit when integrador_nfse.xml has no chave for the lot CNPJ. Every
                // operation of this class returns this same E999 text with an
                // EnviarLoteRpsResposta root, whatever reply type the caller expects.
                resposta = @"<EnviarLoteRpsResposta><ListaMensagemRetorno><MensagemRetorno><Codigo>E999</Codigo><Mensagem>Certificado da prefeitura não informado.</Mensagem><Correcao>Favor informe o nome do certificado fornecido pela prefeitura.</Correcao></MensagemRetorno></ListaMensagemRetorno></EnviarLoteRpsResposta>";
                return;
            }

            //Valida Certificado 
            string sCodRetorno = ValidaCertificado(sNomeCertificado);

            // ValidaCertificado returns an empty string when the file exists and a complete error
            // XML otherwise. Trim makes a whitespace-only result count as success. On error, the
            // error text becomes the answer and no request is sent.
            if (!sCodRetorno.Trim().Equals(""))
            {
                resposta = sCodRetorno;
                return;
            }

            //Certificado Prefeitura
            X509Certificate2 certificadoPrefeitura = CarregaCertificadoPrefeitura(sNomeCertificado);

            //Seta os parametros do certificado do servidor: CN, arquivo e numero de serie
            SetaParametrosCertificadoServidor(certificadoPrefeitura, sNomeCertificado);

            // Logs the three server certificate values right after they are set. These are the
            // exact values the proxy receives below.
            Log.WriteLine("CN_SERVIDOR = " + CN_SERVIDOR);
            Log.WriteLine("CERTIFICADO_SERVIDOR " + CERTIFICADO_SERVIDOR);
            Log.WriteLine("SERIAL_SERVIDOR " + SERIAL_SERVIDOR);
            // Only this operation logs the prefeitura certificate expiry. The text comes from
            // X509Certificate2 in the local date format.
            Log.WriteLine("Certificado da prefeitura expira em " + certificadoPrefeitura.GetExpirationDateString());

            #endregion
            #region Recebe o ENVIO em XML e Converte ENVIAR_LOTE_RPS_ENVIO

            //Convertendo o ENVIO
            nfse_galrino.EnviarLoteRpsEnvio envioGalrino = ConverteEnviarLoteRpsEnvio(envio.EnviarLoteRpsEnvio, envio);
            
            //Serializando classe enviar_lote_rps_envio
            Stream stream = new MemoryStream(512000);
            // The serializer is built for the proxy type, so the logged XML shows the request as
            // the service types render it rather than in the common model.
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(nfse_galrino.EnviarLoteRpsEnvio));

            // Serialize writes into the MemoryStream. The 512000 passed to the constructor is only
            // an initial capacity; the stream grows for larger documents.
            xmlSerializer.Serialize(stream, envioGalrino);
            // Serialize leaves the position at the end of the stream. Without rewinding, the Read
            // below would copy no bytes and the log would be empty.
            stream.Seek(0, SeekOrigin.Begin);

            //Neste ponto recebo todo o XML do ENVIO
            byte[] data = new byte[stream.Length];
            // A MemoryStream returns all requested bytes in one Read, so this single call copies
            // the whole document. The int cast limits this to documents under 2 GB.
            stream.Read(data, 0, (int)stream.Length); 

            //Escrevendo no log
            Log.WriteLine("ENVIO convertido\r\n" + Encoding.UTF8.GetString(data));

            #endregion
            #region Requisitando WebService
            // This usaRaizCert lookup is keyed by the CNPJ in ComplementoLote.DadosPrestador,
            // while the certificate lookup above used LoteRps.CpfCnpj. When the two differ, the
            // two settings come from different configurator entries.
            validaRaizCert = FunGenericas.BuscaComplementosConfigurador(envio.ComplementoLote.DadosPrestador.IdentificacaoPrestador.CpfCnpj.Item,"usaRaizCert");
            //Criando conexao com o webservice
            ProxyNfse proxy = new ProxyNfse(validaRaizCert, CN_SERVIDOR, CERTIFICADO_SERVIDOR, SERIAL_SERVIDOR, certificado, url.Replace("-homologa",""));

            //Requisitando webservice passando o pacote de envio em xml
            nfse_galrino.EnviarLoteRpsResposta orig = proxy.getServiceNfse().EnviarLoteRps(envioGalrino);

            // Turns the protocol strings, receipt dates and message lists from the service into
            // common-model items. ConverteEnviarLoteRpsResposta also appends an extra
            // InformacoesLote entry.
            nfsetipos.EnviarLoteRpsResposta respostaGalrino = ConverteEnviarLoteRpsResposta(orig);

            //Serializando classe enviar_lote_rps_resposta
            stream = new MemoryStream(512000);
            // A second serializer is needed because the reply is rendered in the common nfsetipos
            // model, which is what the host reads from resposta.
            xmlSerializer = new XmlSerializer(typeof(nfsetipos.EnviarLoteRpsResposta));
            xmlSerializer.Serialize(stream, respostaGalrino);

            // Rewinds the new stream for the same reason as the request stream: otherwise nothing
            // would be read.
            stream.Seek(0, SeekOrigin.Begin);

            //Neste ponto recebo todo o XML da RESPOSTA
            data = new byte[stream.Length];
            // Copies the reply bytes in one Read; they are decoded with UTF8 just below to form
            // the returned string.
            stream.Read(data, 0, (int)stream.Length);

            //Enviando resposta
            resposta = Encoding.UTF8.GetString(data);
            #endregion
        }

        /// <summary>
        /// Sends a lot and receives the processing result in the same call. Unlike
        /// BeltaroEnviarLoteRps, the reply is converted into a ConsultarLoteRpsResposta. The caller
        /// gets either messages with Situacao 2 or 3, or the first issued note with Situacao 4.
        /// When a note comes back, its access key is written to the controle folder for later
        /// cancellation.
        /// </summary>
        public void BeltaroEnviarLoteRpsSincrono(BeltaroEnviarLoteRpsEnvio envio, string url, X509Certificate2 certificado, int tentativas, int intervalo, ref string resposta)
        {
            // Logs the operation and build before the configuration lookup.
            Log.WriteLine("plugin_galrino BeltaroEnviarLoteRpsSincrono " + VERSAO);

            #region Busca arquivo de configuração na pasta raiz do integrador

            //Busca nome certificado
            string sNomeCertificado = BuscaChaveConfigurador(envio.EnviarLoteRpsEnvio.LoteRps.CpfCnpj.Item);

            //Valida nome
            if (sNomeCertificado.Equals(""))
            {
                // The shared E999 reply, returned when the lot CNPJ has no chave entry.
                resposta = @"<EnviarLoteRpsResposta><ListaMensagemRetorno><MensagemRetorno><Codigo>E999</Codigo><Mensagem>Certificado da prefeitura não informado.</Mensagem><Correcao>Favor informe o nome do certificado fornecido pela prefeitura.</Correcao></MensagemRetorno></ListaMensagemRetorno></EnviarLoteRpsResposta>";
                return;
            }

            //Valida Certificado 
            string sCodRetorno = ValidaCertificado(sNomeCertificado);

            // A non-empty result from ValidaCertificado is already a full error document and is
            // returned as is.
            if (!sCodRetorno.Trim().Equals(""))
            {
                resposta = sCodRetorno;
                return;
            }

            //Certificado Prefeitura
            X509Certificate2 certificadoPrefeitura = CarregaCertificadoPrefeitura(sNomeCertificado);

            //Seta os parametros do certificado do servidor: CN, arquivo e numero de serie
            SetaParametrosCertificadoServidor(certificadoPrefeitura, sNomeCertificado);
            #endregion

            #region Recebe o ENVIO em XML e Converte ENVIAR_LOTE_RPS_ENVIO

            //Convertendo o ENVIO para o formato da prefeitura
            nfse_galrino.EnviarLoteRpsSincronoEnvio enviogalrino = ConverteEnviarLoteRpsSincronoEnvio(envio.EnviarLoteRpsEnvio, envio);

            //Serializando classe enviar_lote_rps_envio
            Stream stream = new MemoryStream(512000);
            // Serializer for the synchronous request type. It is used only to produce the log
            // text; the proxy receives the object itself.
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(nfse_galrino.EnviarLoteRpsSincronoEnvio));

            xmlSerializer.Serialize(stream, enviogalrino);
            // Rewinds before reading; otherwise no bytes would be copied into the log buffer.
            stream.Seek(0, SeekOrigin.Begin);

            //Neste ponto recebo todo o XML do ENVIO
            byte[] data = new byte[stream.Length];
            // One Read copies the whole request, because a MemoryStream serves every remaining
            // byte in a single call.
            stream.Read(data, 0, (int)stream.Length);

            //Escrevendo no log
            Log.WriteLine("ENVIO convertido\r\n" + Encoding.UTF8.GetString(data));
            #endregion
            #region Requisitando WebService

            //Criando conexao com o webservice
            validaRaizCert = FunGenericas.BuscaComplementosConfigurador(envio.ComplementoLote.DadosPrestador.IdentificacaoPrestador.CpfCnpj.Item, "usaRaizCert");
            // The proxy gets the client certificate passed in by the host. The prefeitura
            // certificate reaches it only through the CN, file name and serial fields filled
            // above.
            ProxyNfse proxy = new ProxyNfse(validaRaizCert, CN_SERVIDOR, CERTIFICADO_SERVIDOR, SERIAL_SERVIDOR, certificado, url.Replace("-homologa", ""));

            //Requisitando webservice passando o pacote de envio em xml
            nfse_galrino.EnviarLoteRpsSincronoResposta orig = proxy.getServiceNfse().EnviarLoteRpsSincrono(enviogalrino);

            // The lot CNPJ is passed so that a returned note is saved under controle as the CNPJ,
            // a dot and the note number. BeltaroCancelarNfse later looks for that same name.
            nfsetipos.ConsultarLoteRpsResposta respostaGalrino = ConverteEnviarLoteRpsSincronoResposta(orig, envio.EnviarLoteRpsEnvio.LoteRps.CpfCnpj.Item);

            //Serializando classe enviar_lote_rps_resposta
            stream = new MemoryStream(512000);
            // The reply is serialized as ConsultarLoteRpsResposta, the type the converter returns,
            // not as EnviarLoteRpsResposta.
            xmlSerializer = new XmlSerializer(typeof(nfsetipos.ConsultarLoteRpsResposta));
            xmlSerializer.Serialize(stream, respostaGalrino);

            // Rewinds before the reply bytes are copied.
            stream.Seek(0, SeekOrigin.Begin);

            //Neste ponto recebo todo o XML da RESPOSTA
            data = new byte[stream.Length];
            // Copies the serialized reply for UTF8 decoding into resposta.
            stream.Read(data, 0, (int)stream.Length);

            //Enviando resposta
            resposta = Encoding.UTF8.GetString(data);
            #endregion
        }

        /// <summary>
        /// Queries a lot using the protocol returned by an earlier asynchronous send. The
        /// certificate is found through the Prestador CNPJ of the query. A successful reply with a
        /// note saves the note's access key to the controle folder, which is what later allows
        /// cancelling notes from lots sent asynchronously.
        /// </summary>
        public void BeltaroConsultarLoteRps(BeltaroConsultarLoteRpsEnvio envio, string url, X509Certificate2 certificado, ref string resposta)
        {
            // Opening log line with the operation and build.
            Log.WriteLine("plugin_galrino BeltaroConsultarLoteRps " + VERSAO);

            #region Busca arquivo de configuração na pasta raiz do integrador

            //Busca nome certificado
            string sNomeCertificado = BuscaChaveConfigurador(envio.ConsultarLoteRpsEnvio.Prestador.CpfCnpj.Item);

            //Valida nome
            if (sNomeCertificado.Equals(""))
            {
                // No chave entry for the Prestador CNPJ, so the shared E999 reply is returned.
                resposta = @"<EnviarLoteRpsResposta><ListaMensagemRetorno><MensagemRetorno><Codigo>E999</Codigo><Mensagem>Certificado da prefeitura não informado.</Mensagem><Correcao>Favor informe o nome do certificado fornecido pela prefeitura.</Correcao></MensagemRetorno></ListaMensagemRetorno></EnviarLoteRpsResposta>";
                return;
            }

            //Valida Certificado 
            string sCodRetorno = ValidaCertificado(sNomeCertificado);

            // Stops with the error document from ValidaCertificado when the certificate file does
            // not exist.
            if (!sCodRetorno.Trim().Equals(""))
            {
                resposta = sCodRetorno;
                return;
            }

            //Certificado Prefeitura
            X509Certificate2 certificadoPrefeitura = CarregaCertificadoPrefeitura(sNomeCertificado);

            //Seta os parametros do certificado do servidor: CN, arquivo e numero de serie
            SetaParametrosCertificadoServidor(certificadoPrefeitura, sNomeCertificado);
            #endregion

            #region Recebe o ENVIO em XML e Converte ENVIAR_LOTE_RPS_ENVIO

            //Convertendo o ENVIO para o formato da prefeitura
            nfse_galrino.ConsultarLoteRpsEnvio enviogalrino = ConverteConsultarLoteRpsEnvio(envio.ConsultarLoteRpsEnvio, envio, url);

            //Serializando classe enviar_lote_rps_envio
            Stream stream = new MemoryStream(512000);
            // Serializes the converted query only to log it.
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(nfse_galrino.ConsultarLoteRpsEnvio));

            xmlSerializer.Serialize(stream, enviogalrino);
            // Rewinds so the Read below sees the serialized query.
            stream.Seek(0, SeekOrigin.Begin);

            //Neste ponto recebo todo o XML do ENVIO
            byte[] data = new byte[stream.Length];
            // Single Read of the full query text.
            stream.Read(data, 0, (int)stream.Length);

            //Escrevendo no log
            Log.WriteLine("ENVIO convertido\r\n" + Encoding.UTF8.GetString(data));
            #endregion
            #region Requisitando WebService
            //Criando conexao com o webservice
            validaRaizCert = FunGenericas.BuscaComplementosConfigurador(envio.ConsultarLoteRpsEnvio.Prestador.CpfCnpj.Item, "usaRaizCert");
            // Removing -homologa from the received URL makes production and homologation calls
            // reach the same endpoint. They then differ only by the Homologa flag inside the
            // request.
            ProxyNfse proxy = new ProxyNfse(validaRaizCert, CN_SERVIDOR, CERTIFICADO_SERVIDOR, SERIAL_SERVIDOR, certificado, url.Replace("-homologa", ""));

            //Requisitando webservice passando o pacote de envio em xml
            nfse_galrino.ConsultarLoteRpsResposta orig = proxy.getServiceNfse().ConsultarLoteRps(enviogalrino);

            // The Prestador CNPJ names the controle file when the reply carries a note.
            // ConverteCancelarNfseEnvio rebuilds the name from the cancellation's CNPJ, so both
            // CNPJ values must be written identically.
            nfsetipos.ConsultarLoteRpsResposta respostaGalrino = ConverteConsultarLoteRpsResposta(orig, envio.ConsultarLoteRpsEnvio.Prestador.CpfCnpj.Item);

            //Serializando classe enviar_lote_rps_resposta
            stream = new MemoryStream(512000);
            // Common-model serializer for the lot query reply.
            xmlSerializer = new XmlSerializer(typeof(nfsetipos.ConsultarLoteRpsResposta));
            xmlSerializer.Serialize(stream, respostaGalrino);

            // Rewind before copying the reply.
            stream.Seek(0, SeekOrigin.Begin);

            //Neste ponto recebo todo o XML da RESPOSTA
            data = new byte[stream.Length];
            // Copies the whole reply for decoding.
            stream.Read(data, 0, (int)stream.Length);

            //Enviando resposta
            resposta = Encoding.UTF8.GetString(data);
            #endregion
        }

        /// <summary>
        /// Cancels a note. ConverteCancelarNfseEnvio needs the access key saved under controle by
        /// an earlier lot query or synchronous send for the same CNPJ and note number. Without that
        /// file the conversion throws before the service is called.
        /// </summary>
        public void BeltaroCancelarNfse(BeltaroCancelarNfseEnvio envio, string url, X509Certificate2 certificado, ref string resposta)
        {
            // Opening log line with the operation and build.
            Log.WriteLine("plugin_galrino BeltaroCancelarNfse " + VERSAO);

            #region Busca arquivo de configuração na pasta raiz do integrador

            //Busca nome certificado
            string sNomeCertificado = BuscaChaveConfigurador(envio.CancelarNfseEnvio.Pedido.InfPedidoCancelamento.IdentificacaoNfse.CpfCnpj.Item);

            //Valida nome
            if (sNomeCertificado.Equals(""))
            {
                // The CNPJ in the cancellation request has no chave entry. The same E999 reply is
                // returned, still with an EnviarLoteRpsResposta root.
                resposta = @"<EnviarLoteRpsResposta><ListaMensagemRetorno><MensagemRetorno><Codigo>E999</Codigo><Mensagem>Certificado da prefeitura não informado.</Mensagem><Correcao>Favor informe o nome do certificado fornecido pela prefeitura.</Correcao></MensagemRetorno></ListaMensagemRetorno></EnviarLoteRpsResposta>";
                return;
            }

            //Valida Certificado 
            string sCodRetorno = ValidaCertificado(sNomeCertificado);

            // Returns the ValidaCertificado error as the answer when the certificate file is
            // missing.
            if (!sCodRetorno.Trim().Equals(""))
            {
                resposta = sCodRetorno;
                return;
            }

            //Certificado Prefeitura
            X509Certificate2 certificadoPrefeitura = CarregaCertificadoPrefeitura(sNomeCertificado);

            //Seta os parametros do certificado do servidor: CN, arquivo e numero de serie
            SetaParametrosCertificadoServidor(certificadoPrefeitura, sNomeCertificado);
            #endregion

            #region Recebe o ENVIO em XML e Converte ENVIAR_LOTE_RPS_ENVIO

            //Convertendo o ENVIO para o formato da prefeitura
            nfse_galrino.CancelarNfseEnvio enviogalrino = ConverteCancelarNfseEnvio(envio.CancelarNfseEnvio, envio, url);

            //Serializando classe enviar_lote_rps_envio
            Stream stream = new MemoryStream(512000);
            // Serializer for the proxy cancellation request, used to log what is sent.
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(nfse_galrino.CancelarNfseEnvio));

            xmlSerializer.Serialize(stream, enviogalrino);
            // Rewind after serializing.
            stream.Seek(0, SeekOrigin.Begin);

            //Neste ponto recebo todo o XML do ENVIO
            byte[] data = new byte[stream.Length];
            // Single Read of the cancellation request.
            stream.Read(data, 0, (int)stream.Length);

            //Escrevendo no log
            Log.WriteLine("ENVIO convertido\r\n" + Encoding.UTF8.GetString(data));
            #endregion
            #region Requisitando WebService

            //Criando conexao com o webservice
            validaRaizCert = FunGenericas.BuscaComplementosConfigurador(envio.CancelarNfseEnvio.Pedido.InfPedidoCancelamento.IdentificacaoNfse.CpfCnpj.Item,"usaRaizCert");
            // Here usaRaizCert is keyed by the same CNPJ that the certificate lookup used in this
            // operation.
            ProxyNfse proxy = new ProxyNfse(validaRaizCert, CN_SERVIDOR, CERTIFICADO_SERVIDOR, SERIAL_SERVIDOR, certificado, url.Replace("-homologa", ""));

            //Requisitando webservice passando o pacote de envio em xml
            nfse_galrino.CancelarNfseResposta orig = proxy.getServiceNfse().CancelarNfse(enviogalrino);

            // The caller's IdentificacaoNfse is passed so the confirmation is filled with the
            // caller's CNPJ and inscription rather than values from the reply.
            nfsetipos.CancelarNfseResposta respostaGalrino = ConverteCancelarNfseResposta(orig, envio.CancelarNfseEnvio.Pedido.InfPedidoCancelamento.IdentificacaoNfse);

            //Serializando classe enviar_lote_rps_resposta
            stream = new MemoryStream(512000);
            // Common-model serializer for the cancellation reply.
            xmlSerializer = new XmlSerializer(typeof(nfsetipos.CancelarNfseResposta));
            xmlSerializer.Serialize(stream, respostaGalrino);

            // Rewind before reading the reply bytes.
            stream.Seek(0, SeekOrigin.Begin);

            //Neste ponto recebo todo o XML da RESPOSTA
            data = new byte[stream.Length];
            // Copies the whole serialized reply.
            stream.Read(data, 0, (int)stream.Length);

            //Enviando resposta
            resposta = Encoding.UTF8.GetString(data);

            // Concatenating the proxy reply object logs its ToString text, not the serialized XML
            // built above.
            Log.WriteLine("RESPOSTA convertida\r\n" + orig);

            #endregion
        }

        /// <summary>
        /// Queries notes by number range. The converter sends a range whose start and end are both
        /// the caller's initial number, so at most one note is requested. The reply converter keeps
        /// only the first note returned.
        /// </summary>
        public void BeltaroConsultarNfse(BeltaroConsultarNfseEnvio envio, string url, X509Certificate2 certificado, ref string resposta)
        {
            // Opening log line with the operation and build.
            Log.WriteLine("plugin_galrino BeltaroConsultarNfse " + VERSAO);

            #region Busca arquivo de configuração na pasta raiz do integrador

            //Busca nome certificado
            string sNomeCertificado = BuscaChaveConfigurador(envio.ConsultarNfseFaixaEnvio.Prestador.CpfCnpj.Item);

            //Valida nome
            if (sNomeCertificado.Equals(""))
            {
                // Shared E999 reply when the Prestador CNPJ has no chave entry.
                resposta = @"<EnviarLoteRpsResposta><ListaMensagemRetorno><MensagemRetorno><Codigo>E999</Codigo><Mensagem>Certificado da prefeitura não informado.</Mensagem><Correcao>Favor informe o nome do certificado fornecido pela prefeitura.</Correcao></MensagemRetorno></ListaMensagemRetorno></EnviarLoteRpsResposta>";
                return;
            }

            //Valida Certificado 
            string sCodRetorno = ValidaCertificado(sNomeCertificado);

            // Returns the certificate error text when ValidaCertificado reports one.
            if (!sCodRetorno.Trim().Equals(""))
            {
                resposta = sCodRetorno;
                return;
            }

            //Certificado Prefeitura
            X509Certificate2 certificadoPrefeitura = CarregaCertificadoPrefeitura(sNomeCertificado);

            //Seta os parametros do certificado do servidor: CN, arquivo e numero de serie
            SetaParametrosCertificadoServidor(certificadoPrefeitura, sNomeCertificado);
            #endregion

            #region Recebe o ENVIO em XML e Converte ENVIAR_LOTE_RPS_ENVIO

            //Convertendo o ENVIO para o formato da prefeitura
            nfse_galrino.ConsultarNfseFaixaEnvio enviogalrino = ConverteConsultarNfseEnvio(envio.ConsultarNfseFaixaEnvio, envio, url);

            //Serializando classe enviar_lote_rps_envio
            Stream stream = new MemoryStream(512000);
            // Serializer for the range query, used for logging.
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(nfse_galrino.ConsultarNfseFaixaEnvio));

            xmlSerializer.Serialize(stream, enviogalrino);
            // Rewind after serializing.
            stream.Seek(0, SeekOrigin.Begin);

            //Neste ponto recebo todo o XML do ENVIO
            byte[] data = new byte[stream.Length];
            // Reads the whole query into the log buffer.
            stream.Read(data, 0, (int)stream.Length);

            //Escrevendo no log
            Log.WriteLine("ENVIO convertido\r\n" + Encoding.UTF8.GetString(data));
            #endregion
            #region Requisitando WebService

            //Criando conexao com o webservice
            validaRaizCert = FunGenericas.BuscaComplementosConfigurador(envio.ConsultarNfseFaixaEnvio.Prestador.CpfCnpj.Item,"usaRaizCert");
            // Same endpoint for both environments once -homologa is removed from the URL.
            ProxyNfse proxy = new ProxyNfse(validaRaizCert, CN_SERVIDOR, CERTIFICADO_SERVIDOR, SERIAL_SERVIDOR, certificado, url.Replace("-homologa", ""));

            //Requisitando webservice passando o pacote de envio em xml
            nfse_galrino.ConsultarNfseFaixaResposta orig = proxy.getServiceNfse().ConsultarNfseFaixa(enviogalrino);

            // Maps the service reply into ConsultarNfseFaixaResposta. No controle file is written
            // on this path.
            nfsetipos.ConsultarNfseFaixaResposta respostaGalrino = ConverteConsultarNfseResposta(orig);

            //Serializando classe enviar_lote_rps_resposta
            stream = new MemoryStream(512000);
            // Common-model serializer for the range reply.
            xmlSerializer = new XmlSerializer(typeof(nfsetipos.ConsultarNfseFaixaResposta));
            xmlSerializer.Serialize(stream, respostaGalrino);

            // Rewind before copying.
            stream.Seek(0, SeekOrigin.Begin);

            //Neste ponto recebo todo o XML da RESPOSTA
            data = new byte[stream.Length];
            // Copies the serialized reply in one Read.
            stream.Read(data, 0, (int)stream.Length);

            //Enviando resposta
            resposta = Encoding.UTF8.GetString(data);

            // Logs the ToString text of the proxy reply object, not its XML.
            Log.WriteLine("RESPOSTA convertida\r\n" + orig);
            #endregion
        }

        /// <summary>
        /// Queries the note issued for one RPS, identified by number, series and type. A note in
        /// the reply is converted through ConverteNfse and returned as a single CompNfse. No
        /// controle file is written here.
        /// </summary>
        public void BeltaroConsultarNfseRps(BeltaroConsultarNfseRpsEnvio envio, string url, X509Certificate2 certificado, ref string resposta)
        {
            // Opening log line with the operation and build.
            Log.WriteLine("plugin_galrino BeltaroConsultarNfseRps " + VERSAO);

            #region Busca arquivo de configuração na pasta raiz do integrador

            //Busca nome certificado
            string sNomeCertificado = BuscaChaveConfigurador(envio.ConsultarNfseRpsEnvio.Prestador.CpfCnpj.Item);

            //Valida nome
            if (sNomeCertificado.Equals(""))
            {
                // Shared E999 reply when the Prestador CNPJ has no chave entry.
                resposta = @"<EnviarLoteRpsResposta><ListaMensagemRetorno><MensagemRetorno><Codigo>E999</Codigo><Mensagem>Certificado da prefeitura não informado.</Mensagem><Correcao>Favor informe o nome do certificado fornecido pela prefeitura.</Correcao></MensagemRetorno></ListaMensagemRetorno></EnviarLoteRpsResposta>";
                return;
            }

            //Valida Certificado 
            string sCodRetorno = ValidaCertificado(sNomeCertificado);

            // A non-empty ValidaCertificado result ends the operation with that text.
            if (!sCodRetorno.Trim().Equals(""))
            {
                resposta = sCodRetorno;
                return;
            }

            //Certificado Prefeitura
            X509Certificate2 certificadoPrefeitura = CarregaCertificadoPrefeitura(sNomeCertificado);

            //Seta os parametros do certificado do servidor: CN, arquivo e numero de serie
            SetaParametrosCertificadoServidor(certificadoPrefeitura, sNomeCertificado);
            #endregion

            #region Recebe o ENVIO em XML e Converte ENVIAR_LOTE_RPS_ENVIO

            //Convertendo o ENVIO para o formato da prefeitura
            nfse_galrino.ConsultarNfseRpsEnvio enviogalrino = ConverteConsultarNfseRpsEnvio(envio.ConsultarNfseRpsEnvio, envio, url);

            //Serializando classe enviar_lote_rps_envio
            Stream stream = new MemoryStream(512000);
            // Serializer for the RPS query, only for the log.
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(nfse_galrino.ConsultarNfseRpsEnvio));

            xmlSerializer.Serialize(stream, enviogalrino);
            // Rewind after serializing.
            stream.Seek(0, SeekOrigin.Begin);

            //Neste ponto recebo todo o XML do ENVIO
            byte[] data = new byte[stream.Length];
            // Reads the full RPS query.
            stream.Read(data, 0, (int)stream.Length);

            //Escrevendo no log
            Log.WriteLine("ENVIO convertido\r\n" + Encoding.UTF8.GetString(data));
            #endregion
            #region Requisitando WebService

            //Criando conexao com o webservice
            validaRaizCert = FunGenericas.BuscaComplementosConfigurador(envio.ConsultarNfseRpsEnvio.Prestador.CpfCnpj.Item,"usaRaizCert");
            // Builds the proxy with the server certificate fields from this call and the client
            // certificate from the host.
            ProxyNfse proxy = new ProxyNfse(validaRaizCert, CN_SERVIDOR, CERTIFICADO_SERVIDOR, SERIAL_SERVIDOR, certificado, url.Replace("-homologa", ""));

            //Requisitando webservice passando o pacote de envio em xml
            nfse_galrino.ConsultarNfseRpsResposta orig = proxy.getServiceNfse().ConsultarNfseRps(enviogalrino);

            // Converts either the message list or the note from the RPS query reply.
            nfsetipos.ConsultarNfseRpsResposta respostaGalrino = ConverteConsultarNfseRpsResposta(orig);

            //Serializando classe enviar_lote_rps_resposta
            stream = new MemoryStream(512000);
            // Common-model serializer for the RPS query reply.
            xmlSerializer = new XmlSerializer(typeof(nfsetipos.ConsultarNfseRpsResposta));
            xmlSerializer.Serialize(stream, respostaGalrino);

            // Rewind before copying the reply.
            stream.Seek(0, SeekOrigin.Begin);

            //Neste ponto recebo todo o XML da RESPOSTA
            data = new byte[stream.Length];
            // Copies the serialized reply for decoding.
            stream.Read(data, 0, (int)stream.Length);

            //Enviando resposta
            resposta = Encoding.UTF8.GetString(data);
            #endregion
        }

        #endregion

        #region Conversões
        
        /// <summary>
        /// Builds the asynchronous lot request. For each RPS it copies identification, dates,
        /// values, and provider and customer data. It builds the service item list from
        /// envio.ComplementoServicos, recalculating each item's net value. When a computed net
        /// value differs from ValorServicos, it writes back into envio.ComplementoServicos, so the
        /// caller's object changes. orig.LoteRps.ListaRps and envio.ComplementoRps must each hold
        /// at least QuantidadeRps entries, because both are indexed by the same position.
        /// </summary>
        public nfse_galrino.EnviarLoteRpsEnvio ConverteEnviarLoteRpsEnvio(EnviarLoteRpsEnvio orig, BeltaroEnviarLoteRpsEnvio envio)
        {
            nfse_galrino.EnviarLoteRpsEnvio dest = new nfse_galrino.EnviarLoteRpsEnvio();

            //Numero do lote
            dest.LoteRps = new nfse_galrino.tcLoteRps();
            dest.LoteRps.NumeroLote = orig.LoteRps.NumeroLote;

            //identificacao requerente
            dest.IdentificacaoRequerente = new nfse_galrino.tcIdentificacaoRequerente();
            dest.IdentificacaoRequerente.CpfCnpj = new nfse_galrino.tcCpfCnpj();
            // The requester is always tagged as a CNPJ, whatever kind of document the lot carries.
            dest.IdentificacaoRequerente.CpfCnpj.ItemElementName = nfse_galrino.ItemChoiceType.Cnpj;
            dest.IdentificacaoRequerente.CpfCnpj.Item = orig.LoteRps.CpfCnpj.Item;
            dest.IdentificacaoRequerente.InscricaoMunicipal = orig.LoteRps.InscricaoMunicipal;
            // The service also authenticates with the password from Credenciais, in addition to
            // the certificates.
            dest.IdentificacaoRequerente.Senha = envio.Credenciais.Senha;
            // Only the exact lowercase "h" selects homologation. Any other Ambiente value,
            // including "H", produces a production request.
            dest.IdentificacaoRequerente.Homologa = envio.Ambiente.Equals("h");
            
            #region lote de rps

            dest.LoteRps.QuantidadeRps = orig.LoteRps.QuantidadeRps;
            // Array length follows QuantidadeRps rather than the length of the incoming list. With
            // QuantidadeRps 0, the lot is sent with an empty list.
            dest.LoteRps.ListaRps = new nfse_galrino.tcDeclaracaoPrestacaoServico[dest.LoteRps.QuantidadeRps];
            
            // Position i pairs orig.LoteRps.ListaRps[i] with envio.ComplementoRps[i]. The item
            // matching below depends on that alignment.
            for (int i = 0; i < dest.LoteRps.QuantidadeRps; i++)
            {
                dest.LoteRps.ListaRps[i] = new nfse_galrino.tcDeclaracaoPrestacaoServico();
                dest.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico = new nfse_galrino.tcInfDeclaracaoPrestacaoServico();

                //Abreviando classes
                nfse_galrino.tcInfDeclaracaoPrestacaoServico destDPS = dest.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico;
                nfsetipos.tcInfDeclaracaoPrestacaoServico origDPS = orig.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico;


                #region informacoes da declaracao do servico

                destDPS.Rps = new nfse_galrino.tcInfRps();
                nfse_galrino.tcInfRps destRps = destDPS.Rps;
                nfsetipos.tcInfRps origRps = origDPS.Rps;

                destDPS.Competencia = origDPS.Competencia;

                #region servico

                destDPS.Servico = new nfse_galrino.tcDadosServico();

                //classes menores
                nfse_galrino.tcDadosServico destServico = destDPS.Servico;
                nfsetipos.tcDadosServico origServico = origDPS.Servico;

                destRps.IdentificacaoRps = new nfse_galrino.tcIdentificacaoRps();
                destRps.IdentificacaoRps.Numero = origRps.IdentificacaoRps.Numero;
                destRps.IdentificacaoRps.Serie = origRps.IdentificacaoRps.Serie;
                destRps.IdentificacaoRps.Tipo = origRps.IdentificacaoRps.Tipo;

                destRps.DataEmissao = origRps.DataEmissao;
                destRps.Status = origRps.Status;
                // Substitution is never forwarded; RpsSubstituido is always sent empty.
                destRps.RpsSubstituido = null;

                destDPS.RegimeEspecialTributacaoSpecified = origDPS.RegimeEspecialTributacaoSpecified;
                destDPS.RegimeEspecialTributacao = origDPS.RegimeEspecialTributacao;
                destDPS.IncentivoFiscal = origDPS.IncentivoFiscal;
                
                #region valores do servico

                destServico.Valores = new nfse_galrino.tcValoresDeclaracaoServico();

                //classes menores
                nfse_galrino.tcValoresDeclaracaoServico destVDS = destServico.Valores;
                nfsetipos.tcValoresDeclaracaoServico origVDS = origServico.Valores;

                destVDS.ValorServicos = origVDS.ValorServicos;

                destVDS.ValorDeducoes = origVDS.ValorDeducoes;
                destVDS.ValorDeducoesSpecified = origVDS.ValorDeducoesSpecified;

                destVDS.ValorPis = origVDS.ValorPis;
                destVDS.ValorPisSpecified = origVDS.ValorPisSpecified;

                destVDS.ValorCofins = origVDS.ValorCofins;
                destVDS.ValorCofinsSpecified = origVDS.ValorCofinsSpecified;

                destVDS.ValorInss = origVDS.ValorInss;
                destVDS.ValorInssSpecified = origVDS.ValorInssSpecified;

                destVDS.ValorIr = origVDS.ValorIr;
                destVDS.ValorIrSpecified = origVDS.ValorIrSpecified;

                destVDS.ValorCsll = origVDS.ValorCsll;
                destVDS.ValorCsllSpecified = origVDS.ValorCsllSpecified;

                destVDS.OutrasRetencoes = origVDS.OutrasRetencoes;
                destVDS.OutrasRetencoesSpecified = origVDS.OutrasRetencoesSpecified;

                // ValorIss and Aliquota are never sent in the asynchronous request, whatever their
                // values in the source. The service receives only the gross and withholding
                // values.
                destVDS.ValorIssSpecified = false;
                destVDS.AliquotaSpecified = false;

                destVDS.DescontoIncondicionado = origVDS.DescontoIncondicionado;
                destVDS.DescontoIncondicionadoSpecified = origVDS.DescontoIncondicionadoSpecified;

                destVDS.DescontoCondicionado = origVDS.DescontoCondicionado;
                destVDS.DescontoCondicionadoSpecified = origVDS.DescontoCondicionadoSpecified;
                
                #endregion

                destServico.IssRetido = origServico.IssRetido;
                destServico.ResponsavelRetencao = origServico.ResponsavelRetencao;
                destServico.ResponsavelRetencaoSpecified = origServico.ResponsavelRetencaoSpecified;
                destServico.Discriminacao = origServico.Discriminacao;
                destServico.CodigoMunicipio = origServico.CodigoMunicipio;
                destServico.ExigibilidadeISS = origServico.ExigibilidadeISS;
                destServico.MunicipioIncidencia = origServico.MunicipioIncidencia;
                // The second assignment overwrites the first, so MunicipioIncidencia always ends
                // up equal to CodigoMunicipio.
                destServico.MunicipioIncidencia = origServico.CodigoMunicipio;
                destServico.NumeroProcesso = origServico.NumeroProcesso;

                #region ITENS DO SERVICO

                Int32 iTotalServicos;
                // Read once per RPS. When the value is "sim" in any letter case, items whose
                // quantity times unit price differs from ValorServicos are rewritten below as one
                // unit priced at ValorServicos.
                string sValidaTotalServico = FunGenericas.BuscaComplementosConfigurador(envio.ComplementoLote.DadosPrestador.IdentificacaoPrestador.CpfCnpj.Item, "ValidaQuantidadeValorUnitario");

                // Without ComplementoServicos, no ListaItensServico is built for any RPS.
                if (envio.ComplementoServicos != null)
                {
                    iTotalServicos = 0;

                    // The first pass only counts complement services whose RPS number equals this
                    // RPS's number, so the array can be allocated at its exact size. Matching
                    // looks at the number alone, not at series or type.
                    for (int x = 0; x < envio.ComplementoServicos.Length; x++)
                    {
                        if (envio.ComplementoServicos[x].IdentificacaoRps.Numero.Equals(envio.ComplementoRps[i].IdentificacaoRps.Numero))
                        {
                            // checked turns an Int32 overflow into an OverflowException instead of
                            // wrapping around.
                            iTotalServicos = checked(iTotalServicos + 1);
                        }
                    }

                    // When no complement service matches, ListaItensServico stays null for this
                    // RPS.
                    if (iTotalServicos > 0)
                    {
                        destServico.ListaItensServico = new nfse_galrino.tcItemServico[iTotalServicos];

                        // The counter is reset and reused as the write index for the second pass,
                        // which visits the same matches in the same order.
                        iTotalServicos = 0;

                        for (int x = 0; x < envio.ComplementoServicos.Length; x++)
                        {
                            if (envio.ComplementoServicos[x].IdentificacaoRps.Numero.Equals(envio.ComplementoRps[i].IdentificacaoRps.Numero))
                            {
                                destServico.ListaItensServico[iTotalServicos] = new nfse_galrino.tcItemServico();
                                destServico.ListaItensServico[iTotalServicos].ItemListaServico = envio.ComplementoServicos[x].Servico.ItemListaServico;
                                destServico.ListaItensServico[iTotalServicos].CodigoCnae = envio.ComplementoServicos[x].Servico.CodigoCnae;

                                // The description is cut to its first 20 characters. For a
                                // 25-character Discriminacao, only characters 0 to 19 are sent;
                                // null or shorter text passes unchanged.
                                if (envio.ComplementoServicos[x].Servico.Discriminacao != null && envio.ComplementoServicos[x].Servico.Discriminacao.Length > 20)
                                {
                                    destServico.ListaItensServico[iTotalServicos].Descricao = envio.ComplementoServicos[x].Servico.Discriminacao.Substring(0, 20);
                                }
                                else
                                {
                                    destServico.ListaItensServico[iTotalServicos].Descricao = envio.ComplementoServicos[x].Servico.Discriminacao;
                                }
                                
                                // Tributavel is 1 only when the item's ExigibilidadeISS is 1;
                                // every other value maps to 2.
                                destServico.ListaItensServico[iTotalServicos].Tributavel = envio.ComplementoServicos[x].Servico.ExigibilidadeISS == 1 ? (sbyte)1 : (sbyte)2;
                                Decimal decQuant = envio.ComplementoServicos[x].Quantidade;
                                Decimal decValorUni = envio.ComplementoServicos[x].ValorUnitario;

                                // Example: quantity 3 at 3.33 gives 9.99. With ValorServicos at
                                // 10.00 and the setting at sim, the item becomes quantity 1 at
                                // unit value 10.00. When the product already matches
                                // ValorServicos, the original quantity and price are kept.
                                if (sValidaTotalServico.ToLower()=="sim" && decQuant * decValorUni != envio.ComplementoServicos[x].Servico.Valores.ValorServicos)
                                {
                                    decQuant = 1;
                                    decValorUni = envio.ComplementoServicos[x].Servico.Valores.ValorServicos;
                                }

                                destServico.ListaItensServico[iTotalServicos].Quantidade = decQuant;
                                destServico.ListaItensServico[iTotalServicos].ValorUnitario = decValorUni;
                                
                                // The item discount is DescontoIncondicionado minus
                                // DescontoCondicionado; for 5.00 and 2.00 the item discount is
                                // 3.00.
                                destServico.ListaItensServico[iTotalServicos].ValorDesconto = envio.ComplementoServicos[x].Servico.Valores.DescontoIncondicionado - envio.ComplementoServicos[x].Servico.Valores.DescontoCondicionado;
                                // A zero or negative discount stays on the item but is marked
                                // unspecified, so it is left out of the serialized item.
                                destServico.ListaItensServico[iTotalServicos].ValorDescontoSpecified = destServico.ListaItensServico[iTotalServicos].ValorDesconto > 0;

                                // Net value from the possibly adjusted quantity and price: 1 x
                                // 10.00 - 3.00 gives 7.00.
                                destServico.ListaItensServico[iTotalServicos].ValorLiquido = decQuant * decValorUni - destServico.ListaItensServico[iTotalServicos].ValorDesconto;

                                //Ajuste para efetuar o calculo utilizado pela prefeitura e validar com a mesma
                                if (destServico.ListaItensServico[iTotalServicos].ValorLiquido != envio.ComplementoServicos[x].Servico.Valores.ValorServicos)
                                {
                                    // When the net value differs from ValorServicos, the caller's
                                    // ValorServicos is overwritten with it. In the example above,
                                    // 7.00 replaces 10.00 in envio, and anything reading envio
                                    // afterwards sees the new value.
                                    envio.ComplementoServicos[x].Servico.Valores.ValorServicos = destServico.ListaItensServico[iTotalServicos].ValorLiquido;

                                    // A second setting, keyed by the lot CNPJ and compared
                                    // case-sensitively with "sim". Only when it matches is the net
                                    // value rounded to two places and the rounding remainder moved
                                    // into the discounts.
                                    String descNoValorServico = FunGenericas.BuscaComplementosConfigurador(orig.LoteRps.CpfCnpj.Item, "descNoValorServico");

                                    if (descNoValorServico.Equals("sim"))
                                    {

                                        Log.WriteLine("VALOR LIQUIDO DIFERENTE DO VALOR SERVIÇO!");
                                        Log.WriteLine("VALOR LIQUIDO CALCULADO PELA PREFEITURA: " + destServico.ListaItensServico[iTotalServicos].ValorLiquido.ToString("N2"));

                                        // ValorServicos now equals the unrounded net value, so
                                        // this difference is only the two-decimal rounding
                                        // remainder. Example: a net value of 10.006 formats as
                                        // 10.01, giving a difference of 0.004. N2 uses the current
                                        // culture, and decimal.Parse reads its group and decimal
                                        // marks back the same way.
                                        decimal decDifMaior = decimal.Parse(destServico.ListaItensServico[iTotalServicos].ValorLiquido.ToString("N2")) - envio.ComplementoServicos[x].Servico.Valores.ValorServicos;

                                        // Keeps the remainder positive whichever direction the
                                        // rounding went.
                                        if (decDifMaior < 0)
                                            decDifMaior = decDifMaior * -1;

                                        Log.WriteLine("DIFERENÇA ENCONTRADA: " + decDifMaior);

                                        // The net value becomes the two-decimal form of
                                        // ValorServicos, 10.01 in the example.
                                        destServico.ListaItensServico[iTotalServicos].ValorLiquido = decimal.Parse(envio.ComplementoServicos[x].Servico.Valores.ValorServicos.ToString("N2"));

                                        Log.WriteLine("VALOR LIQUIDO FORMATADO: " + destServico.ListaItensServico[iTotalServicos].ValorLiquido);

                                        // The item discount is replaced by the remainder, not
                                        // increased by it. The same remainder is added to the
                                        // RPS-level DescontoIncondicionado, which is marked
                                        // specified even if it was not before.
                                        destServico.ListaItensServico[iTotalServicos].ValorDescontoSpecified = true;
                                        destServico.ListaItensServico[iTotalServicos].ValorDesconto = decDifMaior;
                                        destVDS.DescontoIncondicionadoSpecified = true;
                                        destVDS.DescontoIncondicionado = destVDS.DescontoIncondicionado + decDifMaior;
                                    }
                                }

                                // Rounds the net value to two decimals under either decimal mark.
                                // The custom format has no group separator. Under a comma-decimal
                                // culture, 10.006 formats as 10,01 and parses as 10.01. Under a
                                // dot-decimal culture, it formats as 10.01; the Replace gives
                                // 10,01, and Parse reads the comma as a group mark and returns
                                // 1001.
                                Decimal valorLiquido = decimal.Parse((destServico.ListaItensServico[iTotalServicos].ValorLiquido).ToString("############0.00").Replace(".", ","));
                                // A parsed value more than 0.01 above the original can only come
                                // from that misread comma, so the text is parsed again with a dot.
                                // In the example, 1001 is greater than 10.016, and the second
                                // parse yields 10.01.
                                if (valorLiquido > destServico.ListaItensServico[iTotalServicos].ValorLiquido + 0.01m)
                                {
                                    valorLiquido = decimal.Parse((destServico.ListaItensServico[iTotalServicos].ValorLiquido).ToString("############0.00").Replace(",", "."));
                                }

                                // From here on, the item always carries its net value rounded to
                                // two decimals.
                                destServico.ListaItensServico[iTotalServicos].ValorLiquido = valorLiquido;

                                // Advances the write index. The count from the first pass keeps it
                                // inside the array.
                                iTotalServicos = checked(iTotalServicos + 1);
                            }
                        }
                    }
                }
                #endregion

                #endregion

                #endregion

                #region prestador
                destDPS.DadosPrestador = new nfse_galrino.tcDadosPrestador();
                destDPS.DadosPrestador.IdentificacaoPrestador = new nfse_galrino.tcIdentificacaoPrestador();
                destDPS.DadosPrestador.IdentificacaoPrestador.CpfCnpj = new nfse_galrino.tcCpfCnpj();
                // The provider document comes from the RPS, not from ComplementoLote, and is
                // tagged CNPJ like the requester.
                destDPS.DadosPrestador.IdentificacaoPrestador.CpfCnpj.Item = origDPS.Prestador.CpfCnpj.Item;
                destDPS.DadosPrestador.IdentificacaoPrestador.CpfCnpj.ItemElementName = nfse_galrino.ItemChoiceType.Cnpj;
                destDPS.DadosPrestador.IdentificacaoPrestador.InscricaoMunicipal = origDPS.Prestador.InscricaoMunicipal;

                // Name, contact and address are sent only when ComplementoLote and its
                // DadosPrestador exist. Otherwise the provider is identified by document and
                // inscription alone.
                if (envio.ComplementoLote != null && envio.ComplementoLote.DadosPrestador != null)
                {
                    destDPS.DadosPrestador.RazaoSocial = envio.ComplementoLote.DadosPrestador.RazaoSocial;
                    destDPS.DadosPrestador.NomeFantasia = envio.ComplementoLote.DadosPrestador.NomeFantasia;

                    if (envio.ComplementoLote.DadosPrestador.Contato != null)
                    {
                        destDPS.DadosPrestador.Contato = new nfse_galrino.tcContato();
                        destDPS.DadosPrestador.Contato.Email = envio.ComplementoLote.DadosPrestador.Contato.Email;
                        destDPS.DadosPrestador.Contato.Telefone = envio.ComplementoLote.DadosPrestador.Contato.Telefone;
                    }

                    if (envio.ComplementoLote.DadosPrestador.Endereco != null)
                    {
                        destDPS.DadosPrestador.Endereco = new nfse_galrino.tcEndereco();
                        destDPS.DadosPrestador.Endereco.Endereco = envio.ComplementoLote.DadosPrestador.Endereco.Endereco;
                        destDPS.DadosPrestador.Endereco.Numero = envio.ComplementoLote.DadosPrestador.Endereco.Numero;
                        destDPS.DadosPrestador.Endereco.Complemento = envio.ComplementoLote.DadosPrestador.Endereco.Complemento;
                        destDPS.DadosPrestador.Endereco.Bairro = envio.ComplementoLote.DadosPrestador.Endereco.Bairro;
                        destDPS.DadosPrestador.Endereco.CodigoMunicipio = envio.ComplementoLote.DadosPrestador.Endereco.CodigoMunicipio;
                        destDPS.DadosPrestador.Endereco.CodigoMunicipioSpecified = envio.ComplementoLote.DadosPrestador.Endereco.CodigoMunicipioSpecified;
                        // The city name comes from ComplementoLote.NomeMunicipioPrestador, not
                        // from the address object.
                        destDPS.DadosPrestador.Endereco.CidadeNome = envio.ComplementoLote.NomeMunicipioPrestador;
                        destDPS.DadosPrestador.Endereco.Uf = envio.ComplementoLote.DadosPrestador.Endereco.Uf;
                        destDPS.DadosPrestador.Endereco.Cep = envio.ComplementoLote.DadosPrestador.Endereco.Cep;
                    }
                }
                #endregion

                #region tomador

                // Becomes "S" when the customer address has UF EX in any letter case. That turns
                // off customer identification and reshapes the address below.
                string sEstrangeiro = "N";
                if (origDPS.Tomador != null)
                {
                    if (origDPS.Tomador.Endereco != null)
                    {
                        if (origDPS.Tomador.Endereco.Uf.ToUpper().Equals("EX"))
                        {
                            sEstrangeiro = "S";
                        }
                    }

                    // Logs the foreign-customer decision for every RPS that has a customer.
                    Log.WriteLine("Estrangeiro=> " + sEstrangeiro);
                    destDPS.Tomador = new nfse_galrino.tcDadosTomador();
                    //classes menores
                    nfse_galrino.tcDadosTomador destTomador = destDPS.Tomador;
                    nfsetipos.tcDadosTomador origTomador = origDPS.Tomador;

                    // Foreign customers get no IdentificacaoTomador at all. For other customers
                    // the document tag is mapped, and anything that is not a CNPJ is sent as a
                    // CPF.
                    if (sEstrangeiro.Equals("N"))
                    {
                        if (origTomador.IdentificacaoTomador != null)
                        {
                            destTomador.IdentificacaoTomador = new nfse_galrino.tcIdentificacaoTomador();

                            if (origTomador.IdentificacaoTomador.CpfCnpj != null)
                            {
                                destTomador.IdentificacaoTomador.CpfCnpj = new nfse_galrino.tcCpfCnpj();
                                destTomador.IdentificacaoTomador.CpfCnpj.ItemElementName = origTomador.IdentificacaoTomador.CpfCnpj.ItemElementName == nfsetipos.ItemChoiceType.Cnpj ? nfse_galrino.ItemChoiceType.Cnpj : nfse_galrino.ItemChoiceType.Cpf;
                                destTomador.IdentificacaoTomador.CpfCnpj.Item = origTomador.IdentificacaoTomador.CpfCnpj.Item;
                            }

                            destTomador.IdentificacaoTomador.InscricaoMunicipal = origTomador.IdentificacaoTomador.InscricaoMunicipal;
                        }
                    }

                    destTomador.RazaoSocial = origTomador.RazaoSocial;

                    if (origTomador.Endereco != null)
                    {
                        destTomador.Endereco = new nfse_galrino.tcEndereco();
                        destTomador.Endereco.Endereco = origTomador.Endereco.Endereco;
                        destTomador.Endereco.Numero = origTomador.Endereco.Numero;
                        destTomador.Endereco.Complemento = origTomador.Endereco.Complemento;
                        destTomador.Endereco.Bairro = origTomador.Endereco.Bairro;
                        destTomador.Endereco.CodigoMunicipioSpecified = origTomador.Endereco.CodigoMunicipioSpecified;
                        destTomador.Endereco.CodigoMunicipio = origTomador.Endereco.CodigoMunicipio;
                        destTomador.Endereco.Uf = origTomador.Endereco.Uf;
                        destTomador.Endereco.Cep = origTomador.Endereco.Cep;

                        // For a foreign customer, the municipality code is cleared and marked
                        // unspecified and the CEP is dropped. CodigoPais is sent as text only when
                        // the source marks it as specified.
                        if (sEstrangeiro.Equals("S"))
                        {
                            destTomador.Endereco.CodigoMunicipioSpecified = false;
                            destTomador.Endereco.CodigoMunicipio = 0;

                            destTomador.Endereco.Cep = null;

                            destTomador.Endereco.CodigoPais = origTomador.Endereco.CodigoPaisSpecified ? origTomador.Endereco.CodigoPais.ToString() : null;
                        }

                    }

                    if (origTomador.Contato != null)
                    {
                        destTomador.Contato = new nfse_galrino.tcContato();
                        destTomador.Contato.Telefone = origTomador.Contato.Telefone;
                        destTomador.Contato.Email = origTomador.Contato.Email;
                    }

                }

                #endregion

                #region intermediario

                // Intermediaries are never forwarded.
                destDPS.Intermediario = null;

                #endregion


            }
            #endregion

            // Returns the request. envio may have been changed by the item value adjustment above.
            return dest;
        }

        /// <summary>
        /// Builds the synchronous lot request. It follows ConverteEnviarLoteRpsEnvio with these
        /// differences: ISS value and rate are sent when IssRetido is 1, and item codes get "00"
        /// appended. Quantity, unit value and net value are not adjusted from configuration, and
        /// envio is never modified. Foreign customers are treated like domestic ones.
        /// </summary>
        public nfse_galrino.EnviarLoteRpsSincronoEnvio ConverteEnviarLoteRpsSincronoEnvio(EnviarLoteRpsEnvio orig, BeltaroEnviarLoteRpsEnvio envio)
        {
            nfse_galrino.EnviarLoteRpsSincronoEnvio dest = new nfse_galrino.EnviarLoteRpsSincronoEnvio();

            //Numero do lote
            dest.LoteRps = new nfse_galrino.tcLoteRps();
            dest.LoteRps.NumeroLote = orig.LoteRps.NumeroLote;

            //identificacao requerente
            dest.IdentificacaoRequerente = new nfse_galrino.tcIdentificacaoRequerente();
            dest.IdentificacaoRequerente.CpfCnpj = new nfse_galrino.tcCpfCnpj();
            dest.IdentificacaoRequerente.CpfCnpj.ItemElementName = nfse_galrino.ItemChoiceType.Cnpj;
            dest.IdentificacaoRequerente.CpfCnpj.Item = orig.LoteRps.CpfCnpj.Item;
            dest.IdentificacaoRequerente.InscricaoMunicipal = orig.LoteRps.InscricaoMunicipal;
            dest.IdentificacaoRequerente.Senha = envio.Credenciais.Senha;
            // Homologation only for the exact lowercase "h".
            dest.IdentificacaoRequerente.Homologa = envio.Ambiente.Equals("h");
            
            #region lote de rps

            dest.LoteRps.QuantidadeRps = orig.LoteRps.QuantidadeRps;
            // Sized by QuantidadeRps. orig.LoteRps.ListaRps and envio.ComplementoRps are both
            // indexed by position up to that count.
            dest.LoteRps.ListaRps = new nfse_galrino.tcDeclaracaoPrestacaoServico[dest.LoteRps.QuantidadeRps];

            for (int i = 0; i < dest.LoteRps.QuantidadeRps; i++)
            {
                dest.LoteRps.ListaRps[i] = new nfse_galrino.tcDeclaracaoPrestacaoServico();
                dest.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico = new nfse_galrino.tcInfDeclaracaoPrestacaoServico();

                //Abreviando classes
                nfse_galrino.tcInfDeclaracaoPrestacaoServico destDPS = dest.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico;
                nfsetipos.tcInfDeclaracaoPrestacaoServico origDPS = orig.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico;


                #region informacoes da declaracao do servico

                destDPS.Rps = new nfse_galrino.tcInfRps();
                nfse_galrino.tcInfRps destRps = destDPS.Rps;
                nfsetipos.tcInfRps origRps = origDPS.Rps;

                destDPS.Competencia = origDPS.Competencia;

                #region servico

                destDPS.Servico = new nfse_galrino.tcDadosServico();

                //classes menores
                nfse_galrino.tcDadosServico destServico = destDPS.Servico;
                nfsetipos.tcDadosServico origServico = origDPS.Servico;

                destRps.IdentificacaoRps = new nfse_galrino.tcIdentificacaoRps();
                destRps.IdentificacaoRps.Numero = origRps.IdentificacaoRps.Numero;
                destRps.IdentificacaoRps.Serie = origRps.IdentificacaoRps.Serie;
                destRps.IdentificacaoRps.Tipo = origRps.IdentificacaoRps.Tipo;

                destRps.DataEmissao = origRps.DataEmissao;
                destRps.Status = origRps.Status;
                destRps.RpsSubstituido = null;

                destDPS.RegimeEspecialTributacaoSpecified = origDPS.RegimeEspecialTributacaoSpecified;
                destDPS.RegimeEspecialTributacao = origDPS.RegimeEspecialTributacao;
                destDPS.IncentivoFiscal = origDPS.IncentivoFiscal;

                #region valores do servico

                destServico.Valores = new nfse_galrino.tcValoresDeclaracaoServico();

                //classes menores
                nfse_galrino.tcValoresDeclaracaoServico destVDS = destServico.Valores;
                nfsetipos.tcValoresDeclaracaoServico origVDS = origServico.Valores;

                destVDS.ValorServicos = origVDS.ValorServicos;

                destVDS.ValorDeducoes = origVDS.ValorDeducoes;
                destVDS.ValorDeducoesSpecified = origVDS.ValorDeducoesSpecified;

                destVDS.ValorPis = origVDS.ValorPis;
                destVDS.ValorPisSpecified = origVDS.ValorPisSpecified;

                destVDS.ValorCofins = origVDS.ValorCofins;
                destVDS.ValorCofinsSpecified = origVDS.ValorCofinsSpecified;

                destVDS.ValorInss = origVDS.ValorInss;
                destVDS.ValorInssSpecified = origVDS.ValorInssSpecified;

                destVDS.ValorIr = origVDS.ValorIr;
                destVDS.ValorIrSpecified = origVDS.ValorIrSpecified;

                destVDS.ValorCsll = origVDS.ValorCsll;
                destVDS.ValorCsllSpecified = origVDS.ValorCsllSpecified;

                destVDS.OutrasRetencoes = origVDS.OutrasRetencoes;
                destVDS.OutrasRetencoesSpecified = origVDS.OutrasRetencoesSpecified;

                // ISS value and rate are forwarded, with their specified flags, only for retained
                // ISS (IssRetido 1). For any other value both are omitted.
                if (origServico.IssRetido == 1)
                {
                    destVDS.ValorIss = origVDS.ValorIss;
                    destVDS.ValorIssSpecified = origVDS.ValorIssSpecified;

                    destVDS.Aliquota = origVDS.Aliquota;
                    destVDS.AliquotaSpecified = origVDS.AliquotaSpecified;
                }
                else
                {
                    destVDS.ValorIssSpecified = false;
                    destVDS.AliquotaSpecified = false;
                }

                destVDS.DescontoIncondicionado = origVDS.DescontoIncondicionado;
                destVDS.DescontoIncondicionadoSpecified = origVDS.DescontoIncondicionadoSpecified;

                destVDS.DescontoCondicionado = origVDS.DescontoCondicionado;
                destVDS.DescontoCondicionadoSpecified = origVDS.DescontoCondicionadoSpecified;

                #endregion

                destServico.IssRetido = origServico.IssRetido;
                destServico.ResponsavelRetencao = origServico.ResponsavelRetencao;
                destServico.ResponsavelRetencaoSpecified = origServico.ResponsavelRetencaoSpecified;
                destServico.Discriminacao = origServico.Discriminacao;
                destServico.CodigoMunicipio = origServico.CodigoMunicipio;
                destServico.ExigibilidadeISS = origServico.ExigibilidadeISS;
                destServico.MunicipioIncidencia = origServico.MunicipioIncidencia;
                // As in the asynchronous converter, the second assignment leaves
                // MunicipioIncidencia equal to CodigoMunicipio.
                destServico.MunicipioIncidencia = origServico.CodigoMunicipio;
                destServico.NumeroProcesso = origServico.NumeroProcesso;

                #region ITENS DO SERVICO

                Int32 iTotalServicos;

                if (envio.ComplementoServicos != null)
                {
                    iTotalServicos = 0;

                    // Counting pass: the number of complement services sharing this RPS's number
                    // sets the array size.
                    for (int x = 0; x < envio.ComplementoServicos.Length; x++)
                    {
                        if (envio.ComplementoServicos[x].IdentificacaoRps.Numero.Equals(envio.ComplementoRps[i].IdentificacaoRps.Numero))
                        {
                            iTotalServicos = checked(iTotalServicos + 1);
                        }
                    }

                    if (iTotalServicos > 0)
                    {
                        destServico.ListaItensServico = new nfse_galrino.tcItemServico[iTotalServicos];

                        // Counter reset so it can serve as the write index.
                        iTotalServicos = 0;

                        for (int x = 0; x < envio.ComplementoServicos.Length; x++)
                        {
                            if (envio.ComplementoServicos[x].IdentificacaoRps.Numero.Equals(envio.ComplementoRps[i].IdentificacaoRps.Numero))
                            {
                                destServico.ListaItensServico[iTotalServicos] = new nfse_galrino.tcItemServico();
                                // Appends "00" to the item code, so 0702 is sent as 070200; a null
                                // code becomes just "00".
                                destServico.ListaItensServico[iTotalServicos].ItemListaServico = envio.ComplementoServicos[x].Servico.ItemListaServico + "00";
                                destServico.ListaItensServico[iTotalServicos].CodigoCnae = envio.ComplementoServicos[x].Servico.CodigoCnae;

                                // Descriptions longer than 20 characters are cut to the first 20.
                                if (envio.ComplementoServicos[x].Servico.Discriminacao != null && envio.ComplementoServicos[x].Servico.Discriminacao.Length > 20)
                                {
                                    destServico.ListaItensServico[iTotalServicos].Descricao = envio.ComplementoServicos[x].Servico.Discriminacao.Substring(0, 20);
                                }
                                else
                                {
                                    destServico.ListaItensServico[iTotalServicos].Descricao = envio.ComplementoServicos[x].Servico.Discriminacao;
                                }

                                // Tributavel is 1 for ExigibilidadeISS 1 and 2 otherwise.
                                destServico.ListaItensServico[iTotalServicos].Tributavel = envio.ComplementoServicos[x].Servico.ExigibilidadeISS == 1 ? (sbyte)1 : (sbyte)2;


                                // Quantity and unit value pass through unchanged; no
                                // ValidaQuantidadeValorUnitario check runs on this path.
                                destServico.ListaItensServico[iTotalServicos].Quantidade = envio.ComplementoServicos[x].Quantidade;
                                destServico.ListaItensServico[iTotalServicos].ValorUnitario = envio.ComplementoServicos[x].ValorUnitario;

                                // Item discount is DescontoIncondicionado minus
                                // DescontoCondicionado, and it is specified only when positive.
                                destServico.ListaItensServico[iTotalServicos].ValorDesconto = envio.ComplementoServicos[x].Servico.Valores.DescontoIncondicionado - envio.ComplementoServicos[x].Servico.Valores.DescontoCondicionado;
                                destServico.ListaItensServico[iTotalServicos].ValorDescontoSpecified = destServico.ListaItensServico[iTotalServicos].ValorDesconto > 0;

                                // The net value is quantity times unit value minus the discount,
                                // with no comparison against ValorServicos.
                                destServico.ListaItensServico[iTotalServicos].ValorLiquido = envio.ComplementoServicos[x].Quantidade * envio.ComplementoServicos[x].ValorUnitario - destServico.ListaItensServico[iTotalServicos].ValorDesconto;

                                // Same two-decimal rounding as in the asynchronous converter. The
                                // retry below makes it correct under either decimal mark.
                                Decimal valorLiquido = decimal.Parse((destServico.ListaItensServico[iTotalServicos].ValorLiquido).ToString("############0.00").Replace(".", ","));
                                if (valorLiquido > destServico.ListaItensServico[iTotalServicos].ValorLiquido + 0.01m)
                                {
                                    valorLiquido = decimal.Parse((destServico.ListaItensServico[iTotalServicos].ValorLiquido).ToString("############0.00").Replace(",", "."));
                                }

                                destServico.ListaItensServico[iTotalServicos].ValorLiquido = valorLiquido;
                                iTotalServicos = checked(iTotalServicos + 1);
                            }
                        }
                    }
                }
                #endregion

                #endregion

                #endregion

                #region prestador
                
                destDPS.DadosPrestador = new nfse_galrino.tcDadosPrestador();
                destDPS.DadosPrestador.IdentificacaoPrestador = new nfse_galrino.tcIdentificacaoPrestador();
                destDPS.DadosPrestador.IdentificacaoPrestador.CpfCnpj = new nfse_galrino.tcCpfCnpj();
                // Provider document taken from the RPS and tagged CNPJ.
                destDPS.DadosPrestador.IdentificacaoPrestador.CpfCnpj.Item = origDPS.Prestador.CpfCnpj.Item;
                destDPS.DadosPrestador.IdentificacaoPrestador.CpfCnpj.ItemElementName = nfse_galrino.ItemChoiceType.Cnpj;
                destDPS.DadosPrestador.IdentificacaoPrestador.InscricaoMunicipal = origDPS.Prestador.InscricaoMunicipal;

                if (envio.ComplementoLote != null && envio.ComplementoLote.DadosPrestador != null)
                {
                    destDPS.DadosPrestador.RazaoSocial = envio.ComplementoLote.DadosPrestador.RazaoSocial;
                    destDPS.DadosPrestador.NomeFantasia = envio.ComplementoLote.DadosPrestador.NomeFantasia;

                    if (envio.ComplementoLote.DadosPrestador.Contato != null)
                    {
                        destDPS.DadosPrestador.Contato = new nfse_galrino.tcContato();
                        destDPS.DadosPrestador.Contato.Email = envio.ComplementoLote.DadosPrestador.Contato.Email;
                        destDPS.DadosPrestador.Contato.Telefone = envio.ComplementoLote.DadosPrestador.Contato.Telefone;
                    }

                    if (envio.ComplementoLote.DadosPrestador.Endereco != null)
                    {
                        destDPS.DadosPrestador.Endereco = new nfse_galrino.tcEndereco();
                        destDPS.DadosPrestador.Endereco.Endereco = envio.ComplementoLote.DadosPrestador.Endereco.Endereco;
                        destDPS.DadosPrestador.Endereco.Numero = envio.ComplementoLote.DadosPrestador.Endereco.Numero;
                        destDPS.DadosPrestador.Endereco.Complemento = envio.ComplementoLote.DadosPrestador.Endereco.Complemento;
                        destDPS.DadosPrestador.Endereco.Bairro = envio.ComplementoLote.DadosPrestador.Endereco.Bairro;
                        destDPS.DadosPrestador.Endereco.CodigoMunicipio = envio.ComplementoLote.DadosPrestador.Endereco.CodigoMunicipio;
                        destDPS.DadosPrestador.Endereco.CodigoMunicipioSpecified = envio.ComplementoLote.DadosPrestador.Endereco.CodigoMunicipioSpecified;
                        destDPS.DadosPrestador.Endereco.CidadeNome = envio.ComplementoLote.NomeMunicipioPrestador;
                        destDPS.DadosPrestador.Endereco.Uf = envio.ComplementoLote.DadosPrestador.Endereco.Uf;
                        destDPS.DadosPrestador.Endereco.Cep = envio.ComplementoLote.DadosPrestador.Endereco.Cep;
                    }
                }
                
                #endregion

                #region tomador

                // Customer data is copied as received, with no check for UF EX.
                if (origDPS.Tomador != null)
                {
                    destDPS.Tomador = new nfse_galrino.tcDadosTomador();
                    //classes menores
                    nfse_galrino.tcDadosTomador destTomador = destDPS.Tomador;
                    nfsetipos.tcDadosTomador origTomador = origDPS.Tomador;

                    if (origTomador.IdentificacaoTomador != null)
                    {
                        destTomador.IdentificacaoTomador = new nfse_galrino.tcIdentificacaoTomador();

                        if (origTomador.IdentificacaoTomador.CpfCnpj != null)
                        {
                            destTomador.IdentificacaoTomador.CpfCnpj = new nfse_galrino.tcCpfCnpj();
                            // Any document tag other than CNPJ is mapped to CPF.
                            destTomador.IdentificacaoTomador.CpfCnpj.ItemElementName = origTomador.IdentificacaoTomador.CpfCnpj.ItemElementName == nfsetipos.ItemChoiceType.Cnpj ? nfse_galrino.ItemChoiceType.Cnpj : nfse_galrino.ItemChoiceType.Cpf;
                            destTomador.IdentificacaoTomador.CpfCnpj.Item = origTomador.IdentificacaoTomador.CpfCnpj.Item;
                        }

                        destTomador.IdentificacaoTomador.InscricaoMunicipal = origTomador.IdentificacaoTomador.InscricaoMunicipal;
                    }

                    destTomador.RazaoSocial = origTomador.RazaoSocial;

                    if (origTomador.Endereco != null)
                    {
                        destTomador.Endereco = new nfse_galrino.tcEndereco();
                        destTomador.Endereco.Endereco = origTomador.Endereco.Endereco;
                        destTomador.Endereco.Numero = origTomador.Endereco.Numero;
                        destTomador.Endereco.Complemento = origTomador.Endereco.Complemento;
                        destTomador.Endereco.Bairro = origTomador.Endereco.Bairro;
                        destTomador.Endereco.CodigoMunicipioSpecified = origTomador.Endereco.CodigoMunicipioSpecified;
                        destTomador.Endereco.CodigoMunicipio = origTomador.Endereco.CodigoMunicipio;
                        destTomador.Endereco.Uf = origTomador.Endereco.Uf;
                        destTomador.Endereco.Cep = origTomador.Endereco.Cep;
                    }

                    if (origTomador.Contato != null)
                    {
                        destTomador.Contato = new nfse_galrino.tcContato();
                        destTomador.Contato.Telefone = origTomador.Contato.Telefone;
                        destTomador.Contato.Email = origTomador.Contato.Email;
                    }
                }

                #endregion

                #region intermediario

                // No intermediary is ever sent.
                destDPS.Intermediario = null;

                #endregion


            }
            #endregion

            return dest;
        }
        
        /// <summary>
        /// Converts a lot query reply. Message lists set Situacao through the message converters:
        /// 3, or 2 while processing is pending. A note list sets Situacao 4, converts only the
        /// first note, and stores its access key in a controle file named from the given CNPJ and
        /// the normalized note number. Any other Item type leaves dest empty.
        /// </summary>
        public nfsetipos.ConsultarLoteRpsResposta ConverteConsultarLoteRpsResposta(nfse_galrino.ConsultarLoteRpsResposta orig, string cnpj)
        {
            nfsetipos.ConsultarLoteRpsResposta dest = new nfsetipos.ConsultarLoteRpsResposta();

            // The runtime type of Item decides the reply shape; a null Item throws a
            // NullReferenceException here.
            if (orig.Item.GetType() == typeof(nfse_galrino.ListaMensagemRetorno))
            {
                dest.Item = new nfsetipos.ListaMensagemRetorno();
                dest.Situacao = ConverteListaMensagemRetorno((nfse_galrino.ListaMensagemRetorno)orig.Item, (nfsetipos.ListaMensagemRetorno)dest.Item);
            }

            if (orig.Item.GetType() == typeof(nfse_galrino.ListaMensagemRetornoLote))
            {
                // Lot-level messages are flattened into the same ListaMensagemRetorno type as
                // ordinary messages.
                dest.Item = new nfsetipos.ListaMensagemRetorno();
                dest.Situacao = ConverteListaMensagemRetornoLote((nfse_galrino.ListaMensagemRetornoLote)orig.Item, (nfsetipos.ListaMensagemRetorno)dest.Item);
            }

            if (orig.Item.GetType() == typeof(nfse_galrino.ConsultarLoteRpsRespostaListaNfse))
            {
                // Situacao 4 is set whenever the reply carries notes, in contrast to the 2 or 3
                // produced by the message converters.
                dest.Situacao = 4;
                dest.Item = new nfsetipos.ConsultarLoteRpsRespostaListaNfse();

                // The result always holds exactly one CompNfse, however many notes the service
                // returned.
                nfsetipos.tcCompNfse[] ListaCompNfse = new nfsetipos.tcCompNfse[1];
                ListaCompNfse[0] = new nfsetipos.tcCompNfse();

                nfse_galrino.ConsultarLoteRpsRespostaListaNfse origRLN = (nfse_galrino.ConsultarLoteRpsRespostaListaNfse)orig.Item;

                ListaCompNfse[0].Nfse = new tcNfse();
                // The version label is fixed to 2.00 on every converted note.
                ListaCompNfse[0].Nfse.versao = "2.00";
                ListaCompNfse[0].Nfse.InfNfse = new tcInfNfse();

                // Only CompNfse[0] is read; other notes in the reply are neither converted nor
                // saved.
                nfse_galrino.tcInfNfse nfseOrig = origRLN.CompNfse[0].Nfse.InfNfse;
                nfsetipos.tcInfNfse nfseDest = ListaCompNfse[0].Nfse.InfNfse;

                #region infos gerais
                ConverteNfse(nfseOrig, nfseDest);
                #endregion
                ((nfsetipos.ConsultarLoteRpsRespostaListaNfse)dest.Item).CompNfse = ListaCompNfse;

                // The note number is normalized before it is used to name the file.
                string strNumeroNfse = nfseOrig.Numero;

                // Numbers longer than 11 characters after trimming lose their first four
                // characters and their leading zeros: 123400000042 becomes 42. Shorter numbers are
                // used as they are.
                if (strNumeroNfse.Trim().Length > 11)
                {
                    strNumeroNfse = long.Parse(strNumeroNfse.Substring(4)).ToString();
                }
                // Cria arquivo que guarda a chave da NF para Cancelar.
                if (!System.IO.Directory.Exists("controle"))
                {
                    // The folder is relative to the working directory and is created on first use.
                    System.IO.Directory.CreateDirectory("controle");
                }
                // The file name is the CNPJ, a dot and the normalized number, for example the CNPJ
                // followed by .42. ConverteCancelarNfseEnvio builds the same name.
                string NomeArquivo = cnpj + "." + strNumeroNfse;

                // StreamWriter replaces any earlier file with the same name, so the most recently
                // saved key for a note wins.
                System.IO.StreamWriter arq = new System.IO.StreamWriter("controle\\" + NomeArquivo);
                // Writes one line holding the access key. The cancel converter reads only that
                // first line.
                arq.WriteLine(nfseOrig.ChaveAcesso);
                arq.Close();
            }

            return dest;
        }

        /// <summary>
        /// Same conversion as ConverteConsultarLoteRpsResposta, applied to the synchronous send
        /// reply, whose note list has its own service type. The result is also a
        /// ConsultarLoteRpsResposta, and the first note's access key is saved the same way.
        /// </summary>
        public nfsetipos.ConsultarLoteRpsResposta ConverteEnviarLoteRpsSincronoResposta(nfse_galrino.EnviarLoteRpsSincronoResposta orig, string cnpj)
        {
            nfsetipos.ConsultarLoteRpsResposta dest = new nfsetipos.ConsultarLoteRpsResposta();

            if (orig.Item.GetType() == typeof(nfse_galrino.ListaMensagemRetorno))
            {
                dest.Item = new nfsetipos.ListaMensagemRetorno();
                dest.Situacao = ConverteListaMensagemRetorno((nfse_galrino.ListaMensagemRetorno)orig.Item, (nfsetipos.ListaMensagemRetorno)dest.Item);
            }

            if (orig.Item.GetType() == typeof(nfse_galrino.ListaMensagemRetornoLote))
            {
                dest.Item = new nfsetipos.ListaMensagemRetorno();
                dest.Situacao = ConverteListaMensagemRetornoLote((nfse_galrino.ListaMensagemRetornoLote)orig.Item, (nfsetipos.ListaMensagemRetorno)dest.Item);
            }

            // Note list from the synchronous reply: Situacao 4 and one converted note.
            if (orig.Item.GetType() == typeof(nfse_galrino.EnviarLoteRpsSincronoRespostaListaNfse))
            {
                dest.Situacao = 4;
                dest.Item = new nfsetipos.ConsultarLoteRpsRespostaListaNfse();

                nfsetipos.tcCompNfse[] ListaCompNfse = new nfsetipos.tcCompNfse[1];
                ListaCompNfse[0] = new nfsetipos.tcCompNfse();

                nfse_galrino.EnviarLoteRpsSincronoRespostaListaNfse origRLN = (nfse_galrino.EnviarLoteRpsSincronoRespostaListaNfse)orig.Item;

                ListaCompNfse[0].Nfse = new tcNfse();
                ListaCompNfse[0].Nfse.versao = "2.00";
                ListaCompNfse[0].Nfse.InfNfse = new tcInfNfse();

                // Only the first note is converted and saved.
                nfse_galrino.tcInfNfse nfseOrig = origRLN.CompNfse[0].Nfse.InfNfse;
                nfsetipos.tcInfNfse nfseDest = ListaCompNfse[0].Nfse.InfNfse;

                #region infos gerais
                ConverteNfse(nfseOrig, nfseDest);
                #endregion
                ((nfsetipos.ConsultarLoteRpsRespostaListaNfse)dest.Item).CompNfse = ListaCompNfse;

                string strNumeroNfse = nfseOrig.Numero;

                // Same normalization as in the lot query: numbers over 11 characters drop four
                // characters and their leading zeros.
                if (strNumeroNfse.Trim().Length > 11)
                {
                    strNumeroNfse = long.Parse(strNumeroNfse.Substring(4)).ToString();
                }
                // Cria arquivo que guarda a chave da NF para Cancelar.
                if (!System.IO.Directory.Exists("controle"))
                {
                    System.IO.Directory.CreateDirectory("controle");
                }
                string NomeArquivo = cnpj + "." + strNumeroNfse;

                // Overwrites any existing controle file for this CNPJ and number.
                System.IO.StreamWriter arq = new System.IO.StreamWriter("controle\\" + NomeArquivo);
                arq.WriteLine(nfseOrig.ChaveAcesso);
                arq.Close();
            }

            return dest;
        }

        /// <summary>
        /// Copies one service note into the common model; every reply converter that carries a note
        /// uses it. Header data and values are always copied. When the note has no declaration, the
        /// method returns before the provider address, issuing body, RPS, service, customer and
        /// provider data are filled. Some fields get fixed values: RPS status 1 and
        /// OptanteSimplesNacional 2, with no substitution, intermediary or construction data.
        /// </summary>
        private void ConverteNfse(nfse_galrino.tcInfNfse nfseOrig, nfsetipos.tcInfNfse nfseDest)
        {
            #region infos gerais
            nfseDest.Numero = nfseOrig.Numero;
            nfseDest.CodigoVerificacao = nfseOrig.CodigoVerificacao;
            nfseDest.DataEmissao = nfseOrig.DataEmissao;
            // Substitution and free-text information are never carried over.
            nfseDest.NfseSubstituida = null;
            nfseDest.OutrasInformacoes = null;

            //Valores
            if (nfseOrig.ValoresNfse != null)
            {
                nfseDest.ValoresNfse = new tcValoresNfse();

                nfseDest.ValoresNfse.BaseCalculo = nfseOrig.ValoresNfse.BaseCalculo;
                nfseDest.ValoresNfse.BaseCalculoSpecified = nfseOrig.ValoresNfse.BaseCalculoSpecified;
                nfseDest.ValoresNfse.Aliquota = nfseOrig.ValoresNfse.Aliquota;
                nfseDest.ValoresNfse.AliquotaSpecified = nfseOrig.ValoresNfse.AliquotaSpecified;
                nfseDest.ValoresNfse.ValorIss = nfseOrig.ValoresNfse.ValorIss;
                nfseDest.ValoresNfse.ValorIssSpecified = nfseOrig.ValoresNfse.ValorIssSpecified;
                // ValorLiquidoNfse has no specified flag of its own and is always copied.
                nfseDest.ValoresNfse.ValorLiquidoNfse = nfseOrig.ValoresNfse.ValorLiquidoNfse;
            }

            nfseDest.ValorCredito = nfseOrig.ValorCredito;
            nfseDest.ValorCreditoSpecified = nfseOrig.ValorCreditoSpecified;
            #endregion

            #region informacoes da declaracao de servico
            // This early return leaves DeclaracaoPrestacaoServico, the provider address and
            // OrgaoGerador unset.
            if (nfseOrig.DeclaracaoPrestacaoServico == null)
                return;

            nfseDest.DeclaracaoPrestacaoServico = new nfsetipos.tcDeclaracaoPrestacaoServico();
            nfseDest.DeclaracaoPrestacaoServico.InfDeclaracaoPrestacaoServico = new nfsetipos.tcInfDeclaracaoPrestacaoServico();

            nfsetipos.tcInfDeclaracaoPrestacaoServico destDPS = nfseDest.DeclaracaoPrestacaoServico.InfDeclaracaoPrestacaoServico;
            nfse_galrino.tcInfDeclaracaoPrestacaoServico origDPS = nfseOrig.DeclaracaoPrestacaoServico.InfDeclaracaoPrestacaoServico;

            #region endereco do prestador
            // The provider address goes on the note itself, not inside the declaration. CodigoPais
            // is always marked unspecified.
            if (origDPS.DadosPrestador != null && origDPS.DadosPrestador.Endereco != null)
            {
                //classes menores
                nfseDest.EnderecoPrestadorServico = new tcEndereco();
                nfseDest.EnderecoPrestadorServico.Endereco = origDPS.DadosPrestador.Endereco.Endereco;
                nfseDest.EnderecoPrestadorServico.Numero = origDPS.DadosPrestador.Endereco.Numero;
                nfseDest.EnderecoPrestadorServico.Complemento = origDPS.DadosPrestador.Endereco.Complemento;
                nfseDest.EnderecoPrestadorServico.Bairro = origDPS.DadosPrestador.Endereco.Bairro;
                nfseDest.EnderecoPrestadorServico.CodigoMunicipioSpecified = origDPS.DadosPrestador.Endereco.CodigoMunicipioSpecified;
                nfseDest.EnderecoPrestadorServico.CodigoMunicipio = origDPS.DadosPrestador.Endereco.CodigoMunicipio;
                nfseDest.EnderecoPrestadorServico.Uf = origDPS.DadosPrestador.Endereco.Uf;
                nfseDest.EnderecoPrestadorServico.CodigoPaisSpecified = false;
                nfseDest.EnderecoPrestadorServico.Cep = origDPS.DadosPrestador.Endereco.Cep;
            }


            #region orgão gerador
            // OrgaoGerador is read from the note, but this code is only reached when a declaration
            // exists.
            if (nfseOrig.OrgaoGerador != null)
            {
                nfseDest.OrgaoGerador = new tcIdentificacaoOrgaoGerador();
                nfseDest.OrgaoGerador.CodigoMunicipio = nfseOrig.OrgaoGerador.CodigoMunicipio;
                nfseDest.OrgaoGerador.Uf = nfseOrig.OrgaoGerador.Uf;
            }
            #endregion

            #region rps
            destDPS.Rps = new nfsetipos.tcInfRps();
            destDPS.Rps.IdentificacaoRps = new nfsetipos.tcIdentificacaoRps();
            destDPS.Rps.IdentificacaoRps.Numero = origDPS.Rps.IdentificacaoRps.Numero;
            destDPS.Rps.IdentificacaoRps.Serie = origDPS.Rps.IdentificacaoRps.Serie;
            destDPS.Rps.IdentificacaoRps.Tipo = origDPS.Rps.IdentificacaoRps.Tipo;

            destDPS.Rps.DataEmissao = origDPS.Rps.DataEmissao;
            // Status is forced to 1 rather than copied from the service RPS.
            destDPS.Rps.Status = 1;
            destDPS.Rps.RpsSubstituido = null;
            #endregion


            destDPS.Competencia = origDPS.Competencia;

            #region servico
            // Service data, including values, is filled only when the source declaration has a
            // Servico.
            if (origDPS.Servico != null)
            {
                destDPS.Servico = new nfsetipos.tcDadosServico();

                nfse_galrino.tcDadosServico origDS = origDPS.Servico;
                nfsetipos.tcDadosServico destDS = destDPS.Servico;

                #region valores do servico
                if (origDS.Valores != null)
                {
                    destDS.Valores = new nfsetipos.tcValoresDeclaracaoServico();

                    //classes menores
                    nfse_galrino.tcValoresDeclaracaoServico origVDS = origDS.Valores;
                    nfsetipos.tcValoresDeclaracaoServico destVDS = destDS.Valores;
                    
                    destVDS.ValorServicos = origVDS.ValorServicos;

                    destVDS.ValorDeducoesSpecified = origVDS.ValorDeducoesSpecified;
                    destVDS.ValorDeducoes = origVDS.ValorDeducoes;

                    destVDS.ValorPisSpecified = origVDS.ValorPisSpecified;
                    destVDS.ValorPis = origVDS.ValorPis;

                    destVDS.ValorCofinsSpecified = origVDS.ValorCofinsSpecified;
                    destVDS.ValorCofins = origVDS.ValorCofins;

                    destVDS.ValorInssSpecified = origVDS.ValorInssSpecified;
                    destVDS.ValorInss = origVDS.ValorInss;

                    destVDS.ValorIrSpecified = origVDS.ValorIrSpecified;
                    destVDS.ValorIr = origVDS.ValorIr;

                    destVDS.ValorCsllSpecified = origVDS.ValorCsllSpecified;
                    destVDS.ValorCsll = origVDS.ValorCsll;

                    destVDS.OutrasRetencoesSpecified = origVDS.OutrasRetencoesSpecified;
                    destVDS.OutrasRetencoes = origVDS.OutrasRetencoes;

                    destVDS.ValorIssSpecified = origVDS.ValorIssSpecified;
                    destVDS.ValorIss = origVDS.ValorIss;

                    destVDS.AliquotaSpecified = origVDS.AliquotaSpecified;
                    destVDS.Aliquota = origVDS.Aliquota;

                    destVDS.DescontoIncondicionadoSpecified = origVDS.DescontoIncondicionadoSpecified;
                    destVDS.DescontoIncondicionado = origVDS.DescontoIncondicionado;

                    destVDS.DescontoCondicionadoSpecified = origVDS.DescontoCondicionadoSpecified;
                    destVDS.DescontoCondicionado = origVDS.DescontoCondicionado;
                }
                #endregion

                destDS.IssRetido = origDS.IssRetido;
                
                destDS.ResponsavelRetencaoSpecified = origDS.ResponsavelRetencaoSpecified;
                destDS.ResponsavelRetencao = origDS.ResponsavelRetencao;

                destDS.Discriminacao = origDS.Discriminacao;
                destDS.CodigoMunicipio = origDS.CodigoMunicipio;
                destDS.ExigibilidadeISS = origDS.ExigibilidadeISS;
                destDS.MunicipioIncidencia = origDS.MunicipioIncidencia;
                destDS.NumeroProcesso = origDS.NumeroProcesso;

                // Only the first service item's code is kept, as the common model's single
                // ItemListaServico; the other items are dropped.
                if (origDS.ListaItensServico != null)
                {
                    destDS.ItemListaServico = origDS.ListaItensServico[0].ItemListaServico;
                }
            }
            #endregion

            #region tomador
            if (origDPS.Tomador != null)
            {
                destDPS.Tomador = new tcDadosTomador();

                #region identificacao tomador
                if (origDPS.Tomador.IdentificacaoTomador != null)
                {
                    //classes menores
                    destDPS.Tomador.IdentificacaoTomador = new tcIdentificacaoTomador();
                    destDPS.Tomador.IdentificacaoTomador.CpfCnpj = new tcCpfCnpj();
                    // Any document tag other than CNPJ becomes CPF in the common model.
                    destDPS.Tomador.IdentificacaoTomador.CpfCnpj.ItemElementName = origDPS.Tomador.IdentificacaoTomador.CpfCnpj.ItemElementName == nfse_galrino.ItemChoiceType.Cnpj ? nfsetipos.ItemChoiceType.Cnpj : nfsetipos.ItemChoiceType.Cpf;
                    destDPS.Tomador.IdentificacaoTomador.CpfCnpj.Item = origDPS.Tomador.IdentificacaoTomador.CpfCnpj.Item;
                    destDPS.Tomador.IdentificacaoTomador.InscricaoMunicipal = origDPS.Tomador.IdentificacaoTomador.InscricaoMunicipal;
                }
                #endregion

                destDPS.Tomador.RazaoSocial = origDPS.Tomador.RazaoSocial;

                #region endereco
                if (origDPS.Tomador.Endereco != null)
                {
                    destDPS.Tomador.Endereco = new tcEndereco();
                    destDPS.Tomador.Endereco.Endereco = origDPS.Tomador.Endereco.Endereco;
                    destDPS.Tomador.Endereco.Numero = origDPS.Tomador.Endereco.Numero;
                    destDPS.Tomador.Endereco.Complemento = origDPS.Tomador.Endereco.Complemento;
                    destDPS.Tomador.Endereco.Bairro = origDPS.Tomador.Endereco.Bairro;
                    destDPS.Tomador.Endereco.CodigoMunicipioSpecified = origDPS.Tomador.Endereco.CodigoMunicipioSpecified;
                    destDPS.Tomador.Endereco.CodigoMunicipio = origDPS.Tomador.Endereco.CodigoMunicipio;
                    destDPS.Tomador.Endereco.Uf = origDPS.Tomador.Endereco.Uf;

                    // The CEP is copied as text only when present; otherwise it stays null.
                    if (origDPS.Tomador.Endereco.Cep != null)
                    {
                        destDPS.Tomador.Endereco.Cep = origDPS.Tomador.Endereco.Cep.ToString();
                    }
                }
                #endregion

                #region contato
                if (origDPS.Tomador.Contato != null)
                {
                    destDPS.Tomador.Contato = new tcContato();
                    destDPS.Tomador.Contato.Email = origDPS.Tomador.Contato.Email;
                    destDPS.Tomador.Contato.Telefone = origDPS.Tomador.Contato.Telefone;
                }
                #endregion
            }
            #endregion

            #region prestador
            // Only the provider identification is kept here. The provider address went to
            // EnderecoPrestadorServico above; name and contact are not copied.
            if (origDPS.DadosPrestador != null)
            {
                destDPS.Prestador = new nfsetipos.tcIdentificacaoPrestador();
                if (origDPS.DadosPrestador.IdentificacaoPrestador != null)
                {
                    destDPS.Prestador.CpfCnpj = new nfsetipos.tcCpfCnpj();
                    destDPS.Prestador.CpfCnpj.ItemElementName = origDPS.DadosPrestador.IdentificacaoPrestador.CpfCnpj.ItemElementName == nfse_galrino.ItemChoiceType.Cnpj ? nfsetipos.ItemChoiceType.Cnpj : nfsetipos.ItemChoiceType.Cpf;
                    destDPS.Prestador.CpfCnpj.Item = origDPS.DadosPrestador.IdentificacaoPrestador.CpfCnpj.Item;
                    destDPS.Prestador.InscricaoMunicipal = origDPS.DadosPrestador.IdentificacaoPrestador.InscricaoMunicipal;
                }
            }
            #endregion

            destDPS.Intermediario = null;
            destDPS.ConstrucaoCivil = null;
            // OptanteSimplesNacional is always 2 in converted notes.
            destDPS.OptanteSimplesNacional = 2;

            destDPS.RegimeEspecialTributacaoSpecified = origDPS.RegimeEspecialTributacaoSpecified;
            destDPS.RegimeEspecialTributacao = origDPS.RegimeEspecialTributacao;
            destDPS.IncentivoFiscal = origDPS.IncentivoFiscal;
            #endregion

            #endregion
        }

        /// <summary>
        /// Copies service messages into dest and returns a Situacao code: 3 by default, or 2 when
        /// any message text contains "aguardando" (lowercase, ordinal match). With an empty message
        /// array it returns 3 and leaves dest.MensagemRetorno unassigned. Some callers ignore the
        /// returned code and use only the filled list.
        /// </summary>
        private sbyte ConverteListaMensagemRetorno(nfse_galrino.ListaMensagemRetorno orig, nfsetipos.ListaMensagemRetorno dest)
        {
            sbyte iRetorno = 3;

            // An empty list returns early; a null list would throw on Length.
            if (orig.MensagemRetorno.Length == 0)
            {
                return iRetorno;
            }

            dest.MensagemRetorno = new nfsetipos.tcMensagemRetorno[orig.MensagemRetorno.Length];
            for (int i = 0; i < orig.MensagemRetorno.Length; i++)
            {
                dest.MensagemRetorno[i] = new nfsetipos.tcMensagemRetorno();
                dest.MensagemRetorno[i].Codigo = orig.MensagemRetorno[i].Codigo;
                dest.MensagemRetorno[i].Mensagem = orig.MensagemRetorno[i].Mensagem;
                dest.MensagemRetorno[i].Correcao = orig.MensagemRetorno[i].Correcao;

                //Em processamento. Tentar novamente mais tarde.
                if (orig.MensagemRetorno[i].Mensagem.Contains("aguardando"))
                {
                    // One matching message is enough; later messages cannot reset the code to 3.
                    iRetorno = 2;
                }
            }
            return iRetorno;
        }

        /// <summary>
        /// Lot-message variant of ConverteListaMensagemRetorno, returning the same 3 or 2. Lot
        /// messages carry no correction text, so a fixed text pointing to the integrator log is
        /// filled in.
        /// </summary>
        private sbyte ConverteListaMensagemRetornoLote(nfse_galrino.ListaMensagemRetornoLote orig, nfsetipos.ListaMensagemRetorno dest)
        {
            sbyte iRetorno = 3;

            if (orig.MensagemRetornoLote.Length == 0)
            {
                return iRetorno;
            }

            dest.MensagemRetorno = new nfsetipos.tcMensagemRetorno[orig.MensagemRetornoLote.Length];
            for (int i = 0; i < orig.MensagemRetornoLote.Length; i++)
            {
                dest.MensagemRetorno[i] = new nfsetipos.tcMensagemRetorno();
                dest.MensagemRetorno[i].Codigo = orig.MensagemRetornoLote[i].Codigo;
                dest.MensagemRetorno[i].Mensagem = orig.MensagemRetornoLote[i].Mensagem;
                // Every converted lot message gets this same correction text.
                dest.MensagemRetorno[i].Correcao = "Verficiar Log do integrador para identificar erro.";

                //Em processamento. Tentar novamente mais tarde.
                if (orig.MensagemRetornoLote[i].Mensagem.Contains("aguardando"))
                {
                    iRetorno = 2;
                }
            }
            return iRetorno;
        }

        /// <summary>
        /// Maps the asynchronous send reply item by item. Strings become Protocolo, DateTime values
        /// become DataRecebimento, and anything else is cast to ListaMensagemRetorno and converted.
        /// The last protocol seen is appended once more as InformacoesLote. Example: items
        /// [protocol, date] give an array of three entries, Protocolo, DataRecebimento and
        /// InformacoesLote. newCount keeps the two arrays in step.
        /// </summary>
        private nfsetipos.EnviarLoteRpsResposta ConverteEnviarLoteRpsResposta(nfse_galrino.EnviarLoteRpsResposta orig)
        {
            nfsetipos.EnviarLoteRpsResposta dest = new nfsetipos.EnviarLoteRpsResposta();

            // Cada protocolo recebido ocupa uma posicao extra, usada tambem como informacao do lote
            int arraySize = orig.Items.Length;
            // The pre-count reserves one extra slot per string item for the trailing
            // InformacoesLote.
            for (int i = 0; i < orig.Items.Length; i++)
            {
                // Items are told apart by runtime type name, so only String and DateTime are
                // recognized directly. Any other item must be a ListaMensagemRetorno, or the cast
                // below throws InvalidCastException.
                if (orig.Items[i].GetType().Name.Equals("String"))
                {
                    arraySize = arraySize + 1;
                }
            }
            dest.Items = new object[arraySize];
            dest.ItemsElementName = new nfsetipos.ItemsChoiceType3[arraySize];

            object protocolo = null;
            int newCount = 0;
            for (int i = 0; i < orig.Items.Length; i++)
            {
                if (orig.Items[i].GetType().Name.Equals("String"))
                {
                    // The protocol string is stored as is in the Protocolo slot.
                    dest.ItemsElementName[newCount] = nfsetipos.ItemsChoiceType3.Protocolo;
                    dest.Items[newCount] = orig.Items[i];
                    newCount = newCount + 1;

                    protocolo = orig.Items[i];

                }
                else if (orig.Items[i].GetType().Name.Equals("DateTime"))
                {
                    // The receipt timestamp is carried over unchanged.
                    dest.ItemsElementName[newCount] = nfsetipos.ItemsChoiceType3.DataRecebimento;
                    dest.Items[newCount] = orig.Items[i];
                    newCount = newCount + 1;
                }
                else
                {
                    dest.ItemsElementName[newCount] = nfsetipos.ItemsChoiceType3.ListaMensagemRetorno;
                    dest.Items[newCount] = new nfsetipos.ListaMensagemRetorno();
                    // This reply type has no field for the Situacao code that the message
                    // converter returns.
                    ConverteListaMensagemRetorno((nfse_galrino.ListaMensagemRetorno)orig.Items[i], (nfsetipos.ListaMensagemRetorno)dest.Items[newCount]);
                    newCount = newCount + 1;
                }
            }
            // With no protocol in the reply nothing is appended, and the array size equals the
            // item count exactly.
            if (protocolo != null)
            {
                // Repeats the last protocol as InformacoesLote, filling the slot reserved by the
                // pre-count.
                dest.ItemsElementName[newCount] = nfsetipos.ItemsChoiceType3.InformacoesLote;
                dest.Items[newCount] = protocolo;
                newCount = newCount + 1;
            }

            return dest;
        }

        /// <summary>
        /// Builds the lot query. The requester is tagged CNPJ and identified by the Prestador data.
        /// The protocol from the common request is sent as NumeroLote.
        /// </summary>
        public nfse_galrino.ConsultarLoteRpsEnvio ConverteConsultarLoteRpsEnvio(nfsetipos.ConsultarLoteRpsEnvio orig, nfsetipos.BeltaroConsultarLoteRpsEnvio envio, string url)
        {
            nfse_galrino.ConsultarLoteRpsEnvio dest = new nfse_galrino.ConsultarLoteRpsEnvio();

            //identificacao requerente
            dest.IdentificacaoRequerente = new nfse_galrino.tcIdentificacaoRequerente();
            dest.IdentificacaoRequerente.CpfCnpj = new nfse_galrino.tcCpfCnpj();
            // The requester document is always tagged as CNPJ.
            dest.IdentificacaoRequerente.CpfCnpj.ItemElementName = nfse_galrino.ItemChoiceType.Cnpj;
            dest.IdentificacaoRequerente.CpfCnpj.Item = orig.Prestador.CpfCnpj.Item;
            dest.IdentificacaoRequerente.InscricaoMunicipal = orig.Prestador.InscricaoMunicipal;
            dest.IdentificacaoRequerente.Senha = envio.Credenciais.Senha;
            dest.IdentificacaoRequerente.Homologa = envio.Ambiente.Equals("h");
            // The protocol returned by the asynchronous send fills NumeroLote here.
            dest.NumeroLote = orig.Protocolo;

            return dest;
        }

        /// <summary>
        /// Builds the cancellation request. The note number is normalized the same way as when the
        /// controle file was written, so the CNPJ-dot-number name finds the file holding the access
        /// key. The key, the normalized number and the cancellation code make up the request.
        /// </summary>
        public nfse_galrino.CancelarNfseEnvio ConverteCancelarNfseEnvio(nfsetipos.CancelarNfseEnvio orig, nfsetipos.BeltaroCancelarNfseEnvio envio, string url)
        {
            nfse_galrino.CancelarNfseEnvio dest = new nfse_galrino.CancelarNfseEnvio();

            //identificacao requerente
            dest.IdentificacaoRequerente = new nfse_galrino.tcIdentificacaoRequerente();
            dest.IdentificacaoRequerente.CpfCnpj = new nfse_galrino.tcCpfCnpj();
            // The requester's document tag follows the note identification: CNPJ stays CNPJ and
            // anything else is sent as CPF.
            dest.IdentificacaoRequerente.CpfCnpj.ItemElementName = orig.Pedido.InfPedidoCancelamento.IdentificacaoNfse.CpfCnpj.ItemElementName == nfsetipos.ItemChoiceType.Cnpj ? nfse_galrino.ItemChoiceType.Cnpj : nfse_galrino.ItemChoiceType.Cpf;
            dest.IdentificacaoRequerente.CpfCnpj.Item = orig.Pedido.InfPedidoCancelamento.IdentificacaoNfse.CpfCnpj.Item;
            dest.IdentificacaoRequerente.InscricaoMunicipal = orig.Pedido.InfPedidoCancelamento.IdentificacaoNfse.InscricaoMunicipal;
            dest.IdentificacaoRequerente.Senha = envio.Credenciais.Senha;
            dest.IdentificacaoRequerente.Homologa = envio.Ambiente.Equals("h");

            dest.Pedido = new nfse_galrino.tcPedidoCancelamento();
            dest.Pedido.InfPedidoCancelamento = new nfse_galrino.tcInfPedidoCancelamento();

            string strNumeroNfse = orig.Pedido.InfPedidoCancelamento.IdentificacaoNfse.Numero;

            // Example: 123400000042 becomes 42, matching the name used when the key was saved.
            if (strNumeroNfse.Trim().Length > 11)
            {
                strNumeroNfse = long.Parse(strNumeroNfse.Substring(4)).ToString();
            }

            // Le arquivo que guarda a chave da NF para Cancelar.
            string NomeArquivo = orig.Pedido.InfPedidoCancelamento.IdentificacaoNfse.CpfCnpj.Item + "." + strNumeroNfse;

            // The file must exist. StreamReader throws if the controle folder or the file is
            // missing, and the cancel stops before reaching the service.
            System.IO.StreamReader arq = new System.IO.StreamReader("controle\\" + NomeArquivo);

            // Only the first line is read; an empty file gives a null key.
            string ChaveAcesso = arq.ReadLine();
            arq.Close();
            
            // Sends the normalized number, not the caller's original text.
            dest.Pedido.InfPedidoCancelamento.Numero = strNumeroNfse;
            // The cancellation code passes through unchanged.
            dest.Pedido.InfPedidoCancelamento.CodigoCancelamento = orig.Pedido.InfPedidoCancelamento.CodigoCancelamento;
            dest.Pedido.InfPedidoCancelamento.ChaveAcesso = ChaveAcesso;
            return dest;
        }

        /// <summary>
        /// Converts a cancellation reply. Messages are copied into a ListaMensagemRetorno. A
        /// cancellation return becomes a single confirmation that takes the CNPJ and inscription
        /// from the caller's identNfse and the code, number and timestamp from the reply. A return
        /// without NfseCancelamento yields a response with no Item.
        /// </summary>
        public nfsetipos.CancelarNfseResposta ConverteCancelarNfseResposta(nfse_galrino.CancelarNfseResposta orig, nfsetipos.tcIdentificacaoNfse identNfse)
        {
            nfsetipos.CancelarNfseResposta dest = new nfsetipos.CancelarNfseResposta();

            // Messages are copied; the returned Situacao code is not used in this reply type.
            if (orig.Item.GetType() == typeof(nfse_galrino.ListaMensagemRetorno))
            {
                dest.Item = new nfsetipos.ListaMensagemRetorno();
                ConverteListaMensagemRetorno((nfse_galrino.ListaMensagemRetorno)orig.Item, (nfsetipos.ListaMensagemRetorno)dest.Item);
            }

            if (orig.Item.GetType() == typeof(nfse_galrino.tcRetCancelamento))
            {
                nfse_galrino.tcRetCancelamento origRetCancelamento = (nfse_galrino.tcRetCancelamento)orig.Item;
                // Without NfseCancelamento, dest is returned with Item still null.
                if (origRetCancelamento.NfseCancelamento == null)
                    return dest;
                nfsetipos.RetCancelamento destRetCancelamento = new nfsetipos.RetCancelamento();

                // Exactly one cancellation element is produced, with its version fixed to 2.00.
                destRetCancelamento.NfseCancelamento = new nfsetipos.tcCancelamentoNfse[1];
                destRetCancelamento.NfseCancelamento[0] = new nfsetipos.tcCancelamentoNfse();
                destRetCancelamento.NfseCancelamento[0].versao = "2.00";

                nfsetipos.tcConfirmacaoCancelamento destCC = new nfsetipos.tcConfirmacaoCancelamento();

                nfse_galrino.tcCancelamentoNfse origCancelamento = origRetCancelamento.NfseCancelamento;
                nfse_galrino.tcConfirmacaoCancelamento origCC = origCancelamento.ConfirmacaoCancelamento;

                destCC.Pedido = new nfsetipos.tcPedidoCancelamento();
                destCC.Pedido.InfPedidoCancelamento = new nfsetipos.tcInfPedidoCancelamento();
                destCC.Pedido.InfPedidoCancelamento.CodigoCancelamento = origCC.Pedido.InfPedidoCancelamento.CodigoCancelamento;
                // The code is marked specified unconditionally, so it is always serialized.
                destCC.Pedido.InfPedidoCancelamento.CodigoCancelamentoSpecified= true;
                destCC.Pedido.InfPedidoCancelamento.IdentificacaoNfse = new nfsetipos.tcIdentificacaoNfse();

                destCC.Pedido.InfPedidoCancelamento.IdentificacaoNfse.CpfCnpj = new nfsetipos.tcCpfCnpj();
                // Document tag and value come from the caller's request, not from the service
                // reply.
                destCC.Pedido.InfPedidoCancelamento.IdentificacaoNfse.CpfCnpj.ItemElementName = identNfse.CpfCnpj.ItemElementName;
                destCC.Pedido.InfPedidoCancelamento.IdentificacaoNfse.CpfCnpj.Item = identNfse.CpfCnpj.Item;
                destCC.Pedido.InfPedidoCancelamento.IdentificacaoNfse.InscricaoMunicipal = identNfse.InscricaoMunicipal;
                // The number comes from the reply, so it is the service's form of the number
                // rather than the caller's original text.
                destCC.Pedido.InfPedidoCancelamento.IdentificacaoNfse.Numero = origCC.Pedido.InfPedidoCancelamento.Numero;
                destCC.DataHora = origCC.DataHora;

                destRetCancelamento.NfseCancelamento[0].Confirmacao = destCC;

                dest.Item = destRetCancelamento;
            }


            return dest;
        }

        /// <summary>
        /// Builds a number-range query for a single note. The caller's initial number, normalized
        /// as elsewhere, is used as both start and end of the range. The page number is passed
        /// through.
        /// </summary>
        public nfse_galrino.ConsultarNfseFaixaEnvio ConverteConsultarNfseEnvio(nfsetipos.ConsultarNfseFaixaEnvio orig, nfsetipos.BeltaroConsultarNfseEnvio envio, string url)
        {
            nfse_galrino.ConsultarNfseFaixaEnvio dest = new nfse_galrino.ConsultarNfseFaixaEnvio();

            //identificacao requerente
            dest.IdentificacaoRequerente = new nfse_galrino.tcIdentificacaoRequerente();
            dest.IdentificacaoRequerente.CpfCnpj = new nfse_galrino.tcCpfCnpj();
            // Requester tag follows the Prestador document: CNPJ stays CNPJ, anything else becomes
            // CPF.
            dest.IdentificacaoRequerente.CpfCnpj.ItemElementName = orig.Prestador.CpfCnpj.ItemElementName == nfsetipos.ItemChoiceType.Cnpj ? nfse_galrino.ItemChoiceType.Cnpj : nfse_galrino.ItemChoiceType.Cpf;
            dest.IdentificacaoRequerente.CpfCnpj.Item = orig.Prestador.CpfCnpj.Item;
            dest.IdentificacaoRequerente.InscricaoMunicipal = orig.Prestador.InscricaoMunicipal;
            dest.IdentificacaoRequerente.Senha = envio.Credenciais.Senha;
            dest.IdentificacaoRequerente.Homologa = envio.Ambiente.Equals("h");

            dest.Faixa = new nfse_galrino.ConsultarNfseFaixaEnvioFaixa();
            string strNumeroNfse = orig.Faixa.NumeroNfseInicial;

            // Numero da nota fiscal retirando formatação
            if (strNumeroNfse.Trim().Length > 11)
            {
                // Example: 123400000042 becomes 42; numbers of 11 characters or fewer are sent as
                // given.
                strNumeroNfse = long.Parse(strNumeroNfse.Substring(4)).ToString();
            }

            dest.Faixa.NumeroNfseInicial = strNumeroNfse;
            dest.Faixa.NumeroNfseFinal = strNumeroNfse;
            // The page is copied so paging requests reach the service unchanged.
            dest.Pagina = orig.Pagina;


            return dest;
        }

        /// <summary>
        /// Converts a range query reply. Messages are copied, and a note list becomes one CompNfse
        /// built from the first note through ConverteNfse. No Situacao is set and no controle file
        /// is written.
        /// </summary>
        public nfsetipos.ConsultarNfseFaixaResposta ConverteConsultarNfseResposta(nfse_galrino.ConsultarNfseFaixaResposta orig)
        {
            nfsetipos.ConsultarNfseFaixaResposta dest = new nfsetipos.ConsultarNfseFaixaResposta();

            if (orig.Item.GetType() == typeof(nfse_galrino.ListaMensagemRetorno))
            {
                // Monta envio de erro
                dest.Item = new nfsetipos.ListaMensagemRetorno();
                ConverteListaMensagemRetorno((nfse_galrino.ListaMensagemRetorno)orig.Item, (nfsetipos.ListaMensagemRetorno)dest.Item);
            }

            // Caso seja NF
            if (orig.Item.GetType() == typeof(nfse_galrino.ConsultarNfseFaixaRespostaListaConsultaNfse))
            {
                // The result list always has exactly one entry when the reply carries notes.
                dest.Item = new nfsetipos.ConsultarNfseFaixaRespostaListaNfse();

                nfsetipos.tcCompNfse[] ListaCompNfse = new nfsetipos.tcCompNfse[1];
                ListaCompNfse[0] = new nfsetipos.tcCompNfse();

                nfse_galrino.ConsultarNfseFaixaRespostaListaConsultaNfse origRLN = (nfse_galrino.ConsultarNfseFaixaRespostaListaConsultaNfse)orig.Item;

                ListaCompNfse[0].Nfse = new tcNfse();
                ListaCompNfse[0].Nfse.versao = "2.00";
                ListaCompNfse[0].Nfse.InfNfse = new tcInfNfse();

                // Only the first returned note is converted.
                nfse_galrino.tcInfNfse nfseOrig = origRLN.CompNfse[0].Nfse.InfNfse;
                nfsetipos.tcInfNfse nfseDest = ListaCompNfse[0].Nfse.InfNfse;

                #region infos gerais
                ConverteNfse(nfseOrig, nfseDest);
                #endregion
                ((nfsetipos.ConsultarNfseFaixaRespostaListaNfse)dest.Item).CompNfse = ListaCompNfse;
            }

            return dest;
        }

        /// <summary>
        /// Builds the query for the note issued from one RPS, passing number, series and type
        /// unchanged. The requester is identified the same way as in the other query converters.
        /// </summary>
        public nfse_galrino.ConsultarNfseRpsEnvio ConverteConsultarNfseRpsEnvio(nfsetipos.ConsultarNfseRpsEnvio orig, nfsetipos.BeltaroConsultarNfseRpsEnvio envio, string url)
        {
            nfse_galrino.ConsultarNfseRpsEnvio dest = new nfse_galrino.ConsultarNfseRpsEnvio();

            //identificacao requerente
            dest.IdentificacaoRequerente = new nfse_galrino.tcIdentificacaoRequerente();
            dest.IdentificacaoRequerente.CpfCnpj = new nfse_galrino.tcCpfCnpj();
            dest.IdentificacaoRequerente.CpfCnpj.ItemElementName = orig.Prestador.CpfCnpj.ItemElementName == nfsetipos.ItemChoiceType.Cnpj ? nfse_galrino.ItemChoiceType.Cnpj : nfse_galrino.ItemChoiceType.Cpf;
            dest.IdentificacaoRequerente.CpfCnpj.Item = orig.Prestador.CpfCnpj.Item;
            dest.IdentificacaoRequerente.InscricaoMunicipal = orig.Prestador.InscricaoMunicipal;
            dest.IdentificacaoRequerente.Senha = envio.Credenciais.Senha;
            dest.IdentificacaoRequerente.Homologa = envio.Ambiente.Equals("h");

            // RPS identification is copied field by field from the common request.
            dest.IdentificacaoRps = new nfse_galrino.tcIdentificacaoRps();
            dest.IdentificacaoRps.Numero = orig.IdentificacaoRps.Numero;
            dest.IdentificacaoRps.Serie = orig.IdentificacaoRps.Serie;
            dest.IdentificacaoRps.Tipo = orig.IdentificacaoRps.Tipo;

            return dest;
        }

        /// <summary>
        /// Converts the RPS query reply. Messages are copied, and a single note is converted
        /// through ConverteNfse and placed directly in Item.
        /// </summary>
        public nfsetipos.ConsultarNfseRpsResposta ConverteConsultarNfseRpsResposta(nfse_galrino.ConsultarNfseRpsResposta orig)
        {
            nfsetipos.ConsultarNfseRpsResposta dest = new nfsetipos.ConsultarNfseRpsResposta();

            if (orig.Item.GetType() == typeof(nfse_galrino.ListaMensagemRetorno))
            {
                // Monta envio de erro
                dest.Item = new nfsetipos.ListaMensagemRetorno();
                ConverteListaMensagemRetorno((nfse_galrino.ListaMensagemRetorno)orig.Item, (nfsetipos.ListaMensagemRetorno)dest.Item);
            }

            // Caso seja NF
            if (orig.Item.GetType() == typeof(nfse_galrino.tcCompNfse))
            {
                // The note is wrapped in a new CompNfse with version 2.00 before the body is
                // filled.
                nfsetipos.tcCompNfse compNfse = new nfsetipos.tcCompNfse();
                compNfse.Nfse = new tcNfse();
                compNfse.Nfse.versao = "2.00";
                compNfse.Nfse.InfNfse = new tcInfNfse();

                nfse_galrino.tcInfNfse nfseOrig = ((nfse_galrino.tcCompNfse)orig.Item).Nfse.InfNfse;
                nfsetipos.tcInfNfse nfseDest = compNfse.Nfse.InfNfse;

                #region infos gerais
                ConverteNfse(nfseOrig, nfseDest);
                #endregion

                // Item holds the CompNfse directly, not inside a list.
                dest.Item = compNfse;
            }

            return dest;
        }
        #endregion
        #region Metodos Suporte
        /// <summary>
        /// Fills the three server certificate fields from the loaded prefeitura certificate. They
        /// are cleared first, so if the subject cannot be parsed, the fields stay empty rather than
        /// keeping the previous operation's values.
        /// </summary>
        private void SetaParametrosCertificadoServidor(X509Certificate2 certificadoPrefeitura, string nomeCertificado)
        {             
            CN_SERVIDOR = "";
            CERTIFICADO_SERVIDOR = "";
            SERIAL_SERVIDOR = "";

            //Seta o cn do certificado da prefeitura, extraido do certificado
            string[] strSubject = certificadoPrefeitura.Subject.Split(',');
            // Takes the first comma-separated part of the subject and drops its first three
            // characters, which expects the subject to start with CN=. Example: a subject of
            // CN=servidor, O=org gives servidor.
            CN_SERVIDOR = strSubject[0].Substring(3);

            //Seta o nomeo do arquivo de certificado da prefeitura             
            CERTIFICADO_SERVIDOR = nomeCertificado;

            //Serial Number do certificado
            SERIAL_SERVIDOR = certificadoPrefeitura.SerialNumber;
        }
        
        /// <summary>
        /// Finds the certificate file name for a CNPJ in integrador_nfse.xml, which is read from
        /// the working directory on every call. Returns an empty string when no contribuinte
        /// matches or the matching ones have no chave.
        /// </summary>
        private static string BuscaChaveConfigurador(string cnpj)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(@"integrador_nfse.xml");

            // Takes the node that follows the document's first node, so the file is expected to
            // begin with an XML declaration followed by the contribuinte list.
            XmlNode _listaContribuinte = xmlDoc.FirstChild.NextSibling; //Pega nodo listaContribuinte
            
            string nomeCertificado = "";

            foreach (XmlNode _contribuinte in _listaContribuinte)
            {
                XmlNode _nodo = _contribuinte.FirstChild;

                // The first child of each contribuinte is compared as text with the CNPJ, so the
                // formatting must match exactly.
                if (_nodo.InnerText.Equals(cnpj))
                {
                    //pega pr. cnpj achado
                    _nodo = _nodo.NextSibling;

                    // Walks the remaining siblings. If several chave elements exist, the last one
                    // wins, and a later matching contribuinte overrides an earlier one.
                    while ((_nodo != null))
                    {
                        if (_nodo.LocalName.Equals("chave"))
                        {
                            //pega segundo tag = chave, pois o node pode ter mais de um 
                            //chave dentro dele por isso usa o while.
                            nomeCertificado = _nodo.InnerText;
                        }
                        _nodo = _nodo.NextSibling;
                    }
                }

            }

            // Empty string when nothing matched; callers treat that as a missing certificate.
            return nomeCertificado;
        }

        /// <summary>
        /// Checks the certificate file name. Returns an empty string when the file exists and an
        /// E999 document otherwise. File.Exists returns false for null or empty names, so in those
        /// cases the not-found message replaces the not-informed one and shows an empty path.
        /// </summary>
        public static string ValidaCertificado(string sNomeCertificado)
        {
            //Valida se o certificado informado no parametro existe
            string sCodRetorno = "";

            if (sNomeCertificado == null || sNomeCertificado.Trim().Equals(""))
            {
                sCodRetorno = @"<EnviarLoteRpsResposta><ListaMensagemRetorno><MensagemRetorno><Codigo>E999</Codigo><Mensagem>Certificado da prefeitura não informado.</Mensagem><Correcao>Favor informe o nome do certificado fornecido pela prefeitura.</Correcao></MensagemRetorno></ListaMensagemRetorno></EnviarLoteRpsResposta>";
            }

            // This check runs even after the empty-name case above, and its message takes
            // precedence.
            if (!File.Exists(sNomeCertificado))
            {
                sCodRetorno = @"<EnviarLoteRpsResposta><ListaMensagemRetorno><MensagemRetorno><Codigo>E999</Codigo><Mensagem>Certificado não encontrado " + sNomeCertificado + " </Mensagem><Correcao>Favor informe o caminho de um certificado válido.</Correcao></MensagemRetorno></ListaMensagemRetorno></EnviarLoteRpsResposta>";
            }

            return sCodRetorno;
        }

        /// <summary>
        /// Loads the certificate file with an empty password into the machine key store, persisting
        /// the keys, and returns the first certificate in the file. Whether the file exists is only
        /// logged; Import throws when the file is missing or cannot be read.
        /// </summary>
        public static X509Certificate2 CarregaCertificadoPrefeitura(string sNomeCertificado)
        {
            Log.WriteLine("Carrega certificado: " + sNomeCertificado);

            if (File.Exists(sNomeCertificado))
                Log.WriteLine("Certificado encontrado: " + sNomeCertificado);
            else
                Log.WriteLine("Certificado nao encontrado: " + sNomeCertificado);
            
            X509Certificate2Collection colecao = new X509Certificate2Collection();

            // MachineKeySet stores any private key for the machine rather than for the user, and
            // PersistKeySet keeps it after the object is released.
            X509KeyStorageFlags flags = X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.PersistKeySet;

            // Import reads the file as a certificate or PKCS#12 container with an empty password.
            colecao.Import(sNomeCertificado, "", flags);

            // The first certificate in the file is taken; for a file holding a chain, that is
            // whichever one comes first.
            X509Certificate2 certificado = colecao[0];


            if (certificado == null)
            {
                throw new Exception("Certificado nao encontrado");
            }


            Log.WriteLine("Certificado carregado");

            return certificado;
        }

        #endregion
    }
}
