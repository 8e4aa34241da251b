/*
 * Runs MF-e sales and card payments through TipoSolucaoSat for SatApoio.PdvMfe, with a Python
 * Integrador script answering the request files, and checks the stored sale after each step. The
 * IntegradorMfe fixture starts once for the class and records each request it served; each test
 * also gets its own InstalacaoSat, disposed after it. The card test follows the order the solution
 * requires: payment sent to the validator, card data informed, TEF data sent, receipt validated,
 * then the sale closed with the fiscal answer. The last test makes a closed sale's fiscal answer
 * look pending and waits for MonitorSat to confirm it.
 */
using DradaRen.Entidades;
using DradaRen.Monitoramentos;
using DradaRen.Objetos;
using DradaRen.Persistencia.Servicos;
using DradaRen.Solucao;
using MineTra.Objetos;
using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Xml.Linq;
using Xunit;
using Xunit.Abstractions;

namespace DradaRen.Tests
{
    /// <summary>
    /// MF-e sale, card payments and MonitorSat on the TipoSolucaoSat the service builds for the PDV
    /// whose equipment is the MF-e; GerenciadorMfe's files are answered by stubs/IntegradorMfe watching
    /// ZentaTor.xml's mfe_integracao_diretorio.
    /// </summary>
    [Collection("Sat")]
    public class MfeTests : IDisposable, IClassFixture<IntegradorMfe>
    {
        private readonly ITestOutputHelper saida;
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own InstalacaoSat,
        /// which Dispose releases.
        /// </summary>
        private readonly InstalacaoSat instalacao = new InstalacaoSat();
        private readonly IntegradorMfe integrador;

        public MfeTests(ITestOutputHelper saida, IntegradorMfe integrador)
        {
            this.saida = saida;
            this.integrador = integrador;
        }

        public void Dispose()
        {
            instalacao.Dispose();
        }

        [Fact]
        public void VendaAutorizadaPeloMfeECancelada()
        {
            TipoSolucaoSat solucao = SatApoio.Solucao(SatApoio.PdvMfe);
            Venda venda = SatApoio.VenderEFechar(solucao, SatApoio.PdvMfe, saida);
            saida.WriteLine("chave CF-e (MF-e): {0}", venda.chaveAutorizacao);
            // An authorized sale has status 06000 and a 44-digit access key.
            Assert.Equal("06000", venda.codigoStatus);
            Assert.Matches("^[0-9]{44}$", venda.chaveAutorizacao);

            // Cancelling the last sale must leave it marked cancelled, with its own 44-digit
            // cancellation key.
            SatApoio.Confirmar(solucao.CancelarUltimaVenda(), saida, "CancelarVenda");
            Venda cancelada = new VendaService().ObterUltimaVendaPdv(SatApoio.PdvMfe);
            saida.WriteLine("chave cancelamento (MF-e): {0}", cancelada.chaveCancelamento);
            Assert.True(cancelada.StatusCancelada());
            Assert.Matches("^[0-9]{44}$", cancelada.chaveCancelamento);
        }

