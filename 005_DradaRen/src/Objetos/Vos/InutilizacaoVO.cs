/*
 * Describes a range of document numbers together with its justification, model, series and origin.
 */
using MineTra.Objetos.Integracao;

namespace DradaRen.Objetos.Vos
{
    public class InutilizacaoVO
    {
        public long inicial { get; set; }

        public long final { get; set; }

        public string justificativa { get; set; }

        public int modelo { get; set; }

        public int serie { get; set; }

        public bool origemIntegracao { get; set; }

        public DadosIdentificacaoDTO dadosIdentificacaoDTO { get; set; }

        public InutilizacaoVO()
        {

        }

        /// <summary>
        /// This is the only constructor that sets origemIntegracao to true. It copies modelo and
        /// serie from the identification DTO, and the range and justification from the second DTO.
        /// </summary>
        public InutilizacaoVO(DadosIdentificacaoDTO dadosIdentificacaoDTO, DadosInutilizacaoDTO dadosInutilizacaoVO)
        {
            this.dadosIdentificacaoDTO = dadosIdentificacaoDTO;

            modelo = dadosIdentificacaoDTO.modelo;
            serie = dadosIdentificacaoDTO.serie;

            inicial = dadosInutilizacaoVO.numeroInicial;
            final = dadosInutilizacaoVO.numeroFinal;
            justificativa = dadosInutilizacaoVO.justificativa;

            origemIntegracao = true;
        }

        public InutilizacaoVO(long numeroInicial, string justificativa)
        {
            // A single number gives a one-number range; for example, 15 sets both inicial and
            // final to 15. modelo and serie stay 0.
            Atualizar(numeroInicial, numeroInicial, justificativa);
        }

        public InutilizacaoVO(long numeroInicial, string justificativa, int modelo)
        {
            Atualizar(numeroInicial, numeroInicial, justificativa);

            this.modelo = modelo;
        }

        public InutilizacaoVO(long numeroInicial, long numeroFinal, string justificativa)
        {
            Atualizar(numeroInicial, numeroFinal, justificativa);
        }

        private void Atualizar(long numeroInicial, long numeroFinal, string justificativa)
        {
            inicial = numeroInicial;
            final = numeroFinal;
            this.justificativa = justificativa;
        }
    }
}
