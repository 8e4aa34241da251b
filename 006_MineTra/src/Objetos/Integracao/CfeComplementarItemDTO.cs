/*
 * Complementary CF-e item: the shared ItemDTO fields plus origin ICMS and corrected ICMS data.
 */
namespace MineTra.Objetos.Integracao
{
    public class CfeComplementarItemDTO : ItemDTO
    {
        public IcmsDTO icmsOrigem { get; set; }
        public IcmsDTO icmsCorrecao { get; set; }

        public CfeComplementarItemDTO()
        {
        }
    }
}
