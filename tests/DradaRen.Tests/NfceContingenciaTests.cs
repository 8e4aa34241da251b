/*
 * Drives an NFC-e sale through a SEFAZ outage and back, using the NfceApoio helpers on the shared
 * solucao from NfceTeste. The first test closes a sale while the SEFAZ is unreachable and checks
 * that the sale and the stored configuration both carry formaEmissao 9. It then starts MonitorNfce
 * and polls the stored sale until it is authorized. The second test sets tipoContingencia to SAT,
 * so the NFC-e cannot enter contingency, and checks that the close fails while the sale stays open
 * for a later close. Both tests change shared configuration, and xUnit runs the "Nfce" collection
 * one class at a time.
 */
using DradaRen.Entidades;
using DradaRen.Monitoramentos;
using DradaRen.Objetos;
using DradaRen.Persistencia.Servicos;
using MineTra.Objetos;
using System;
using System.Threading;
using Xunit;
using Xunit.Abstractions;

namespace DradaRen.Tests
{
    /// <summary>
    /// SEFAZ down then up: the sale closes offline (formaEmissao 9), ResolverNota finds nothing, and MonitorNfce
    /// leaves contingency and re-sends it once the service answers again.
    /// </summary>
    [Collection("Nfce")]
    public class NfceContingenciaTests : NfceTeste
    {
        public NfceContingenciaTests(ITestOutputHelper saida) : base(saida) { }

        [Fact]
        public void SefazForaDoArEntraEmContingenciaEMonitorReenviaAoVoltar()
        {
            NfceApoio.VenderEFechar(solucao, saida);
            Venda offline;
            // The using block restores the SEFAZ when it ends, so everything below runs with the
            // service answering again.
            using (NfceApoio.SefazForaDoAr())
            {
                Assert.NotEqual(1, solucao.ConsultarStatusSefaz().codigo);
                offline = NfceApoio.VenderEFechar(solucao, saida);
            }
            saida.WriteLine("chave em contingência {0}", offline.chaveAutorizacao);
            Assert.Equal(9, offline.formaEmissao);
            Assert.Equal("1", offline.codigoStatus);
            // The configuration itself, not only the sale, is left at 9 after the outage, and the
            // monitor is what has to set it back to 1.
            Assert.Equal(9, new ConfiguracaoServicoService().Obter().formaEmissao);
            Assert.Equal(100, solucao.ResolverNota(offline).codigo);

            MonitorNfce monitor = new MonitorNfce();
            monitor.IniciarMonitoramento();
            try
            {
                // Polls the stored sale every 500 ms, at most 60 times (about 30 seconds), and
                // stops as soon as codigoStatus is "100"; the asserts below run either way.
                for (int espera = 0; espera < 60 && new VendaService().Obter(offline.id).codigoStatus != "100"; espera++)
                {
                    Thread.Sleep(500);
                }
            }
            finally
            {
                // Runs even when polling throws, so the monitor never keeps running into the next
                // test.
                NfceApoio.Parar(monitor);
            }
            Venda reenviada = new VendaService().Obter(offline.id);
            saida.WriteLine("chave {0} protocolo {1}", reenviada.chaveAutorizacao, reenviada.protocoloAutorizacao);
            Assert.Equal(1, new ConfiguracaoServicoService().Obter().formaEmissao);
            Assert.Equal("100", reenviada.codigoStatus);
            // Re-sending keeps the key generated offline instead of issuing a new one.
            Assert.Equal(offline.chaveAutorizacao, reenviada.chaveAutorizacao);
        }

        [Fact]
        public void SemContingenciaNfceNaConfiguracaoAVendaSemSefazTerminaComErro()
        {
            NfceApoio.VenderEFechar(solucao, saida);
            Retorno fechamento;
            // The two usings are disposed in reverse order: the SEFAZ comes back first, then
            // tipoContingencia is restored.
            using (new ZentaTorAlterado("tipoContingencia", "SAT"))
            using (NfceApoio.SefazForaDoAr())
            {
                NfceApoio.Confirmar(solucao.AbrirVenda(null, 65), saida, "AbrirVenda");
                NfceApoio.Confirmar(solucao.VenderItem(NfceApoio.Item("1", 1m, 10.50m)), saida, "VenderItem");
                NfceApoio.Confirmar(solucao.Subtotalizar(new Subtotal(0m, 0m, 0m)), saida, "SubtotalizarVenda");
                NfceApoio.Confirmar(solucao.EfetuarPagamento(new Pagamento { id = 1, valor = 10.50m }), saida, "EfetuarPagamento");
                fechamento = solucao.FecharVenda(new InformacaoComplementar(), true);
            }
            saida.WriteLine("FecharVenda sem SEFAZ: {0} {1}", fechamento.codigo, fechamento.mensagem);
            Assert.NotEqual(1, fechamento.codigo);
            Assert.Contains("Não foi possível entrar em modo Contingência.", fechamento.mensagem);
            // The failed attempt leaves formaEmissao at 1, so no contingency was entered.
            Assert.Equal(1, new ConfiguracaoServicoService().Obter().formaEmissao);
            // The same sale closes once the SEFAZ answers, which shows the failed close left it
            // open and paid.
            NfceApoio.Confirmar(solucao.FecharVenda(new InformacaoComplementar(), true), saida, "FecharVenda com a SEFAZ de volta");
        }
    }
}
