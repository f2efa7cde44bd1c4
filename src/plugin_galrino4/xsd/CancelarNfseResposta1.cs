namespace nfse_galrino
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.ServiceModel;

    [MessageContract(IsWrapped=false)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [DebuggerStepThrough]
    public class CancelarNfseResposta1
    {
        [MessageBodyMember(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd", Order=0)]
        public CancelarNfseResposta CancelarNfseResposta;

        public CancelarNfseResposta1()
        {
        }

        public CancelarNfseResposta1(CancelarNfseResposta CancelarNfseResposta)
        {
            this.CancelarNfseResposta = CancelarNfseResposta;
        }
    }
}
