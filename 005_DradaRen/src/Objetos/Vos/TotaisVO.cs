/*
 * Groups the totals of a daily movement: payment entries, gross and net sales, withdrawal and
 * deposit amounts, and non-fiscal totalisers.
 */
using DradaRen.Entidades;
using System.Collections.Generic;

namespace DradaRen.Objetos.Vos
{
    public class TotaisVO
    {
        public List<VendaFinanceiro> totaisFormasPagamento { get; set; }

        public TotaisVendasMovimentoDiarioVO totaisVendasMovimento { get; set; }

        public TotalSangriaSuprimentoVO totalSangriaSuprimento { get; set; }

        public List<TotalizadorNaoFiscal> totaisNaoFiscais { get; set; }

        /// <summary>
        /// Creates every member here, so callers can add to the lists or accumulate into the
        /// objects without checking for null.
        /// </summary>
        public TotaisVO()
        {
            totaisFormasPagamento = new List<VendaFinanceiro>();
            totaisVendasMovimento = new TotaisVendasMovimentoDiarioVO();
            totalSangriaSuprimento = new TotalSangriaSuprimentoVO();
            totaisNaoFiscais = new List<TotalizadorNaoFiscal>();
        }
    }
}
