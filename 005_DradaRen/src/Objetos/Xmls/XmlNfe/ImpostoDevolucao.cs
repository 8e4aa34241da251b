/*
 * Devolution group. pDevol is always written, even as 0; IPI is written only while it is not null.
 */
namespace DradaRen.Objetos.Xmls.XmlNfe
{
    public class ImpostoDevolucao
    {
        public decimal pDevol { get; set; }

        public GrupoIpiDevolucao IPI { get; set; }
    }

    public class GrupoIpiDevolucao
    {
        public decimal vIPIDevol { get; set; }
    }
}
