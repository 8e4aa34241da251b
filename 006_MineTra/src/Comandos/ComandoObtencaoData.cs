/*
 * Command for obtaining the certificate's expiry date: operation code 5, file name
 * OBTENCAO_DATA.JSON and a lower processing limit than the other commands.
 */
namespace MineTra.Comandos
{
    public class ComandoObtencaoData : ComandoIntegracao
    {
        /// <summary>
        /// Takes no content: the base receives null, so conteudo stays null for this command.
        /// </summary>
        public ComandoObtencaoData(string numeroSerial, int numeroSessao, string diretorioIntegracaoCertificado)
            : base(numeroSerial, null, numeroSessao, diretorioIntegracaoCertificado)
        {
        }

        public override int codigoOperacao
        {
            get
            {
                return 5;
            }
        }

        public override string descricaoOperacao
        {
            get
            {
                return "Obtenção do vencimento certificado";
            }
        }

        public override string nomeOperacao
        {
            get
            {
                return "OBTENCAO_DATA.JSON";
            }
        }

        public override int GetNumeroMaximoInteracaoesProcessamento()
        {
            // Returns 60 instead of the inherited 180.
            return 60;
        }
    }
}
