// Does the integrator's part: reads an envelope, hands it to the plug-in and prints the answer.
//   mono example.exe Versao | RetornaURLs
//   mono example.exe OPERACAO ENVELOPE.xml URL [CERTIFICADO]
// Run it in the folder that holds integrador_nfse.xml and the city hall's certificate.
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Serialization;

using nfsecomum;
using nfsetipos;

namespace example
{
    /// <summary>
    /// Entry point of the example: it acts as the integrator, building an IPluginSolucao, feeding
    /// it one operation chosen on the command line, and printing what the plug-in returns through
    /// its ref parameter.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Returns 1 when no arguments are given or the operation name is unknown, and 0 once the
        /// plug-in call returns; exceptions from reading files or from the plug-in are not caught
        /// here and end the process.
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("Uso: example.exe Versao | RetornaURLs | OPERACAO ENVELOPE.xml URL [CERTIFICADO]");
                return 1;
            }

            // Every operation below goes through the IPluginSolucao interface, so this is the only
            // line that picks the plug-in.
            IPluginSolucao plugin = new plugins.plugin_galrino4();
            string resposta = "";
            string url = args.Length > 2 ? args[2] : null;
            // Loaded before the switch, so an unreadable certificate file makes the constructor
            // throw whichever operation was asked.
            X509Certificate2 certificado = args.Length > 3 ? new X509Certificate2(args[3]) : null;

            switch (args[0])
            {
                case "Versao":
                    plugin.Versao(ref resposta);
                    break;
                case "RetornaURLs":
                    string homologacao = "";
                    plugin.RetornaURLs(ref resposta, ref homologacao);
                    // Joins the plug-in's two results into the single text that is printed.
                    resposta = "producao: " + resposta + Environment.NewLine + "homologacao: " + homologacao;
                    break;
                case "EnviarLoteRps":
                    plugin.BeltaroEnviarLoteRps(Le<BeltaroEnviarLoteRpsEnvio>(args[1]), url, certificado, ref resposta);
                    break;
                case "EnviarLoteRpsSincrono":
                    // Calls the synchronous send with tentativas = 1 and intervalo = 0.
                    plugin.BeltaroEnviarLoteRpsSincrono(Le<BeltaroEnviarLoteRpsEnvio>(args[1]), url, certificado, 1, 0, ref resposta);
                    break;
                case "ConsultarLoteRps":
                    plugin.BeltaroConsultarLoteRps(Le<BeltaroConsultarLoteRpsEnvio>(args[1]), url, certificado, ref resposta);
                    break;
                case "CancelarNfse":
                    plugin.BeltaroCancelarNfse(Le<BeltaroCancelarNfseEnvio>(args[1]), url, certificado, ref resposta);
                    break;
                case "ConsultarNfse":
                    plugin.BeltaroConsultarNfse(Le<BeltaroConsultarNfseEnvio>(args[1]), url, certificado, ref resposta);
                    break;
                case "ConsultarNfseRps":
                    plugin.BeltaroConsultarNfseRps(Le<BeltaroConsultarNfseRpsEnvio>(args[1]), url, certificado, ref resposta);
                    break;
                default:
                    Console.Error.WriteLine("Operação desconhecida: " + args[0]);
                    return 1;
            }

            Console.WriteLine(resposta);
            return 0;
        }

        /// <summary>
        /// Deserializes the whole file as T; the root element must match T's XML root, which by
        /// default is the class name (for example BeltaroEnviarLoteRpsEnvio), or Deserialize throws
        /// InvalidOperationException.
        /// </summary>
        private static T Le<T>(string arquivo)
        {
            // The using block closes the file after deserializing, whether or not Deserialize
            // throws.
            using (Stream stream = File.OpenRead(arquivo))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }
    }
}