        /// <summary>Pagamento no POS: envio ao validador, dados do cartão, status, conferência do recebimento e resposta fiscal no fechamento.</summary>
        [Fact]
        public void PagamentoComCartaoNoPosConfirmadoNoFechamento()
        {
            TipoSolucaoSat solucao = SatApoio.Solucao(SatApoio.PdvMfe);
            // The default POS for the card payment must appear in the list of POS devices.
            Retorno listaPos = solucao.ObterListaPos();
            Retorno posPadrao = solucao.ObterDadosPosPadrao(SatApoio.CartaoPos);
            Pos pos = JsonConvert.DeserializeObject<Pos>(posPadrao.valor);
            Assert.Contains(pos.serial, listaPos.valor);

            // Paying 26.00 by card on the POS sends the payment to the validator, which returns
            // the queue id; the sale then awaits payment confirmation.
            Venda venda = SatApoio.VenderEPagar(solucao, SatApoio.PdvMfe, saida, new Pagamento { id = SatApoio.CartaoPos, valor = 26.00m, dadosPos = pos });
            string idFila = venda.financeiro[0].dadosCartao.integradorFilaId;
            saida.WriteLine("IdPagamento do validador: {0}", idFila);
            Assert.False(string.IsNullOrEmpty(idFila));
            Assert.True(venda.realizarConfirmacaoPagamento);

            // Antes dos dados do cartão o validador ainda não processou o pagamento.
            Assert.NotEqual(1, solucao.ValidarPagamentoRealizado(new Pagamento { ordemParcela = 1, integracaoFilaId = idFila, valor = 26.00m }).codigo);

            DadosCartao cartao = new DadosCartao
            {
                codigoFormaPagamento = SatApoio.CartaoPos, ordemParcela = 1, valorPagamento = 26.00m, codigoAutorizacao = "A12345",
                nsu = "998877", bandeira = "VISA", digitosFinais = "1234", numeroParcelas = 1, instituicaoFinanceiraDescricao = "ADQUIRENTE TESTE"
            };
            // Card data whose value (25.00) differs from the 26.00 payment is refused with 149;
            // the matching data is then accepted.
            Assert.Equal(149, solucao.InformarDadosCartao(new DadosCartao { codigoFormaPagamento = SatApoio.CartaoPos, ordemParcela = 1, valorPagamento = 25.00m }).codigo);
            SatApoio.Confirmar(solucao.InformarDadosCartao(cartao), saida, "InformarDadosCartao");
            // TEF data for installment 1 is sent before the receipt is validated; validation then
            // passes for 26.00 and fails for 20.00.
            SatApoio.Confirmar(solucao.EnviarDadosTEF(new Pagamento { ordemParcela = 1 }), saida, "EnviarDadosTEF");
            SatApoio.Confirmar(solucao.ValidarPagamentoRealizado(new Pagamento { ordemParcela = 1, integracaoFilaId = idFila, valor = 26.00m }), saida, "ValidarRecebimentoPos");
            Assert.NotEqual(1, solucao.ValidarPagamentoRealizado(new Pagamento { ordemParcela = 1, integracaoFilaId = idFila, valor = 20.00m }).codigo);

            // Closing the sale sends the fiscal answer; after that, the payment is marked
            // confirmed with the informed NSU and no confirmation is pending.
            SatApoio.Confirmar(solucao.FecharVenda(new InformacaoComplementar(), true), saida, "FecharVenda");
            venda = new VendaService().ObterUltimaVendaPdv(SatApoio.PdvMfe);
            saida.WriteLine("chave CF-e: {0} - resposta fiscal {1}", venda.chaveAutorizacao, venda.financeiro[0].cartaoRespostaFiscalId);
            Assert.True(venda.financeiro[0].dadosCartao.pagamentoConfirmado);
            Assert.Equal("998877", venda.financeiro[0].dadosCartao.nsu);
            Assert.False(venda.realizarConfirmacaoPagamento);

            int serie = venda.serieDocumento.serie;
            long numero = venda.serieDocumento.numero;
            // After closing, an explicit confirmation of the same sale answers 155, and updating
            // its manual payments answers 156.
            Assert.Equal(155, solucao.RealizarConfirmacaoPagamentoCartao(serie, numero).codigo);
            Assert.Equal(156, solucao.AtualizarPagamentosManuais(serie, numero).codigo);
            // A resposta fiscal chega ao Integrador identificada pelo PDV da venda.
            Assert.Contains(integrador.Pedidos, pedido => pedido.Contains($"({SatApoio.PdvMfe:000}-RespostaFiscal)"));
        }

