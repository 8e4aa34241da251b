/*
 * City record filled from table EN0670 or from company parameters.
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
