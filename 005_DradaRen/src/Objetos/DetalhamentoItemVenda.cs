/*
 * Holds the tax detail of one sale item: order, discount and surcharge. For each of ICMS, PIS and
 * COFINS it keeps the CST, base, rate and value.
 */
namespace DradaRen.Objetos
{
    public class DetalhamentoItemVenda
    {
        public int ordem { get; set; }
        public decimal valorDesconto { get; set; }
        public decimal valorAcrescimo { get; set; }
        public string icmsCST { get; set; }
        /// <summary>
        /// An int, so a fractional reduction percentage cannot be stored here.
        /// </summary>
        public int percentualReducaoBc { get; set; }
        public decimal baseCalculoICMS { get; set; }
        public decimal aliquotaICMS { get; set; }
        public decimal valorICMS { get; set; }
        public string pisCST { get; set; }
        public decimal baseCalculoPis { get; set; }
        public decimal aliquotaPIS { get; set; }
        public decimal valorPIS { get; set; }
        public string cofinsCST { get; set; }
        public decimal baseCalculoCofins { get; set; }
        public decimal aliquotaCofins { get; set; }
        public decimal valorCofins { get; set; }
    }
}
