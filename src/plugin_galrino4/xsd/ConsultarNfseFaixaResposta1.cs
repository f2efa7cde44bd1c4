namespace nfse_galrino
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.ServiceModel;
    using proxy_galrino4;

    [MessageContract(IsWrapped=false)]
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class ConsultarNfseFaixaResposta1
    {
        [MessageBodyMember(Namespace="http://shad.galrino.com.br/schemas/iss/nfse_v1_2.xsd", Order=0)]
        public ConsultarNfseFaixaResposta ConsultarNfseFaixaResposta;

        public ConsultarNfseFaixaResposta1()
        {
        }

        public ConsultarNfseFaixaResposta1(ConsultarNfseFaixaResposta ConsultarNfseFaixaResposta)
        {
            this.ConsultarNfseFaixaResposta = ConsultarNfseFaixaResposta;
        }
    }
}
