/*
 * Service status command: sets operation code 7 and the STATUS_SERVICO.JSON file name on top of
 * ComandoIntegracao. Content is passed through to the base unchanged.
 */
namespace MineTra.Comandos
{
    public class ComandoStatusServico : ComandoIntegracao
    {
        public ComandoStatusServico(string numeroSerial, string conteudo, int numeroSessao, string diretorioIntegracaoCertificado)
            : base(numeroSerial, conteudo, numeroSessao, diretorioIntegracaoCertificado)
        {
        }

        public override int codigoOperacao
        {
            get
            {
                return 7;
            }
        }

        public override string descricaoOperacao
        {
            get
            {
                return "Status serviço";
            }
        }

        public override string nomeOperacao
        {
            get
            {
                // For session 2, the reply path ends in SAIDA\2-STATUS_SERVICO.JSON.
                return "STATUS_SERVICO.JSON";
            }
        }
    }
}
