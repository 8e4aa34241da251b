/*
 * Represents one payment of a sale: amount, description, type, installment order, and optional
 * card integration data (POS, card details, queue id). Constructors build it from a financial
 * entry, from a description and amount, or from an amount and note. AtualizarDadosPersistencia
 * rewrites observacao into SQL literal text.
 */
using DradaRen.Entidades;
using DradaRen.Objetos.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DradaRen.Objetos
{
    public class Pagamento
    {
        public int id { get; set; }
        public int ordemParcela { get; set; }
        public string descricao { get; set; }
        public decimal valor { get; set; }
        public string observacao { get; set; }
        public string tipo { get; set; }
        public bool permiteCv { get; set; }

        /// <summary>
        /// Serialized as the enum member name rather than its number; null when no integration is
        /// set.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public TFormaCartao? integracao { get; set; }

        public string cnpjCredenciadora { get; set; }
        public Pos dadosPos { get; set; }
        public DadosCartao dadosCartao { get; set; }
        public string integracaoFilaId { get; set; }
        public bool validarCartao { get; set; }
        public bool cartaoTipoTef { get; set; }

        public Pagamento() { }

        /// <summary>
        /// Takes the amount and the payment method's default POS; financeiro.formaPagamento is
        /// dereferenced and must be set.
        /// </summary>
        public Pagamento(VendaFinanceiro financeiro)
        {
            valor = financeiro.valor;
            dadosPos = financeiro.formaPagamento.posPadrao;
        }

        public Pagamento(string descricaoPagamento, decimal valor)
        {
            descricao = descricaoPagamento;
            this.valor = valor;
        }

        public Pagamento(decimal valor, string observacao)
        {
            this.observacao = observacao;
            this.valor = valor;
        }

        public void AtualizarDadosPersistencia()
        {
            // Blank becomes the bare word null; otherwise quotes are doubled and the value is
            // wrapped, e.g. it's becomes 'it''s'. A second call quotes the already quoted text
            // again.
            observacao = string.IsNullOrWhiteSpace(observacao) ? "null" : $"'{observacao.Replace("'", "''")}'";
        }

        public override string ToString()
        {
            // Empty only when there is neither a positive id nor a description.
            if (id <= 0 && string.IsNullOrWhiteSpace(descricao))
            {
                return string.Empty;
            }
            return $"Id:{id} - Descrição:{descricao}";
        }
    }
}
