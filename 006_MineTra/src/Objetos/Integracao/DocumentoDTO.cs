/*
 * Aggregates one fiscal document to be processed: identification, recipient, item and payment
 * lists, additional information and totals. It also has sections meant only for cancellation,
 * inutilização or printing.
 */
using System.Collections.Generic;


namespace MineTra.Objetos.Integracao
{
    public class DocumentoDTO
    {
        public DadosIdentificacaoDTO dadosIdentificacao { get; set; }

        public PessoaDTO destinatario { get; set; }

        public List<DocumentoItemDTO> itens { get; set; }

        public List<FormaPagamentoDTO> formasPagamento { get; set; }

        public InformacoesAdicionaisDTO informacoesAdicionais { get; set; }

        public TotaisDTO totais { get; set; }
        /// <summary>
        /// Somente para cancelamento
        /// </summary>
        public DadosCancelamentoDTO dadosCancelamento { get; set; }
        /// <summary>
        /// Somente para inutilização
        /// </summary>
        public DadosInutilizacaoDTO dadosInutilizacao { get; set; }
        /// <summary>
        /// Somente para impressão
        /// </summary>
        public DadosImpressaoDTO dadosImpressao { get; set; }
        /// <summary>
        /// Every member starts null, lists included, so each section must be assigned before it is
        /// filled.
        /// </summary>
        public DocumentoDTO()
        {
        }
    }
}
