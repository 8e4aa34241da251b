/*
 * Checks company data and city lookup against the shared seeded database, plus the CNPJ digit
 * check. EmpresaService round-trips fields through Obter and Salvar, while CidadeService lists
 * cities and fetches them by IBGE code. The city search dialog is driven through reflection on its
 * private fields and handlers to see the picked city reach the main form.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Configurador.BD.Servicos;
using Configurador.Classes;
using Configurador.Utils;
using Xunit;

namespace Configurador.Tests
{
    /// <summary>Dados da empresa: load, edit, save and city lookup (EN0600 / EN0670).</summary>
    [Collection("OPaf")]
    public class EmpresaTests
    {
        [Fact]
        public void EmpresaGravadaVoltaIgualNaLeitura()
        {
            var servico = new EmpresaService();
            Empresa empresa = servico.Obter();
            // These are the values the seeded database starts with.
            Assert.Equal("11222333000181", empresa.cnpj);
            Assert.Equal("São Paulo", empresa.cidade.nome);

            empresa.nomeFantasia = "PADARIA CORAÇÃO";
            // The city is replaced with a record read by IBGE code, so its name and UF come back
            // with it on the next read.
            empresa.cidade = new CidadeService().Obter(4106902);
            empresa.codigoRegimeTributario = 3;
            servico.Salvar(empresa);

            Empresa lida = servico.Obter();
            Assert.Equal("PADARIA CORAÇÃO", lida.nomeFantasia);
            Assert.Equal(4106902, lida.cidade.codigoIbge);
            Assert.Equal("Curitiba", lida.cidade.nome);
            Assert.Equal("PR", lida.cidade.uf);
            Assert.Equal(3, lida.codigoRegimeTributario);
        }

        [Fact]
        public void ConsultaDeCidadesFiltraPorNomeEUf()
        {
            var servico = new CidadeService();
            Assert.Equal(new[] { 3550308 }, servico.Listar("paulo", "SP").Select(c => c.codigoIbge));
            Assert.Empty(servico.Listar("paulo", "RJ"));
            // Empty filters list every city, and the seeded table holds eight.
            Assert.Equal(8, servico.Listar("", "").Count);
            // An unknown code throws rather than returning null.
            Assert.Throws<Excecoes.InexistenteException>(() => servico.Obter(1234567));
        }

        [Fact]
        public void CidadeEscolhidaNaConsultaDevolveAJanelaPrincipal()
        {
            bool ativa = false;
            string municipio = null;
            // The first callback receives the city search dialog; the second receives the main
            // form after the dialog closes.
            Tela.Clicar("btnEmpresaPesquisarCidade", consulta =>
            {
                Func<string, object> campo = nome => consulta.GetType().GetField(nome, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(consulta);
                // Private handlers are invoked directly with a null sender and EventArgs.Empty,
                // the way a click would call them.
                Action<string> evento = nome => consulta.GetType().GetMethod(nome, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(consulta, new object[] { null, EventArgs.Empty });
                ((Control)campo("txbCidadeNome")).Text = "porto";
                evento("btnCidadeConsultar_Click");
                var grade = (DataGridView)campo("grdCidades");
                // Making the first row current gives the double-click handler its pick.
                grade.CurrentCell = grade.Rows[0].Cells[0];
                evento("grdCidades_DoubleClick");
            }, principal =>
            {
                ativa = principal.Enabled;
                municipio = principal.Controls.Find("txbEmpresaCodigoMunicipio", true).Single().Text;
            });

            Assert.Equal("4314902", municipio);
            // The main form is expected to be enabled again once a city has been picked.
            Assert.True(ativa);
        }

        /// <summary>
        /// Under the standard CNPJ rule, the first twelve digits of 11222333000181, weighted
        /// 5,4,3,2,9,8,7,6,5,4,3,2, sum to 102. Since 102 mod 11 is 3, the first check digit is 11
        /// − 3 = 8. The 182 case differs from the first only in its last digit, and the 13-digit,
        /// punctuated and null cases must fail.
        /// </summary>
        [Theory]
        [InlineData("11222333000181", true)]
        [InlineData("11444777000161", true)]
        [InlineData("11222333000182", false)]
        [InlineData("11111111111111", false)]
        [InlineData("1122233300018", false)]
        [InlineData("11.222.333/0001", false)]
        [InlineData(null, false)]
        public void CnpjConfereDigitos(string cnpj, bool valido)
        {
            Assert.Equal(valido, Funcoes.ValidarCnpj(cnpj));
        }
    }
}
