/*
 * Holds a subtotal's surcharge, discount and promotional discount, sums the two discounts, and
 * formats all three for display.
 */
namespace DradaRen.Objetos
{
    public class Subtotal
    {
        public decimal acrescimo { get; set; }

        public decimal desconto { get; set; }

        public decimal descontoPromocional { get; set; }

        public Subtotal() { }

        public Subtotal(decimal acrescimo, decimal desconto, decimal descontoPromocional)
        {
            this.acrescimo = acrescimo;
            this.desconto = desconto;
            this.descontoPromocional = descontoPromocional;
        }

        public decimal ObterTotalDescontos()
        {
            // The surcharge is not netted in: desconto 5.00 and descontoPromocional 2.50 give 7.50
            // whatever acrescimo holds.
            return desconto + descontoPromocional;
        }

        public override string ToString()
        {
            return $"Acréscimo:{acrescimo} - Desconto:{desconto} - Desconto Promocional:{descontoPromocional}";
        }
    }
}
