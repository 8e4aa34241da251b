/*
 * Carries the card details of one payment of a sale: its amount and order, the authorization, NSU,
 * brand and card digits. It also keeps state that decides whether a confirmation step still has to
 * run.
 */
namespace DradaRen.Objetos {

    public class DadosCartao {

        public int codigoFormaPagamento { get; set; }
        public int ordemParcela { get; set; }
        public decimal valorPagamento { get; set; }
        public string tipoIntegracao { get; set; }
        public string codigoEstabelecimento { get; set; }
        public string codigoEstabelecimentoIntegracao { get; set; }
        public string serial { get; set; }
        public string chaveRequisicao { get; set; }
        public string proprietario { get; set; }
        public string vencimento { get; set; }
        public string codigoAutorizacao { get; set; }
        public string codigoControle { get; set; }
        public string nsu { get; set; }
        public string instituicaoFinanceiraCodigo { get; set; }
        public string instituicaoFinanceiraNome { get; set; }
        public string instituicaoFinanceiraDescricao { get; set; }
        public string codigoBandeira { get; set; }
        public string bandeira { get; set; }
        public string digitosIniciais { get; set; }
        public string digitosFinais { get; set; }
        public int numeroParcelas { get; set; }
        public string integradorFilaId { get; set; }
        public bool lancamentoManual { get; set; }
        public bool pagamentoConfirmado { get; set; }

        public DadosCartao() {
        }

        public DadosCartao(string tipoIntegracao) {
            this.tipoIntegracao = tipoIntegracao;
            // codigoAutorizacao has not been set yet at this point. With tipoIntegracao "1" it
            // stays null; any other value makes it an empty string.
            this.codigoAutorizacao = "1".Equals(this.tipoIntegracao) ? codigoAutorizacao : string.Empty;
        }

        /// <summary>
        /// True only when integradorFilaId is filled, the payment is not yet confirmed and it was
        /// not entered by hand. A manual entry therefore never asks for confirmation.
        /// </summary>
        public bool RealizarConfirmacaoPagmento() {
            return !string.IsNullOrWhiteSpace(this.integradorFilaId) && !this.pagamentoConfirmado && !this.lancamentoManual;
        }
    }
}
