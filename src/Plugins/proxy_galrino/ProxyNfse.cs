/*
 * Builds the SOAP client for the NFS-e service and pins the server's certificate. The constructor
 * points an NfsePortService at the URL and attaches the caller's client certificate when one is
 * given. It also installs ValidaCertificadoServidor on every HTTP request that the client makes.
 * That callback accepts only a server certificate whose CN, serial number and thumbprint equal the
 * configured ones, and when validaRaizCert is "sim" it also requires a chain without errors.
 * getServiceNfse hands out that one configured client.
 */
using System;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

using proxy_galrino4;

namespace plugins.proxy_galrino
{
    public class ProxyNfse
    {
        #region Parametros Certificado do Servidor

        /// <summary>
        /// Only the exact, case-sensitive value "sim" turns on the chain check; "Sim" or any other
        /// value skips it.
        /// </summary>
        private readonly string validaRaizCert;
        private readonly string cnServidor;
        private readonly string serialServidor;
        private readonly X509Certificate2 certificadoPrefeitura;
        private readonly NfsePortServiceCertificado service;

        #endregion

        public ProxyNfse(string validaRaizCert, string cnServidor, string certificadoServidor, string serialServidor, X509Certificate2 certificado, string url)
        {
            this.validaRaizCert = validaRaizCert;
            this.cnServidor = cnServidor;
            this.serialServidor = serialServidor;
            // The certificate file's thumbprint is the pin that the server's certificate must
            // match.
            this.certificadoPrefeitura = new X509Certificate2(certificadoServidor);

            // The callback is bound to this instance, so it reads the CN, serial and pinned
            // certificate stored above.
            service = new NfsePortServiceCertificado(ValidaCertificadoServidor);
            service.Url = url;

            // With a null certificado the request carries no client certificate.
            if (certificado != null)
            {
                service.ClientCertificates.Add(certificado);
            }
        }

        /// <summary>
        /// Returns the same instance on every call, so URL and certificates are shared by all
        /// callers.
        /// </summary>
        public NfsePortService getServiceNfse()
        {
            return service;
        }

        //Aceita somente o certificado da prefeitura configurado (o do arquivo chave, com seu CN e numero de serie),
        //e exige a cadeia valida quando usaRaizCert = sim
        private bool ValidaCertificadoServidor(object sender, X509Certificate certificado, X509Chain cadeia, SslPolicyErrors erros)
        {
            // Wraps the certificate in X509Certificate2 to read its CN, serial number and
            // thumbprint.
            X509Certificate2 certificadoServidor = new X509Certificate2(certificado);

            // All three must match: the CN exactly, the serial ignoring case (hex "0a1b" equals
            // "0A1B"), and the thumbprint exactly against the pinned certificate's.
            if (!certificadoServidor.GetNameInfo(X509NameType.SimpleName, false).Equals(cnServidor)
                || !certificadoServidor.SerialNumber.Equals(serialServidor, StringComparison.OrdinalIgnoreCase)
                || !certificadoServidor.Thumbprint.Equals(certificadoPrefeitura.Thumbprint))
                return false;

            // Only the chain-error flag is tested here, so a host-name mismatch alone does not
            // reject a certificate that passed the pin.
            if (validaRaizCert.Equals("sim"))
                return (erros & SslPolicyErrors.RemoteCertificateChainErrors) == 0;

            // When the chain check is off, any chain error is accepted once the pin matched.
            return true;
        }

        //Cliente SOAP que aplica a validacao do certificado do servidor em cada requisicao
        private class NfsePortServiceCertificado : NfsePortService
        {
            private readonly RemoteCertificateValidationCallback validacao;

            public NfsePortServiceCertificado(RemoteCertificateValidationCallback validacao)
            {
                this.validacao = validacao;
            }

            /// <summary>
            /// Setting the callback on each request keeps the check to this client's requests
            /// instead of the process-wide ServicePointManager callback.
            /// </summary>
            protected override WebRequest GetWebRequest(Uri uri)
            {
                HttpWebRequest requisicao = (HttpWebRequest)base.GetWebRequest(uri);
                requisicao.ServerCertificateValidationCallback = validacao;
                return requisicao;
            }
        }
    }
}
