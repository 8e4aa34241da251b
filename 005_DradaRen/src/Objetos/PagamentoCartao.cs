/*
 * Groups the card amount, the sale total, the ICMS base and the POS data that InfoMfe needs to
 * build an ENVIAR_PAGAMENTO request.
 */
using DradaRen.Entidades;

namespace DradaRen.Objetos
{
    public class PagamentoCartao
    {
        public Pos dadosPos { get; set; }
        public decimal valor { get; set; }
        public decimal vendaBaseCalculoIcms { get; set; }
        public decimal vendaTotal { get; set; }
        public bool tipoTef { get; set; }

        public PagamentoCartao(Pos dadosPos, decimal valor, decimal vendaBaseCalculoIcms, decimal vendaTotal, bool tipoTef = false)
        {
            this.dadosPos = dadosPos;
            this.valor = valor;
            this.vendaBaseCalculoIcms = vendaBaseCalculoIcms;
            this.vendaTotal = vendaTotal;
            // TEF is set either by the flag or by a POS serial of "TEF". With a null dadosPos,
            // only the flag counts.
            this.tipoTef = tipoTef || "TEF".Equals(dadosPos?.serial);
        }
    }
}
