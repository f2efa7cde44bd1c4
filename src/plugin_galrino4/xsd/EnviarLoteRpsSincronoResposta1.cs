namespace nfse_galrino
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.ServiceModel;

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(IsWrapped=false)]
    public class EnviarLoteRpsSincronoResposta1
    {
        [MessageBodyMember(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd", Order=0)]
        public EnviarLoteRpsSincronoResposta EnviarLoteRpsSincronoResposta;

        public EnviarLoteRpsSincronoResposta1()
        {
        }

        public EnviarLoteRpsSincronoResposta1(EnviarLoteRpsSincronoResposta EnviarLoteRpsSincronoResposta)
        {
            this.EnviarLoteRpsSincronoResposta = EnviarLoteRpsSincronoResposta;
        }
    }
}
