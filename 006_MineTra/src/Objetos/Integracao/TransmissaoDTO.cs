/*
 * Outcome of one document's transmission: its identification, return code, emission form,
 * authorization and cancellation keys and protocols, and a complementary message.
 */
namespace MineTra.Objetos.Integracao
{
    public class TransmissaoDTO
    {
        public DadosIdentificacaoDTO dadosIdentificacao { get; set; }

        public string codigoRetorno { get; set; }

        public int? formaEmissao { get; set; }

        public string chaveAutorizacao { get; set; }

        public string chaveCancelamento { get; set; }

        public string protocoloAutorizacao { get; set; }

        public string protocoloCancelamento { get; set; }

        public string mensagemComplementar { get; set; }

        public TransmissaoDTO()
        {
            this.dadosIdentificacao = new DadosIdentificacaoDTO();
        }

        /// <summary>
        /// Stores the given reference as is, so a null argument leaves dadosIdentificacao null,
        /// unlike the parameterless constructor.
        /// </summary>
        public TransmissaoDTO(DadosIdentificacaoDTO dadosIdentificacao)
        {
            this.dadosIdentificacao = dadosIdentificacao;
        }
    }
}
