/*
 * Carries the seller and operator names for a sale, nothing more.
 */
namespace DradaRen.Objetos
{
    public class Operacionais
    {
        public string nomeVendedor { get; set; }

        public string nomeOperador { get; set; }
    }
}
