/*
 * Drives the cash-register day of one PDV through TipoSolucaoNFCe and checks the returned codes
 * and the stored PDV and daily-movement records. Each test opens a day and exercises withdrawals,
 * supplies, readings, closing, reopening or deleting the opening. It then deletes the opening
 * again, so the day is left unopened for the next test. The PDV number comes from the
 * BancoDradaRen fixture shared by the BDEvleVia collection, and xUnit runs the tests of one
 * collection one after another.
 */
using System;
using System.IO;
using DradaRen.Entidades;
using DradaRen.Objetos;
using DradaRen.Persistencia.Servicos;
using DradaRen.Solucao;
using MineTra.Objetos;
using Xunit;

namespace DradaRen.Tests
{
    /// <summary>
    /// Caixa, atrás da validação de licença: as operações de SolucaoFiscal no TipoSolucaoNFCe que o serviço
    /// constrói para solucao=NFCE. Cada teste termina sem movimento aberto no dia.
    /// </summary>
    [Collection("BDEvleVia")]
    public class CaixaTests
    {
        private readonly SolucaoFiscal solucao;
        private readonly int pdv;

        public CaixaTests(BancoDradaRen banco)
        {
            pdv = banco.Pdv;
            solucao = new TipoSolucaoNFCe(pdv);
        }

        /// <summary>
        /// Only the code is compared; the failure message carries the returned code and text, so a
        /// failure shows why the call was refused.
        /// </summary>
        private static void Codigo(int esperado, Retorno retorno)
        {
            Assert.True(esperado == retorno.codigo, $"esperado {esperado}, veio {retorno.codigo} {retorno.mensagem}");
        }

        /// <summary>
        /// Reads the PDV again through a new PdvService; the counters are compared between two such
        /// reads.
        /// </summary>
        private Pdv ObterPdv() => new PdvService().Obter(pdv);

        [Fact]
        public void DiaAbertoMovimentadoFechadoReabertoEExcluido()
        {
            Pdv antes = ObterPdv();
            // Folder where closing the day must leave a .backup file.
            string backups = new Configuracao("").backupCaminho;
            // Taken one second early, so a backup written in the same second as the start still
            // passes the >= check when file times are coarser than DateTime.Now.
            DateTime inicio = DateTime.Now.AddSeconds(-1);

            Codigo(1, solucao.AbrirMovimentoDiario(new Pagamento { id = 1, valor = 100m }));
            Assert.Equal("1", solucao.VerificarDiaAtualAbertoSemMovimentacao().valor);
            Codigo(1, solucao.EmitirSangria(new Pagamento { id = 1, valor = 30m }));
            Codigo(1, solucao.EmitirSuprimento(new Pagamento { id = 1, valor = 20m }));
            Codigo(1, solucao.EmitirLeituraX());
            Codigo(1, solucao.FecharDia());

            Pdv depois = ObterPdv();
            // Five calls since the snapshot (opening, withdrawal, supply, X reading and closing)
            // each advanced COO once, so the counter rose by 5; closing alone advanced CRZ by 1.
            Assert.Equal(antes.coo + 5, depois.coo);
            Assert.Equal(antes.crz + 1, depois.crz);
            MovimentoDiario fechado = new MovimentoDiarioService().ObterUltimoMovimentoPdv(pdv);
            // The closed movement records the COO of its Z reduction, which equals the PDV's
            // current COO because closing was the last counted call.
            Assert.Equal(depois.coo, fechado.contadores.cooReducaoZ);
            Assert.Contains(Directory.GetFiles(backups, "*.backup"), arquivo => File.GetLastWriteTime(arquivo) >= inicio);
            // Once the day is closed, a withdrawal is refused with code 8 instead of 1.
            Codigo(8, solucao.EmitirSangria(new Pagamento { id = 1, valor = 1m }));

            Codigo(1, solucao.ReabrirDia());
            // Reopening puts the stored Z-reduction COO back to 0.
            Assert.Equal(0, new MovimentoDiarioService().ObterUltimoMovimentoPdv(pdv).contadores.cooReducaoZ);
            // Deleting the opening returns "1" in valor as well as code 1; the day check then
            // reports "0".
            Retorno exclusao = solucao.ExcluirAberturaDiaAtual();
            Codigo(1, exclusao);
            Assert.Equal("1", exclusao.valor);
            Assert.Equal("0", solucao.VerificarDiaAtualAbertoSemMovimentacao().valor);
        }

        [Fact]
        public void SemAberturaMovimentacaoRecusadaEDiaJaAbertoNaoReabre()
        {
            // With no opening today, both a supply and closing are refused with code 17.
            Codigo(17, solucao.EmitirSuprimento(new Pagamento { id = 1, valor = 10m }));
            Codigo(17, solucao.FecharDia());

            Codigo(1, solucao.AbrirMovimentoDiario(null));
            // A second opening on the same day is refused with code 7, and a negative withdrawal
            // with code 49.
            Codigo(7, solucao.AbrirMovimentoDiario(null));
            Codigo(49, solucao.EmitirSangria(new Pagamento { id = 1, valor = -5m }));

            // Leaves the day unopened for the next test.
            Assert.Equal("1", solucao.ExcluirAberturaDiaAtual().valor);
        }

        [Fact]
        public void DiaAnteriorSemReducaoBloqueiaAteOFechamento()
        {
            Codigo(1, solucao.AbrirMovimentoDiario(null));
            var movimentoService = new MovimentoDiarioService();
            MovimentoDiario movimento = movimentoService.ObterUltimoMovimentoPdv(pdv);
            // Backdating the opening by one day and saving it makes the open movement look like a
            // previous day that was never reduced.
            movimento.dataAbertura = DateTime.Now.AddDays(-1);
            movimentoService.Salvar(movimento);

            Assert.Equal("1", solucao.VerificarReducaoPendente().valor);
            // While that reduction is pending, opening and withdrawals answer 5, and deleting the
            // opening answers 159.
            Codigo(5, solucao.AbrirMovimentoDiario(null));
            Codigo(5, solucao.EmitirSangria(new Pagamento { id = 1, valor = 10m }));
            Codigo(159, solucao.ExcluirAberturaDiaAtual());

            // Closing clears the pending reduction; reopening afterwards is refused with code 128.
            Codigo(1, solucao.FecharDia());
            Assert.Equal("0", solucao.VerificarReducaoPendente().valor);
            Codigo(128, solucao.ReabrirDia());

            // A new opening for today, followed by its deletion, leaves the PDV in the state the
            // other tests expect.
            Codigo(1, solucao.AbrirMovimentoDiario(null));
            Assert.Equal("1", solucao.ExcluirAberturaDiaAtual().valor);
        }
    }
}
