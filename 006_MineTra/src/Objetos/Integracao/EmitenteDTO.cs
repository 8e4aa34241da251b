/*
 * Issuer data: the CNPJ and the point-of-sale number.
 */
namespace MineTra.Objetos.Integracao
{
    public class EmitenteDTO
    {
        public string cnpj { get; set; }

        public int numeroPdv { get; set; }

        public EmitenteDTO()
        {
        }
    }
}
