/*
 * One payment entry of a DocumentoDTO: a method code, the amount and five card-related text
 * fields.
 */
namespace MineTra.Objetos.Integracao
{
    public class FormaPagamentoDTO
    {
        /// <summary>
        /// Tabela de formas de pagamento = 10-Prazo 99-Crétio(Venda na Conta)
        /// </summary>
        public string codigo { get; set; }

        public decimal valor { get; set; }

        public string cartaoIntegracao { get; set; }

        public string cartaoCnpj { get; set; }

        public string cartaoBandeira { get; set; }

        public string cartaoAutorizacao { get; set; }

        /// <summary>
        /// Like the other card fields, this is left null for payments that are not made by card.
        /// </summary>
        public string cartaoCodigoCredenciadora { get; set; }
        
        public FormaPagamentoDTO()
        {
        }
    }
}
