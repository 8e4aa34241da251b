/*
 * Extension helpers that check fiscal document fields. Fixed code lists for document models,
 * calculation-base modalities, payment forms, card brands and CST values answer true or false. The
 * two string validators instead throw ValidacaoException with code 170, 171, 172, 173 or 180 for
 * the first rule a value breaks. They use StringNumerica for digit-only checks and
 * IsEmptyOrNullList to decide whether an allowed-values list applies. The string and nullable
 * predicates return false for null or blank input rather than throwing.
 */
using MineTra.Excecoes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace MineTra
{
    public static class Extensoes
    {
        public static bool IsEmptyOrNullList<T>(this IList<T> lista)
        {
            // Treats null and an empty list alike, so callers can skip an optional filter without
            // a separate null check.
            return lista == null || lista.Count == 0;
        }
        public static bool StringNumerica(string conteudo, bool considerarEspacos = true)
        {
            // Null becomes empty, which then fails the pattern because ^\d+$ needs at least one
            // digit.
            conteudo = conteudo ?? "";
            // Outer whitespace is trimmed only when considerarEspacos is false, so " 12 " passes
            // only then; inner spaces fail either way.
            if (!considerarEspacos)
                conteudo = conteudo.Trim();
            return Regex.IsMatch(conteudo, @"^\d+$");
        }
        public static bool ValidarModeloDocumento(this int modelo)
        {
            // Accepts 59 plus whatever ValidarModeloDocumentoInutilizacao accepts (55 and 65), so
            // 57, for example, is rejected.
            return 59.Equals(modelo) || ValidarModeloDocumentoInutilizacao(modelo);
        }
        public static bool ValidarModalidadeBaseCalculo(this int? modalidade)
        {
            if (!modalidade.HasValue)
                return false;
            // Only 0 through 3 pass; null was already rejected above.
            return new List<int> { 0, 1, 2, 3 }
                       .Contains(modalidade.Value);
        }
        public static bool ValidarModalidadeBaseCalculoST(this int? modalidade)
        {
            if (!modalidade.HasValue)
                return false;
            // Same check as ValidarModalidadeBaseCalculo, with the range widened to 0 through 5.
            return new List<int> { 0, 1, 2, 3, 4, 5 }
                       .Contains(modalidade.Value);
        }
        /// <summary>
        /// Apenas cartões poderão ser enviados as informações de CNPJ e cod administração
        /// </summary>
        public static bool FormaTipoCartao(this string codigo)
        {
            if (string.IsNullOrWhiteSpace(codigo))
                return false;

            // Comparison is exact, so "3" or " 03" is not treated as a card code.
            return codigo.Equals("03") || codigo.Equals("04");
        }
        public static bool ValidarCodigoFormaPagamento(this string codigo, int modelo)
        {
            if (string.IsNullOrWhiteSpace(codigo))
                return false;

            // Codes must match exactly, including the leading zero. "15" is the only code that
            // depends on modelo: it is rejected when modelo is 59 and accepted for any other
            // value, such as 65.
            switch (codigo)
            {
                case "00": return true;
                case "01": return true;
                case "02": return true;
                case "03": return true;
                case "04": return true;
                case "05": return true;
                case "10": return true;
                case "11": return true;
                case "12": return true;
                case "13": return true;
                // 15 Devido não venda sem pagamento assim obrigado informar o pagamento
                case "15": return !59.Equals(modelo);
                case "99": return true;
                default: return false;
            }
        }
        public static bool ValidarExigenciaCodigoBeneficioFiscal(this string cstCsosn)
        {
            if (string.IsNullOrWhiteSpace(cstCsosn))
                return false;
            // Returns true only for 20, 40 and 41; any other code, such as 00 or 102, returns
            // false.
            switch (cstCsosn)
            {
                case "20": return true;
                case "40": return true;
                case "41": return true;
                default: return false;
            }
        }
        public static bool ValidarCodigoBandeiraOperadoraCartao(this string codigo)
        {
            if (string.IsNullOrWhiteSpace(codigo))
                return false;
            // Accepts 01 through 09 and 99 as two-character strings, so "1" is rejected.
            switch (codigo)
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
                case "99": return true;
                default: return false;
            }
        }
        public static bool ValidarModeloDocumentoInutilizacao(this int modelo)
        {
            return 55.Equals(modelo) || 65.Equals(modelo);
        }
        public static void ValidarCampoString(this string valor,
            string nomeCampo,
            bool obrigatorio = false,
            int tamanhoMinimo = 0,
            int tamanhoMaximo = 0,
            bool valorNumerico = false,
            List<string> valoresValidos = null)
        {
            // A whitespace-only value counts as missing: it throws 170 when obrigatorio is set and
            // otherwise skips every remaining check.
            if (string.IsNullOrWhiteSpace(valor))
            {
                if (obrigatorio)
                    throw new ValidacaoException(170,
                                                string.Format("O campo {0} é obrigatório e não foi informado!", nomeCampo));
                return;
            }

            if (valor.Length < tamanhoMinimo)
                throw new ValidacaoException(171,
                                            valor,
                                            string.Format("O campo {0} possui tamanho inferior ao mínimo permitido!", nomeCampo));

            // Length is compared with tamanhoMaximo exactly as passed, so with the default of 0
            // any non-blank value, even "A", throws 172. Callers must supply a maximum.
            if (valor.Length > tamanhoMaximo)
                throw new ValidacaoException(172,
                                            valor,
                                            string.Format("O campo {0} possui tamanho superior ao máximo permitido!", nomeCampo));

            // True is passed, so surrounding spaces are kept: " 12" throws 173, and those spaces
            // also counted toward the length checks above.
            if (valorNumerico && !StringNumerica(valor, true))
            {
                throw new ValidacaoException(173,
                                            valor,
                                            string.Format("Caracteres inválidos para o campo {0} do tipo númerico!", nomeCampo));
            }

            // The list applies only when it has entries. Membership uses exact, case-sensitive
            // string equality, so "a" fails against a list holding "A".
            if (!valoresValidos.IsEmptyOrNullList() && !valoresValidos.Contains(valor))
            {
                throw new ValidacaoException(180,
                                            valor,
                                            string.Format("O campo {0} possui valor inválido. Valor informado não corresponde com nenhum dos valores permitidos!", nomeCampo));
            }
        }

        /// <summary>
        /// Runs the same checks in the same order as ValidarCampoString and puts ordemItem in each
        /// message, but has no allowed-values check. The default tamanhoMaximo of 0 again rejects
        /// any non-blank value.
        /// </summary>
        public static void ValidarItemCampoString(this string valor,
            int ordemItem,
            string nomeCampo,
            bool obrigatorio = false,
            int tamanhoMinimo = 0,
            int tamanhoMaximo = 0,
            bool valorNumerico = false)
        {
            if (string.IsNullOrWhiteSpace(valor))
            {
                if (obrigatorio)
                    throw new ValidacaoException(170,
                                                string.Format("O campo {0} é obrigatório e não foi informado para o item de ordem:{1}!", nomeCampo, ordemItem));
                return;
            }

            if (valor.Length < tamanhoMinimo)
                throw new ValidacaoException(171,
                                            valor,
                                            string.Format("O campo {0} do item de ordem:{1} possui tamanho inferior ao mínimo permitido!", nomeCampo, ordemItem));

            if (valor.Length > tamanhoMaximo)
                throw new ValidacaoException(172,
                                            valor,
                                            string.Format("O campo {0} do item de ordem:{1} possui tamanho superior ao máximo permitido!", nomeCampo, ordemItem));

            if (valorNumerico && !StringNumerica(valor, true))
                throw new ValidacaoException(173,
                                            valor,
                                            string.Format("Caracteres inválidos para o campo {0} do tipo númerico para o item de ordem:{1}!", nomeCampo, ordemItem));
        }
    }
}
