/*
 * Copies one VendaFinanceiro's payment form, amount, fiscal response id and card data into an item
 * that sorts by payment type id.
 */
using System;
using DradaRen.Entidades;

namespace DradaRen.Objetos
{
    public class ItemGrupoFinanceiro : IComparable
    {
        public virtual FormaPagamento formaPagamento { get; set; }
        public virtual decimal valor { get; set; }
        public virtual string cartaoRespostaFiscalId { get; set; }
        public virtual DadosCartao dadosCartao { get; set; }

        public ItemGrupoFinanceiro(VendaFinanceiro vendaFinanceiro)
        {
            this.formaPagamento = vendaFinanceiro.formaPagamento;
            this.valor = vendaFinanceiro.valor;
            this.cartaoRespostaFiscalId = vendaFinanceiro.cartaoRespostaFiscalId;
            this.dadosCartao = vendaFinanceiro.dadosCartao;
        }

        /// <summary>
        /// Orders items by formaPagamento.tipo.id compared as strings, so "01" sorts before "04". A
        /// null argument sorts before this item, and an argument of any other type throws.
        /// </summary>
        public virtual int CompareTo(object obj)
        {
            if (obj == null) {
                return 1;
            }
            ItemGrupoFinanceiro outroItem = obj as ItemGrupoFinanceiro;
            if (outroItem == null) {
                throw new ArgumentException("Objeto informado não é do tipo ItemGrupoFinanceiro!");
            }
            // An item without a payment form on the other side compares as equal.
            if (outroItem.formaPagamento == null) {
                return 0;
            }
            return this.formaPagamento.tipo.id.CompareTo(outroItem.formaPagamento.tipo.id);
        }
    }
}
