/*
 * Base tax holding a CST string, base, rate and value, with predicates that classify the CST and
 * two steps that compute the tax. CalcularBaseDeCalculo copies the net value into the base and
 * must run before CalcularValorImposto, which applies the percentage rate to that base. Pis and
 * Cofins inherit these and wrap the base step with their own zero-base rule.
 */
using MineTra;
using System;

namespace DradaRen.Objetos.Tributacoes
{
    public class Imposto
    {
        public string cst { get; set; }
        public decimal baseCalculo { get; set; }
        public decimal aliquota { get; set; }
        public decimal valor { get; set; }

        /// <summary>
        /// True only for "00" and "20". Any other value, null included, falls out of the switch and
        /// returns false.
        /// </summary>
        public bool RequerAliquota()
        {
            switch (this.cst)
            {
                case "00": return true;
                case "20": return true;
 
            }

            return false;
        }

        public bool RequerPercentualReducaoBaseCalculo()
        {
            return "20".Equals(this.cst);
        }

        /// <summary>
        /// Matches "900" as well as "00", "20" and "90", so a three-digit code stored in cst can
        /// also require a base.
        /// </summary>
        public bool RequerBaseCalculo()
        {
            switch (this.cst)
            {
                case "00": return true;
                case "20": return true;
                case "90": return true;
                case "900": return true;
                    
            }

            return false;
        }

        /// <summary>
        /// The model is compared with the integers 55 and 59. CST 50 and 101 pass only for model
        /// 55, and 103 passes for every model except 59. An unlisted or null CST gives false.
        /// </summary>
        public bool ValidarCstIcms(int modeloDocumento)
        {           
                switch (this.cst)
                {
                    case "00": return true;
                    case "20": return true;
                    case "40": return true;
                    case "41": return true;
                    case "50": return Convert.ToInt32("55").Equals(modeloDocumento);
                    case "60": return true;
                    case "90": return true;
                    case "101": return Convert.ToInt32("55").Equals(modeloDocumento);
                    case "102": return true;
                    case "103": return !Convert.ToInt32("59").Equals(modeloDocumento);
                    case "300": return true;
                    case "400": return true;
                    case "500": return true;
                    case "900": return true;
                    default: return false;
                }
        }

        public bool ValidarItemSubstituicao()
        {
            // Blank cst is rejected before the switch. Codes 10, 30, 60, 70, 201, 202, 203 and 500
            // return true.
            if (string.IsNullOrWhiteSpace(cst))
                return false;
            switch (this.cst)
            {
                case "10": return true;
                case "30": return true;
                case "60": return true;
                case "70": return true;
                case "201": return true;
                case "202": return true;
                case "203": return true;
                case "500": return true;
            }
            return false;
        }

        /// <summary>
        /// Codes match only as exact two-digit strings, so "1" or " 01" is rejected.
        /// </summary>
        public bool ValidarCstPisCofins()
        {            
            switch (cst)
            {
                case "01": return true;
                case "02": return true;
                case "03": return true;
                case "04": return true;
                case "05": return true;
                case "06": return true;
                case "07": return true; 
                case "08": return true;
                case "09": return true;
                case "49": return true;
                case "99": return true;

                default: return false;
            }
        }

        

        public void CalcularBaseDeCalculo(decimal valorLiquido)
        {
            this.baseCalculo = valorLiquido;
        }

        public void CalcularValorImposto()
        {
            // The rate is a percentage: base 150.00 and aliquota 12 give 150 × 0.12 = 18.00, which
            // is passed to FormataDecimal with 2 decimals.
            this.valor = Funcoes.FormataDecimal(this.baseCalculo * (this.aliquota / 100), 2, true);
        }
    }
}
