/*
 * Table-driven checks of Funcoes helpers. They cover CPF and CNPJ check digits with and without
 * punctuation, and the rejection of repeated digits and wrong lengths. They also cover decimal
 * rounding versus truncation, and parsing an enum by name or by number with a default.
 */
using Xunit;

namespace MineTra.Tests
{
    public class RegrasTests
    {
        /// <summary>
        /// The repeated-digit strings and the 13-digit string are expected to fail even though they
        /// are all digits.
        /// </summary>
        [Theory]
        [InlineData("11222333000181", true)]
        [InlineData("11.222.333/0001-81", true)]
        [InlineData("11222333000182", false)]
        [InlineData("00000000000000", false)]
        [InlineData("52998224725", true)]
        [InlineData("529.982.247-25", true)]
        [InlineData("52998224726", false)]
        [InlineData("11111111111", false)]
        [InlineData("1122233300018", false)]
        public void DigitosVerificadoresCpfCnpj(string cpfCnpj, bool valido)
        {
            Assert.Equal(valido, Funcoes.ValidarCpfCnpj(cpfCnpj));
        }

        [Fact]
        public void CnpjNaoAceitaCpf()
        {
            // An 11-digit number that passes as a CPF above must still fail the CNPJ-only check.
            Assert.False(Funcoes.ValidarCnpj("52998224725"));
        }

        /// <summary>
        /// The data shows rounding away from zero at the midpoint (2.345 becomes 2.35 and -2.345
        /// becomes -2.35), while truncation drops the extra places (2.34 and 1.999).
        /// </summary>
        [Theory]
        [InlineData("2.345", 2, true, "2.35")]
        [InlineData("2.345", 2, false, "2.34")]
        [InlineData("-2.345", 2, true, "-2.35")]
        [InlineData("1.9999", 3, false, "1.999")]
        public void FormataDecimalArredondaOuTrunca(string valor, int casas, bool arredondar, string esperado)
        {
            decimal resultado = Funcoes.FormataDecimal(decimal.Parse(valor, System.Globalization.CultureInfo.InvariantCulture), casas, arredondar);
            Assert.Equal(decimal.Parse(esperado, System.Globalization.CultureInfo.InvariantCulture), resultado);
        }

        /// <summary>
        /// Matching by name ignores case ("contingencia_off_line"). The tests expect NORMAL, the
        /// default passed in, for "5" and for the empty string.
        /// </summary>
        [Theory]
        [InlineData("9", Funcoes.FormaEmissao.CONTINGENCIA_OFF_LINE)]
        [InlineData("1", Funcoes.FormaEmissao.NORMAL)]
        [InlineData("contingencia_off_line", Funcoes.FormaEmissao.CONTINGENCIA_OFF_LINE)]
        [InlineData("5", Funcoes.FormaEmissao.NORMAL)]
        [InlineData("", Funcoes.FormaEmissao.NORMAL)]
        public void ConverterStringEnumPorNomeOuNumero(string valor, Funcoes.FormaEmissao esperado)
        {
            Assert.Equal(esperado, Funcoes.ConverterStringEnum(valor, Funcoes.FormaEmissao.NORMAL));
        }
    }
}
