/*
 * Holds a count and an amount for each sale status: authorised, cancelled, contingency, disabled,
 * rejected and without status. The constructor creates all six so that callers can call Atualizar
 * on them directly.
 */
namespace DradaRen.Objetos.Vos
{
    public class TotaisVendaVO
    {
        public TotaisStatusVendaVO autorizado { get; set; }
        public TotaisStatusVendaVO cancelado { get; set; }
        public TotaisStatusVendaVO contingencia { get; set; }
        public TotaisStatusVendaVO inutilizado { get; set; }
        public TotaisStatusVendaVO rejeitado { get; set; }
        public TotaisStatusVendaVO semStatus { get; set; }

        public TotaisVendaVO()
        {
            autorizado = new TotaisStatusVendaVO();
            cancelado = new TotaisStatusVendaVO();
            contingencia = new TotaisStatusVendaVO();
            inutilizado = new TotaisStatusVendaVO();
            rejeitado = new TotaisStatusVendaVO();
            semStatus = new TotaisStatusVendaVO();
        }
    }

    public class TotaisStatusVendaVO
    {
        public long quantidade { get; set; }
        public decimal valor { get; set; }

        /// <summary>
        /// This overwrites the values instead of adding to them, so calling it twice keeps only the
        /// second pair.
        /// </summary>
        public void Atualizar(long quantidade, decimal valor)
        {
            this.quantidade = quantidade;
            this.valor = valor;
        }
    }
}
