/*
 * PIS tax that adds a quantity and a per-unit rate to the inherited fields. It zeroes the base for
 * a listed set of CST codes instead of copying the net value.
 */
using DradaRen.Entidades;
using MineTra;
using System;

namespace DradaRen.Objetos.Tributacoes
{
    public class Pis : Imposto
    {
        public decimal quantidade { get; set; }

        public decimal aliquotaValor { get; set; }

        public void CalcularBaseDeCalculoPis(decimal valorLiquido)
        {
            // A blank cst becomes -1, which is in the list, so its base is 0. A cst that isn't
            // numeric makes Convert.ToInt32 throw before the check.
            if (Funcoes.Contido(string.IsNullOrWhiteSpace(this.cst) ? -1 : Convert.ToInt32(this.cst),
                        -1, 7, 8, 9, 49, 51, 53, 55, 56, 61, 63, 65, 66, 67, 70, 71, 72,
                        73, 74, 98, 99))
            {
                this.baseCalculo = 0.00M;
            }
            else
            {
                this.CalcularBaseDeCalculo(valorLiquido);
            }         
        }
    }
}
