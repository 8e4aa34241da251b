/*
 * Holds one payment line of a sale: amount, order, payment form and whether it is change.
 */
using System;
using DradaRen.Entidades;
using MineTra;

namespace DradaRen.Objetos
{
    public class FinanceiroVenda
    {
        public long vendaId { get; set; }
        public int ordem { get; set; }
        public FormaPagamento formaPagamento { get; set; }
        public decimal valor { get; set; }
        public bool troco { get; set; }
        public string tipoFormaPagamento { get; set; }
        /// <summary>
        /// Emits vendaId;ordem;formaPagamento.id;valor;troco, with troco as 1 or 0 and valor
        /// formatted by Funcoes.FormatarDecimalBD. formaPagamento must be set.
        /// </summary>
        public override string ToString() {
            string trocoStr = this.troco ? "1" : "0";
            return String.Format("{0};{1};{2};{3};{4}", this.vendaId, this.ordem, this.formaPagamento.id, Funcoes.FormatarDecimalBD(this.valor), trocoStr);
        }
    }
}
