/*
 * Pairs an Aliquota with the decimal base amount it applies to.
 */
using DradaRen.Entidades;

namespace DradaRen.Objetos {
    public class AliquotaMovimentoDiario {
        public Aliquota aliquota { get; set; }
        public decimal baseCalculo { get; set; }
    }
}
