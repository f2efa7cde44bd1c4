namespace nfse_galrino
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.ServiceModel;

    [MessageContract(IsWrapped=false)]
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class CancelarNfseEnvio1
    {
        [MessageBodyMember(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd", Order=0)]
        public CancelarNfseEnvio CancelarNfseEnvio;

        public CancelarNfseEnvio1()
        {
        }

        public CancelarNfseEnvio1(CancelarNfseEnvio CancelarNfseEnvio)
        {
            this.CancelarNfseEnvio = CancelarNfseEnvio;
        }
    }
}
