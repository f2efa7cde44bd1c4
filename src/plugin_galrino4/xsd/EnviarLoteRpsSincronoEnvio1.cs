namespace nfse_galrino
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.ServiceModel;

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(IsWrapped=false)]
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class EnviarLoteRpsSincronoEnvio1
    {
        [MessageBodyMember(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd", Order=0)]
        public EnviarLoteRpsSincronoEnvio EnviarLoteRpsSincronoEnvio;

        public EnviarLoteRpsSincronoEnvio1()
        {
        }

        public EnviarLoteRpsSincronoEnvio1(EnviarLoteRpsSincronoEnvio EnviarLoteRpsSincronoEnvio)
        {
            this.EnviarLoteRpsSincronoEnvio = EnviarLoteRpsSincronoEnvio;
        }
    }
}
