/*
 * Document totals: ICMS base and amounts, desonerated ICMS, poverty-fund values, ST base and
 * amounts, items, freight, insurance, discount, import tax, IPI, PIS, COFINS, other expenses,
 * document value and approximate taxes.
 */
namespace MineTra.Objetos.Integracao
{
    public class TotaisDTO
    {
        public decimal baseCalculoIcms { get; set; }

        public decimal valorIcms { get; set; }

        public decimal valorIcmsDesonerado { get; set; }

        public decimal valorFundoCombatePobreza { get; set; }

        public decimal baseCalculoIcmsSt { get; set; }

        public decimal valorIcmsSt { get; set; }

        public decimal valorFundoCombatePobrezaSt { get; set; }

        public decimal valorFundoCombatePobrezaStRetido { get; set; }

        public decimal valorItens { get; set; }

        public decimal valorFrete { get; set; }

        public decimal valorSeguro { get; set; }

        public decimal valorDesconto { get; set; }

        public decimal valorImpostoImportacao { get; set; }

        public decimal valorIpi { get; set; }

        public decimal valorIpiDevolvido { get; set; }

        public decimal valorPis { get; set; }

        public decimal valorCofins { get; set; }

        public decimal valorOutrasDespesas { get; set; }

        public decimal valorDocumento { get; set; }

        public decimal valorAproximadoTributos { get; set; }

        /// <summary>
        /// Nothing is computed here. Every decimal starts at zero and holds whatever the caller
        /// assigns, so the totals are never checked against the items.
        /// </summary>
        public TotaisDTO()
        {
        }
    }
}
