namespace nfse_galrino
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.ServiceModel;

    [DebuggerStepThrough]
    [MessageContract(IsWrapped=false)]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class ConsultarNfseRpsResposta1
    {
        [MessageBodyMember(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd", Order=0)]
        public ConsultarNfseRpsResposta ConsultarNfseRpsResposta;

        public ConsultarNfseRpsResposta1()
        {
        }

        public ConsultarNfseRpsResposta1(ConsultarNfseRpsResposta ConsultarNfseRpsResposta)
        {
            this.ConsultarNfseRpsResposta = ConsultarNfseRpsResposta;
        }
    }
}
