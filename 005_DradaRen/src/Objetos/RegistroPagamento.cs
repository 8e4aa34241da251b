using MineTra;
using NHibernate.Mapping;
using System;
using System.Collections.Generic;
using DradaRen.Entidades;
using DradaRen.Objetos.Xmls.XmlNfe;

namespace DradaRen.Objetos
{
    /// <summary>
    /// Gathers a sale's payments with at most one line per payment type (when added through
    /// VendaFinanceiro) and takes the change owed out of those lines.
    /// </summary>
    public class RegistroPagamento
    {
        private List<ItemGrupoFinanceiro> listaPagamentos;
        public decimal valorTroco { get; private set; }

        public RegistroPagamento()
        {
            listaPagamentos = new List<ItemGrupoFinanceiro>();
            valorTroco = 0;
        }

        /// <summary>
        /// Adds the item directly, without merging it into an existing line of the same type.
        /// </summary>
        public void AdicionarPagamento(ItemGrupoFinanceiro itemGrupoFinanceiro) {
            listaPagamentos.Add(itemGrupoFinanceiro);
        }

        /// <summary>
        /// Goes through merging, so a repeated payment type adds its value to the existing line.
        /// </summary>
        public void AdicionarPagamento(VendaFinanceiro vendaFinanceiro) {
            ValidarInclusaoPagamento(vendaFinanceiro);
        }

        /// <summary>
        /// Adds to the change already accumulated rather than replacing it.
        /// </summary>
        public void AdicionarTroco(decimal valor)
        {
            this.valorTroco += valor;
        }

        /// <summary>
        /// Sorts the list in place and returns the internal list itself, so changes made by the
        /// caller affect this record.
        /// </summary>
        public List<ItemGrupoFinanceiro> ObterListaPagamentos()
        {
            listaPagamentos.Sort();
            return listaPagamentos;
        }

        /// <summary>
        /// Only types 03, F and 04 carry the item into the group, so card data is attached only for
        /// those types. The value is formatted with 2 decimals.
        /// </summary>
        public GrupoPagamentoBase CriaFormaPagamento(ItemGrupoFinanceiro financeiro)
        {

            if (Funcoes.Contido(financeiro.formaPagamento.tipo.id, new string[] { "03", "F", "04" })) {
                return new GrupoPagamento(financeiro.formaPagamento.tipo.id, Funcoes.FormataDecimal(financeiro.valor, 2, false), financeiro);
            } else {
                return new GrupoPagamento(financeiro.formaPagamento.tipo.id, Funcoes.FormataDecimal(financeiro.valor, 2, false), null);
            }
        }

        //Método para verificar se existe troco na venda e realizar abatimento nas formas de pagamento em dinheiro
        //de acordo com a regra descrita na NT2019.001, utilizada como base para outros modelos de documentos.
        public void ValidarTroco()
        {
            // The steps run in a fixed priority order. Every step returns early once the change
            // reaches zero, so the later types are left untouched.
            if (valorTroco == 0) {
                return;
            }
            RealizarAbatimentoTroco("01");
            RealizarAbatimentoTroco("02");
            // Type 04 with tipoIntegracao "2".
            RealizarAbatimentoTrocoCartao(true, false);
            RealizarAbatimentoTroco("99");
            RealizarAbatimentoTroco("05");
            RealizarAbatimentoTroco("10");
            RealizarAbatimentoTroco("11");
            RealizarAbatimentoTroco("12");
            RealizarAbatimentoTroco("13");
            // Type 04, then type 03, with tipoIntegracao "1".
            RealizarAbatimentoTrocoCartao(true, true);
            RealizarAbatimentoTrocoCartao(false, true);

        }

        //Método para excluir as formas de pagamento que ficaram com o valor igual a zero após realizar
        //o realizarAbatimentoTroco.
        private void ExcluirPagamentoZerado() {
            // i is stepped back after each removal so the element that slides into index i is not
            // skipped.
            for (int i = 0; i < listaPagamentos.Count; i++) {
                if (listaPagamentos[i].valor == 0) {
                    listaPagamentos.Remove(listaPagamentos[i]);
                    i--;
                }
            }
        }

        //Método para verificar os tipos pagamentos informados e realizar o abatimento da forma de
        //pagamento conforme o valor do troco.
        private void RealizarAbatimentoTroco(string tipoPagamento) {
            if (valorTroco == 0) {
                return;
            }
            // Deducts from matching lines in list order until the change is used up. Example:
            // change 30 with lines 20 and 50 leaves 0, which is then removed, and 40.
            for (int i = 0; i < listaPagamentos.Count; i++) {
                if (valorTroco == 0) {
                    break;
                }
                if (tipoPagamento.Equals(listaPagamentos[i].formaPagamento.tipo.id)) {
                    listaPagamentos[i].valor = ObterValorFinalParcela(listaPagamentos[i]);
                }
            }
            ExcluirPagamentoZerado();
        }

        //Método para verificar os tipos pagamentos informados e realizar o abatimento da forma de
        //pagamento conforme o valor do troco.
        private void RealizarAbatimentoTrocoCartao(bool tipoDebito, bool tipoTef) {
            if (valorTroco == 0) {
                return;
            }

            string tipoPagamento = tipoDebito ? "04" : "03";
            string tipoIntegracao = tipoTef ? "1" : "2";

            for (int i = 0; i < listaPagamentos.Count; i++) {
                if (valorTroco == 0) {
                    break;
                }
                // Reads dadosCartao without a null check, so a type 04 line that has no card data
                // throws here.
                if (tipoPagamento.Equals(listaPagamentos[i].formaPagamento.tipo.id) &&
                    tipoIntegracao.Equals(listaPagamentos[i].dadosCartao.tipoIntegracao)) {
                    listaPagamentos[i].valor = ObterValorFinalParcela(listaPagamentos[i]);
                }
            }
            ExcluirPagamentoZerado();
        }

        //Método para realizar o abatimento do troco na parcela e retornar o valor final da mesma.
        //Este método também realiza a atualização do valorTroco, que foi incluído como propriedade da RegistroPagamento
        //para facilitar o cálculo e controle do troco.
        private decimal ObterValorFinalParcela(ItemGrupoFinanceiro parcela) {
            decimal valorInicial =  parcela.valor;
            decimal valorFinalParcela = valorInicial - valorTroco;

            //Verificar se o valorFinalParcela ficou negativo para realizar o abatimento do valorRestante do troco.
            if (valorFinalParcela < 0){
                valorTroco -= valorInicial;
                return 0;
            } else {
                valorTroco = 0;
                return valorFinalParcela;
            }
        }

        //Método para verificar se já exite valor acumulado da forma de pagamento informada. Não
        //pode haver mais que uma linha para o mesmo tipo de pagamento, pois causa rejeição no PAF.
        private void ValidarInclusaoPagamento(VendaFinanceiro parcela) {
            bool incluido = false;
            for (int i = 0; i < listaPagamentos.Count; i++) {
                if(parcela.formaPagamento.tipo.id.Equals(listaPagamentos[i].formaPagamento.tipo.id)) {
                    listaPagamentos[i].valor += parcela.valor;
                    incluido = true;
                    break;
                }
            }
            if (!incluido) {
                listaPagamentos.Add(new ItemGrupoFinanceiro(parcela));
            }
        }

    }
}
