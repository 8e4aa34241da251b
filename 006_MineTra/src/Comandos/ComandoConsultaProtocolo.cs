/*
 * Protocol query command: sets operation code 3, its label and the CONSULTA_PROTOCOLO.JSON suffix.
 * Path building, storage and the 180-iteration default all come from ComandoIntegracao.
 */
namespace MineTra.Comandos
{
    public class ComandoConsultaProtocolo : ComandoIntegracao
    {
        public ComandoConsultaProtocolo(string numeroSerial, string conteudo, int numeroSessao, string diretorioIntegracaoCertificado)
            : base(numeroSerial, conteudo, numeroSessao, diretorioIntegracaoCertificado)
        {
        }

        public override int codigoOperacao
        {
            get
            {
                return 3;
            }
        }

        public override string descricaoOperacao
        {
            get
            {
                return "Consulta protocolo";
            }
        }

        public override string nomeOperacao
        {
            get
            {
                // The session id and a hyphen come first, so for session 12 the reply path ends in
                // SAIDA\12-CONSULTA_PROTOCOLO.JSON.
                return "CONSULTA_PROTOCOLO.JSON";
            }
        }
    }
}