        /// <summary>Uma venda cuja resposta fiscal ficou pendente é confirmada pelo MonitorSat quando a empresa usa MF-e (CE).</summary>
        [Fact]
        public void MonitorSatConfirmaPagamentoPendente()
        {
            TipoSolucaoSat solucao = SatApoio.Solucao(SatApoio.PdvMfe);
            // Same card payment as the previous test, closed normally.
            Pos pos = JsonConvert.DeserializeObject<Pos>(solucao.ObterDadosPosPadrao(SatApoio.CartaoPos).valor);
            SatApoio.VenderEPagar(solucao, SatApoio.PdvMfe, saida, new Pagamento { id = SatApoio.CartaoPos, valor = 26.00m, dadosPos = pos });
            SatApoio.Confirmar(solucao.FecharVenda(new InformacaoComplementar(), true), saida, "FecharVenda");
            // A resposta fiscal não chegou no fechamento (integrador fora, por exemplo): pagamento pendente.
            VendaService vendaService = new VendaService();
            Venda venda = vendaService.ObterUltimaVendaPdv(SatApoio.PdvMfe);
            // Clearing the confirmation and the fiscal answer id, setting the pending flag and
            // saving makes the closed sale look like one whose answer never arrived.
            venda.financeiro[0].dadosCartao.pagamentoConfirmado = false;
            venda.financeiro[0].cartaoRespostaFiscalId = null;
            venda.realizarConfirmacaoPagamento = true;
            vendaService.Salvar(venda);

            EmpresaService empresaService = new EmpresaService();
            Empresa empresa = empresaService.Obter();
            Cidade cidade = empresa.cidade;
            // Switches the company to city 2304400, keeping the original city so it can be
            // restored.
            empresa.cidade = new CidadeService().Obter(2304400);
            empresaService.Salvar(empresa);
            MonitorSat monitor = new MonitorSat();
            try
            {
                // MonitorSat works in the background; the loop polls the stored sale every 500 ms
                // until the pending flag clears or 60 s pass.
                monitor.IniciarMonitoramento();
                Stopwatch relogio = Stopwatch.StartNew();
                while (vendaService.ObterUltimaVendaPdv(SatApoio.PdvMfe).realizarConfirmacaoPagamento && relogio.ElapsedMilliseconds < 60000)
                {
                    Thread.Sleep(500);
                }
            }
            finally
            {
                // Stops the monitor and restores the company's city even if the wait throws, and
                // before the assertions run.
                NfceApoio.Parar(monitor);
                empresa.cidade = cidade;
                empresaService.Salvar(empresa);
            }

            venda = vendaService.ObterUltimaVendaPdv(SatApoio.PdvMfe);
            saida.WriteLine("resposta fiscal pelo MonitorSat: {0}", venda.financeiro[0].cartaoRespostaFiscalId);
            // A timeout leaves the flag set, so this assertion is the one that fails when the
            // monitor never confirmed the payment.
            Assert.False(venda.realizarConfirmacaoPagamento);
            Assert.True(venda.financeiro[0].dadosCartao.pagamentoConfirmado);
        }
    }

    /// <summary>The Integrador stand-in (stubs/IntegradorMfe) on the folder of ZentaTor.xml's mfe_integracao_diretorio, while the MF-e tests run.</summary>
    public class IntegradorMfe : IDisposable
    {
        private readonly Process integrador;
        /// <summary>Linhas que o Integrador registrou (uma por pedido atendido: arquivo e identificador).</summary>
        public System.Collections.Concurrent.ConcurrentQueue<string> Pedidos { get; } = new System.Collections.Concurrent.ConcurrentQueue<string>();

        /// <summary>
        /// Finds the repository root by climbing until a stubs folder exists; the watched directory
        /// is read from the ZentaTor.xml next to the test binaries.
        /// </summary>
        public IntegradorMfe()
        {
            string raiz = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(raiz, "stubs")))
                raiz = Path.GetDirectoryName(raiz.TrimEnd(Path.DirectorySeparatorChar));
            string diretorio = XElement.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZentaTor.xml")).Element("mfe_integracao_diretorio").Value;
            // Starts the Python script on that directory; standard error is redirected because the
            // script logs one line per request there.
            integrador = Process.Start(new ProcessStartInfo("python3", $"\"{Path.Combine(raiz, "stubs", "IntegradorMfe", "integrador_mfe.py")}\" \"{diretorio}\"")
            { UseShellExecute = false, RedirectStandardError = true });
            // Lines arrive on a background thread, hence the concurrent queue; the null sent at
            // end of stream is skipped.
            integrador.ErrorDataReceived += (s, e) => { if (e.Data != null) Pedidos.Enqueue(e.Data); };
            integrador.BeginErrorReadLine();
        }

        public void Dispose()
        {
            // Kills the script only if it is still running.
            if (!integrador.HasExited)
                integrador.Kill();
        }
    }
}
