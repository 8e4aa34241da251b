/*
 * Holds withdrawal and deposit totals, both starting at 0.
 */
namespace DradaRen.Objetos.Vos
{
    public class TotalSangriaSuprimentoVO
    {
        public decimal totalSangria { get; set; }

        public decimal totalSuprimento { get; set; }

        public TotalSangriaSuprimentoVO()
        {

        }
    }
}
