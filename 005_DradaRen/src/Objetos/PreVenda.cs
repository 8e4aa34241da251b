/*
 * Carries a pre-sale: seller, value with discount and surcharge, notes, messages and number, the
 * customer, and its product lines as VendaItem. dataHora and imprimirDuasVias are strings, so
 * their format is left to whoever fills them.
 */
using System.Collections.Generic;
using DradaRen.Entidades;


namespace DradaRen.Objetos
{
    public class PreVenda
    {
        public string vendedor { get; set; }
        public decimal valor { get; set; }
        public string observacao { get; set; }
        public string dataHora { get; set; }
        public string observacaoDavPv { get; set; }
        public decimal desconto { get; set; }
        public decimal acrescimo { get; set; }
        public string imprimirDuasVias { get; set; }
        public string mensagemPv { get; set; }
        public string numero { get; set; }
        public VendaCliente cliente { get; set; }
        public List<VendaItem> produtos { get; set; }
    }
}
