/*
 * PIS or COFINS data: ImpostoDTO plus a quantity and a per-unit rate value.
 */
namespace MineTra.Objetos.Integracao
{
    public class PisCofinsDTO : ImpostoDTO
    {
        public decimal quantidade { get; set; }

        public decimal aliquotaValor { get; set; }

        public PisCofinsDTO()
        {
        }
    }
}
