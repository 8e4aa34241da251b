/*
 * Document item built on ItemDTO. It adds quantity, unit prices and adjustments, freight,
 * insurance, ICMS and approximate taxes.
 */
namespace MineTra.Objetos.Integracao
{
    public class DocumentoItemDTO : ItemDTO
    {
        public string cbenef { get; set; }

        public decimal quantidade { get; set; }

        public decimal valorUnitario { get; set; }

        public decimal valorDescontoUnitario { get; set; }

        public decimal valorAcrescimoUnitario { get; set; }

        /// <summary>
        /// Nullable, unlike the other amounts, so a missing freight stays distinct from zero.
        /// </summary>
        public decimal? valorFrete { get; set; }

        public decimal? valorSeguro { get; set; }

        public IcmsDTO icms { get; set; }

        public decimal valorAproximadoTributos { get; set; }

        public DocumentoItemDTO()
        {
        }
    }
}
