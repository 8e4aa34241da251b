/*
 * Bundles what a printout needs: printer, PDV number, sale or daily movement, details, totals and
 * payment methods. Each constructor that takes arguments sets the printer and details through
 * Atualizar. The sale and movement constructors then add their own object.
 */
using DradaRen.Entidades;
using System.Collections.Generic;

namespace DradaRen.Objetos.Vos
{
    public class ImpressaoVO
    {
        public int numeroPdv { get; set; }

        public Impressora dadosImpressora { get; set; }

        public Venda venda { get; set; }

        public DetalhamentoVO detalhamento { get; set; }

        public MovimentoDiario movimentoDiario { get; set; }

        public TotaisVO totais { get; set; }

        public List<FormaPagamento> formasPagamento { get; set; }

        public bool imprimeDuasVias { get; set; }

        public ImpressaoVO()
        {
            movimentoDiario = new MovimentoDiario();
            formasPagamento = new List<FormaPagamento>();
            totais = new TotaisVO();
        }

        /// <summary>
        /// This constructor does not run the parameterless one. As a result movimentoDiario,
        /// formasPagamento and totais stay null unless they are assigned later, and the same is
        /// true for the two constructors below.
        /// </summary>
        public ImpressaoVO(Impressora impressora, DetalhamentoVO detalhamento)
        {
            Atualizar(impressora, detalhamento);
        }

        public ImpressaoVO(Impressora impressora, Venda venda, DetalhamentoVO detalhamento)
        {
            Atualizar(impressora, detalhamento);

            this.venda = venda;
        }

        public ImpressaoVO(Impressora impressora, MovimentoDiario movimentoDiario, DetalhamentoVO detalhamento)
        {
            Atualizar(impressora, detalhamento);

            this.movimentoDiario = movimentoDiario;
        }

        private void Atualizar(Impressora impressora, DetalhamentoVO detalhamento)
        {
            dadosImpressora = impressora;
            this.detalhamento = detalhamento;
        }
    }
}
