/*
 * Authorization command: a ComandoIntegracao whose operation code is 2 and whose request and reply
 * files end in AUTORIZACAO.JSON. It adds no behavior of its own.
 */
namespace MineTra.Comandos
{
    public class ComandoAutorizacao : ComandoIntegracao
    {
        public ComandoAutorizacao(string numeroSerial, string conteudo, int numeroSessao, string diretorioIntegracaoCertificado)
            : base(numeroSerial, conteudo, numeroSessao, diretorioIntegracaoCertificado)
        {
        }

        public override int codigoOperacao
        {
            get
            {
                // Code 2 is what ToString prints ahead of the serial number.
                return 2;
            }
        }

        public override string descricaoOperacao
        {
            get
            {
                return "Autorização";
            }
        }

        public override string nomeOperacao
        {
            get
            {
                return "AUTORIZACAO.JSON";
            }
        }
    }
}
