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
    public class ConsultarLoteRpsResposta1
    {
        [MessageBodyMember(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd", Order=0)]
        public ConsultarLoteRpsResposta ConsultarLoteRpsResposta;

        public ConsultarLoteRpsResposta1()
        {
        }

        public ConsultarLoteRpsResposta1(ConsultarLoteRpsResposta ConsultarLoteRpsResposta)
        {
            this.ConsultarLoteRpsResposta = ConsultarLoteRpsResposta;
        }
    }
}
