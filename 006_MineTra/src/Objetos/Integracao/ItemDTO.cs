/*
 * Product fields shared by document items and complementary items: order, origin, code,
 * description, GTIN, NCM, CEST, CFOP, unit, and PIS and COFINS data.
 */
namespace MineTra.Objetos.Integracao
{
    public class ItemDTO
    {
        public int ordem { get; set; }

        public int origem { get; set; }

        public string codigo { get; set; }

        public string descricao { get; set; }

        public string gtin { get; set; }

        public string ncm { get; set; }

        public string cest { get; set; }

        public int cfop { get; set; }

        public string unidade { get; set; }

        public PisCofinsDTO pis { get; set; }

        public PisCofinsDTO cofins { get; set; }

        public ItemDTO()
        {

        }
    }
}
