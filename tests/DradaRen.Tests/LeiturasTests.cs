/*
 * Checks the counters and daily readings of one PDV's TipoSolucaoNFCe across an opened, read and
 * closed day, and the company and configuration values the solution reports. It shares the
 * BDEvleVia collection fixture and deletes its opening at the end, leaving the day unopened.
 */
using System;
using DradaRen.Objetos;
using DradaRen.Solucao;
using Xunit;

namespace DradaRen.Tests
{
    /// <summary>Contadores e reduções, leituras da empresa e da configuração, atrás da validação de licença.</summary>
    [Collection("BDEvleVia")]
    public class LeiturasTests
    {
        private readonly SolucaoFiscal solucao;
        private readonly int pdv;

        public LeiturasTests(BancoDradaRen banco)
        {
            pdv = banco.Pdv;
            solucao = new TipoSolucaoNFCe(pdv);
        }

        /// <summary>
        /// Parses the returned valor as an int, so a non-numeric valor fails the test with a
        /// FormatException.
        /// </summary>
        private int Contador(Func<MineTra.Objetos.Retorno> obter) => int.Parse(obter().valor);

        [Fact]
        public void ContadoresAcompanhamODia()
        {
            // Counters are read before the day opens, so every later check is relative to whatever
            // earlier tests left.
            int coo = Contador(solucao.ObterCOO), crz = Contador(solucao.ObterCRZ);

            Assert.Equal(1, solucao.AbrirMovimentoDiario(new Pagamento { id = 1, valor = 50m }).codigo);
            Assert.Equal(DateTime.Today.ToString("dd/MM/yyyy"), solucao.ObterDataMovimentoAtual().valor);
            Assert.Equal("0", solucao.VerificarReducaoJaEmitida(DateTime.Today).valor);
            solucao.EmitirLeituraX();
            // Opening and the X reading each advanced COO once: a starting COO of 40 gives 42.
            Assert.Equal(coo + 2, Contador(solucao.ObterCOO));

            Assert.Equal(1, solucao.FecharDia().codigo);
            // Closing adds a third COO and one CRZ; the reduction is then reported for today and
            // is no longer pending.
            Assert.Equal(coo + 3, Contador(solucao.ObterCOO));
            Assert.Equal(crz + 1, Contador(solucao.ObterCRZ));
            Assert.Equal("1", solucao.VerificarReducaoJaEmitida(DateTime.Today).valor);
            Assert.Equal("0", solucao.VerificarReducaoPendente().valor);
            Assert.Equal(DateTime.Today.ToString("dd/MM/yyyy"), solucao.ObterDataMovimentoUltimaReducao().valor);
            Assert.Contains($"\"crz\":{crz + 1}", solucao.ObterDadosReducao().valor);
            Assert.Equal("0,00", solucao.ObterVendaBruta().valor);
            // With no sale in this day, these counters all read 0.
            foreach (var obter in new Func<MineTra.Objetos.Retorno>[] { solucao.ObterCCF, solucao.ObterCDC, solucao.ObterCER,
                solucao.ObterCFC, solucao.ObterCRO, solucao.ObterGNF, solucao.ObterGRG, solucao.ObterNumeroUltimoItem })
                Assert.Equal(0, Contador(obter));

            // Reopening before deleting the opening leaves the day unopened for the next test.
            Assert.Equal(1, solucao.ReabrirDia().codigo);
            Assert.Equal("1", solucao.ExcluirAberturaDiaAtual().valor);
        }

        [Fact]
        public void DadosDaEmpresaEDaConfiguracao()
        {
            Assert.Equal("EMPRESA DE TESTE LTDA", solucao.ObterCliche().valor);
            Assert.Equal("11222333000181", solucao.ObterCNPJ().valor);
            Assert.Equal("1234567850", solucao.ObterInscricaoEstadual().valor);
            Assert.Equal("123456", solucao.ObterInscricaoMunicipal().valor);
            // The serial is "ID", then the PDV padded to four digits, then the CNPJ: PDV 7 gives
            // ID000711222333000181.
            Assert.Equal($"ID{pdv:0000}11222333000181", solucao.ObterNumeroSerie().valor);
            Assert.Contains("\"tipoSolucao\":\"NFCE\"", solucao.ObterMarcaModeloTipo().valor);
            Assert.Equal("2", solucao.ObterAmbienteEmissao().valor);
            Assert.Equal("1", solucao.ObterFormaEmissao().valor);
            Assert.EndsWith("/XML/", solucao.ObterDiretorioXml().valor);
            Assert.Contains("\"realizarEnvio\":false", solucao.ObterDadosResponsavelTecnico().valor);
            Assert.Equal("0", solucao.ObterPermissaoClienteGerencial().valor);
            Assert.Equal("0", solucao.ObterVendaSemControleCaixa().valor);
            Assert.Equal("0", solucao.VerificarUtilizacaoDescontoIss().valor);
            Assert.Equal("0", solucao.UtilizaCertificadoA3().valor);
            // Only the date part is compared, so the time of day in the answer does not matter.
            Assert.Equal(DateTime.Today, DateTime.ParseExact(solucao.ObterDataHoraAtual().valor, "dd/MM/yyyy HH:mm:ss", null).Date);
        }
    }
}
