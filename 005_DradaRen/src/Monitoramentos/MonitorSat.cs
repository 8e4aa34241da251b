/*
 * MF-e payment monitor. Each pass reads the company; if it does not use MF-e, the thread is
 * stopped for good. Otherwise it walks the sales pending payment confirmation, first resending
 * manual payments and then confirming card payments. A manual resend that sets integradorModoLocal
 * ends the pass early. The wait before the next pass depends on the outcome: 120 s after a normal
 * pass, 240 s when the company is missing, and 60 s after any other error.
 */
using System;
using System.Threading;
using MineTra;
using MineTra.Objetos;
using DradaRen.Entidades;
using DradaRen.Persistencia.Servicos;
using DradaRen.Solucao;
using log4net;
using System.Reflection;

namespace DradaRen.Monitoramentos
{
    public class MonitorSat : Monitor
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Set by the latest manual payment resend; it is cleared at the start of each pass.
        /// </summary>
        bool integradorModoLocal;
        protected override void RealizarMonitoramento()
        {
            log.Info("Inicio");
            while (monitoraConexao.IsAlive)
            {
                try
                {
                    Empresa empresa = new EmpresaService().Obter();
                    // Once a company does not use MF-e the monitor ends, and it only restarts if
                    // IniciarMonitoramento is called on a new instance.
                    if (!empresa.UtilizaMfe())
                    {
                        this.EncerrarMonitoramento();
                        break;
                    }
                    VendaService vendaService = new VendaService();
                    // Reset so a flag from an earlier pass does not cut this pass short.
                    integradorModoLocal = false;
                    foreach (Venda venda in vendaService.ListarPendentesConfirmacaoPagamento())
                    {
                        this.ReenviarPagamentos(venda);
                        // Remaining sales, and the confirmation step for this sale, wait for the
                        // next pass.
                        if (integradorModoLocal)
                        {
                            break;
                        }
                        this.AtualizarRespostaFiscal(venda);

                    }
                    Thread.Sleep(120000);
                }
                catch(Excecoes.InexistenteException)
                {
                    log.Info("Empresa ainda não cadastrada");
                    Thread.Sleep(240000);
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                    Thread.Sleep(60000);
                }
            }
        }
        /// <summary>
        /// Aborts the monitor's own thread; exceptions from the attempt are logged at info level,
        /// and the caller's break also leaves the loop.
        /// </summary>
        private void EncerrarMonitoramento()
        {
            try
            {
                log.Info("Empresa não utiliza MF-e por isso monitoramento dos pagamentos está sendo encerrado...");
                if (this.monitoraConexao.IsAlive)
                {
                    this.monitoraConexao.Abort();
                }
            }
            catch (Exception ex)
            {
                log.Info(ex);
            }
        }
        /// <summary>
        /// Acts only on sales with a manual financial entry, the opposite of
        /// AtualizarRespostaFiscal, so each sale goes through at most one of the two. The flag is
        /// set from Funcoes.Contido applied to the return code with 144 and 157.
        /// </summary>
        private void ReenviarPagamentos(Venda venda)
        {
            if (!venda.VerificarLancamentoManualFinanceiro())
            {
                return;
            }
            log.Info("Inicio");
            MovimentoDiarioService movimentoDiarioService = new MovimentoDiarioService();
            DradaRen.Solucao.TipoSolucaoSat tipoSolucaoSat = new DradaRen.Solucao.TipoSolucaoSat(movimentoDiarioService.Obter(venda.movimentoDiario.id).pdv.id);
            Retorno retorno = tipoSolucaoSat.AtualizarPagamentosManuais(venda);
            integradorModoLocal = Funcoes.Contido(retorno.codigo, 144, 157);
        }
        private void AtualizarRespostaFiscal(Venda venda)
        {
            // Runs only for sales flagged for payment confirmation and without a manual financial
            // entry; a failed confirmation is not logged here.
            if (!venda.realizarConfirmacaoPagamento || venda.VerificarLancamentoManualFinanceiro())
            {
                return;
            }
            log.Info("Inicio");
            MovimentoDiarioService movimentoDiarioService = new MovimentoDiarioService();
            DradaRen.Solucao.TipoSolucaoSat tipoSolucaoSat = new DradaRen.Solucao.TipoSolucaoSat(movimentoDiarioService.Obter(venda.movimentoDiario.id).pdv.id);
            Retorno retornoAtualizado = tipoSolucaoSat.RealizarConfirmacaoPagamentoCartao(venda);
            if (retornoAtualizado.ValidarSucessoRetorno())
            {
                log.Info("venda atualizada com sucesso!");
            }
        }
    }
}
