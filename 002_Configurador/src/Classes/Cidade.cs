/*
 * Plain data holder for a city: IBGE code, name and state abbreviation.
 */
namespace Configurador.Classes
{
    public class Cidade
    {
        public int codigoIbge { get; set; }
        public string nome { get; set; }
        public string uf { get; set; }
    }

}
