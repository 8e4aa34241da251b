/*
 * Holds one decimal total for change and one for each payment kind. The parameterless constructor
 * leaves every total at 0, and nothing here sums them.
 */
namespace DradaRen.Objetos.Vos
{
    public class TotaisFormasPagamentoVO
    {
        public decimal totalTroco { get; set; }

        public decimal totalDinheiro { get; set; }

        public decimal totalCheque { get; set; }

        public decimal totalCartaoCredito { get; set; }

        public decimal totalCartaoDebito { get; set; }

        public decimal totalCreditoLoja { get; set; }

        public decimal totalAlimentacao { get; set; }

        public decimal totalRefeicao { get; set; }

        public decimal totalPresente { get; set; }

        public decimal totalCombustivel { get; set; }

        public decimal totalOutros { get; set; }

        public TotaisFormasPagamentoVO()
        {

        }
    }
}
