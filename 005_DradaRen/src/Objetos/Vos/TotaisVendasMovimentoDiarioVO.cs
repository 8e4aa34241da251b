/*
 * Accumulates gross and net sale values. Calling Adicionar(10, 8) twice leaves 20 and 16.
 */
namespace DradaRen.Objetos.Vos
{
    public class TotaisVendasMovimentoDiarioVO
    {
        public decimal valorBruto { get; set; }
        public decimal valorLiquido { get; set; }

        public void Adicionar(decimal valorBruto, decimal valorLiquido)
        {
            this.valorBruto += valorBruto;
            this.valorLiquido += valorLiquido;
        }
    }
}
