/*
 * Inutilização command: a ComandoIntegracao subclass that only sets operation code 4, a label and
 * the INUTILIZACAO.JSON name used for both request and reply paths.
 */
namespace MineTra.Comandos
{
    public class ComandoInutilizacao : ComandoIntegracao
    {
        public ComandoInutilizacao(string numeroSerial, string conteudo, int numeroSessao, string diretorioIntegracaoCertificado)
            : base(numeroSerial, conteudo, numeroSessao, diretorioIntegracaoCertificado)
        {
        }

        public override int codigoOperacao
        {
            get
            {
                return 4;
            }
        }

        public override string descricaoOperacao
        {
            get
            {
                return "Comando inutilização";
            }
        }

        public override string nomeOperacao
        {
            get
            {
                // Session 5 yields ENTRADA\5-INUTILIZACAO.JSON and SAIDA\5-INUTILIZACAO.JSON.
                return "INUTILIZACAO.JSON";
            }
        }
    }
}
