/*
 * NFC-e monitor that runs an endless three-second loop on the base thread. Each pass first tries
 * to leave contingency: it skips this while a manual contingency is under four hours old.
 * Otherwise, when emission is not normal, it tests the service with a copy forced to normal
 * emission and, on success, saves the normal state. It then rereads the configuration and resends
 * contingency sales, but only when automatic contingency is off and the certificate and connection
 * both validate. All services are created fresh each pass, and configuration is reread between
 * steps so each step sees what the previous one saved.
 */
using DradaRen.Entidades;
using DradaRen.Objetos;
using DradaRen.Objetos.Enums;
using DradaRen.Persistencia.Servicos;
using DradaRen.Solucao;
using MineTra;
using MineTra.Excecoes;
using log4net;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace DradaRen.Monitoramentos
{
    public class MonitorNfce : Monitor
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        protected override void RealizarMonitoramento()
        {
            log.Info("Inicio");
            // This method runs on monitoraConexao itself, so the condition stays true for as long
            // as the thread runs.
            while (monitoraConexao.IsAlive)
            {
                try
                {
                    var configuracoesService = new ConfiguracaoServicoService();
                    ConfiguracaoServico configuracaoServico = configuracoesService.Obter();

                    // A manual contingency entered under four hours ago is left alone. For
                    // example, entry 2.5 h ago gives 2.5 < 4, so the block is skipped; entry 5 h
                    // ago lets the normal-mode check run. entradaContingencia.Value is read only
                    // when contingenciaManual is true.
                    if (!((configuracaoServico.contingenciaManual && ((DateTime.Now - configuracaoServico.entradaContingencia.Value).TotalHours < 4))))
                    {
                        if (!configuracaoServico.ModoEmissaoNormal())
                        {
                            // A fresh copy is forced to NORMAL only so the connection test targets
                            // normal emission; this copy is never saved here, and
                            // SairModoContingencia rereads and saves on its own.
                            configuracaoServico = configuracoesService.Obter();
                            configuracaoServico.formaEmissao = Funcoes.FormaEmissao.NORMAL.GetHashCode();
                            bool conexao = configuracoesService.ValidarConexaoServico(configuracaoServico).ValidarSucessoRetorno();
                            if (conexao)
                            {
                                SairModoContingencia();
                            }
                        }
                    }

                    // Reread so the resend decision sees any exit from contingency just saved.
                    configuracaoServico = configuracoesService.Obter();

                    List<Venda> vendasContingencia = new VendaService().ObterTodasVendasContingencia();
                    if (!(configuracaoServico.ModoContingenciaAutomatica()) && vendasContingencia.Count > 0)
                    {
                        try
                        {
                            // A certificate or connection ValidacaoException is logged at info
                            // level only and skips the resend for this pass.
                            configuracoesService.ValidarCertificado();
                            if (configuracoesService.ValidarConexaoServico(configuracaoServico).ValidarSucessoRetorno())
                            {
                                ReenviarVendas(vendasContingencia);
                            }
                        }
                        catch (ValidacaoException ex)
                        {
                            log.Info(ex);
                        }
                    }

                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
                // Any other error is logged and the loop waits the same 3 seconds before retrying.
                Thread.Sleep(3000);
            }
        }
        /// <summary>
        /// Uses the stored emission form as is, unlike the forced NORMAL copy used in the loop.
        /// </summary>
        private Boolean TestarComunicacao()
        {
            ConfiguracaoServicoService configuracoes = new ConfiguracaoServicoService();
            return configuracoes.ValidarConexaoServico(configuracoes.Obter()).ValidarSucessoRetorno();
        }
        /// <summary>
        /// Resends each contingency sale after one more connection test. A sale is retransmitted
        /// only when resolving its contingency note does not return AUTORIZADO, and a failure on
        /// one sale is logged without stopping the rest.
        /// </summary>
        private void ReenviarVendas(List<Venda> vendas)
        {
            try
            {
                if (!TestarComunicacao())
                {
                    return;
                }

                log.Info("Iniciando reenvio de notas pendentes...");
                foreach (Venda venda in vendas)
                {
                    try
                    {
                        log.Info(string.Format("Reenviando venda Numero Documento = {0}, Id = {1}, Serie = {2}, ", venda.serieDocumento.numero, venda.id, venda.serieDocumento.serie));
                        MovimentoDiarioService movimentoDiarioService = new MovimentoDiarioService();
                        // The sale's daily movement is reloaded and attached so the PDV id for the
                        // solution object comes from the stored record.
                        MovimentoDiario movimentoDiario = movimentoDiarioService.Obter(venda.movimentoDiario.id);
                        TipoSolucaoNFCe tipoSolucaoNFCe = new TipoSolucaoNFCe(movimentoDiario.pdv.id);
                        venda.movimentoDiario = movimentoDiario;
                        if (tipoSolucaoNFCe.ResolverNotaContigencia(venda).codigo != TSituacaoRetorno.AUTORIZADO.GetHashCode())
                        {
                            tipoSolucaoNFCe.TransmitirVenda(venda, true);
                        }
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }

                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        /// <summary>
        /// Returns emission to normal, but only under automatic contingency and when the
        /// Configuracao tipoContingencia equals TSolucao.NFCE. It clears the entry time,
        /// justification and manual flag, then saves; errors are logged and swallowed.
        /// </summary>
        private void SairModoContingencia()
        {
            try
            {
                var configuracoesService = new ConfiguracaoServicoService();
                ConfiguracaoServico configuracaoServico = configuracoesService.Obter();
                var configuracao = new Configuracao("");
                if ((!configuracaoServico.ModoContingenciaAutomatica()) || (!TSolucao.NFCE.Equals(configuracao.tipoContingencia)))
                {
                    return;
                }
                log.Info("Saindo do modo de contigência ...");
                configuracaoServico.formaEmissao = Funcoes.FormaEmissao.NORMAL.GetHashCode();
                configuracaoServico.entradaContingencia = null;
                configuracaoServico.justificativaContingencia = null;
                configuracaoServico.contingenciaManual = false;
                configuracaoServico.entradaContingencia = null;
                configuracoesService.Salvar(configuracaoServico);
                log.Info("Emissão voltou ao normal");
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }

        }
    }
}
