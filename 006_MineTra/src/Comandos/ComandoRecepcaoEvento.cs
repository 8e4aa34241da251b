/*
 * Event reception command: operation code 6, its label and the RECEPCAO_EVENTO.JSON name. Storage
 * of serial, content and session id, and the building of paths, are inherited from
 * ComandoIntegracao.
 */
namespace MineTra.Comandos
{
    public class ComandoRecepcaoEvento : ComandoIntegracao
    {
        public ComandoRecepcaoEvento(string numeroSerial, string conteudo, int numeroSessao, string diretorioIntegracaoCertificado)
            : base(numeroSerial, conteudo, numeroSessao, diretorioIntegracaoCertificado)
        {
        }

        public override int codigoOperacao
        {
            get
            {
                // ToString renders this as 6, then a hyphen and the serial number.
                return 6;
            }
        }

        public override string descricaoOperacao
        {
            get
            {
                return "Recepção de enventos";
            }
        }

        public override string nomeOperacao
        {
            get
            {
                return "RECEPCAO_EVENTO.JSON";
            }
        }
    }
}
