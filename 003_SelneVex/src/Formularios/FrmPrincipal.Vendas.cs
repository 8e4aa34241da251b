/*
 * Handles the sales tabs of the main form: listing and acting on sales, voiding pending numbers,
 * confirming card payments, printing the daily summary, and the accountant's settings and exports.
 * Most sale actions follow the same path: take the selected grid row, reread the sale from the
 * database by PDV, series and number, build the fiscal solution for that sale's model and PDV, run
 * one call, and show the returned Retorno. Success or failure is judged by ValidarSucessoRetorno.
 * On failure the returned message is shown with an error icon; on success a fixed text is shown.
 * Lists are then queried again so the grids show the new state. Exceptions are logged and shown as
 * messages, except in the few handlers without a try block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using MetroFramework.Forms;
using MineTra;
using MineTra.Excecoes;
using MineTra.Objetos;
using DradaRen.Entidades;
using DradaRen.Persistencia.Servicos;
using DradaRen.Solucao;
using Funcoes = SelneVex.Utils.Funcoes;
using Pdv = DradaRen.Objetos.Pdv;

namespace SelneVex.Formularios
{
    /// <summary>
    /// Eventos das abas Consulta vendas, Inutilização, Confirmação de pagamento, Movimentação e Contabilista.
    /// Cada ação sobre uma venda usa a solução fiscal do modelo dela (59 SAT, os demais NFC-e) e o PDV que a emitiu.
    /// </summary>
    public partial class FrmPrincipal : MetroForm
    {
        /// <summary>
        /// A venda selecionada, relida do banco pelo PDV, série e número (como o serviço a obtém antes de agir sobre ela).
        /// </summary>
        private Venda ObterVendaSelecionada()
        {
            // If no row is selected, the user is told and null is returned; every caller simply
            // returns on null.
            Venda venda = ObterSelecionado<Venda>(grdVendas);
            if (venda == null)
            {
                Funcoes.ExibirMensagem(this, "Selecione uma venda.", MessageBoxIcon.Information);
                return null;
            }
            // The grid row only supplies the keys; actions then run on the freshly read record,
            // not on the possibly stale row object.
            return new VendaService().Obter(venda.numeroPdv, venda.serieDocumento.serie, venda.serieDocumento.numero);
        }

        private void ExibirRetorno(Retorno retorno, string mensagemSucesso)
        {
            // One check picks both the text and the icon: the caller's fixed success text with the
            // information icon, or the returned message with the error icon.
            bool sucesso = retorno.ValidarSucessoRetorno();
            Funcoes.ExibirMensagem(this, sucesso ? mensagemSucesso : retorno.mensagem, sucesso ? MessageBoxIcon.Information : MessageBoxIcon.Error);
        }

        /// <summary>
        /// Executa a ação da solução fiscal sobre a venda, mostra o que voltou e consulta as vendas de novo.
        /// </summary>
        private void ExecutarAcaoVenda(Venda venda, Func<SolucaoFiscal, Retorno> acao, string mensagemSucesso)
        {
            try
            {
                // The solution is built for each call from the sale's own model and PDV, so sales
                // from different PDVs or models in the same grid each go to their own solution.
                ExibirRetorno(acao(CriarSolucao(venda.modelo, venda.numeroPdv)), mensagemSucesso);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Funcoes.ExibirMensagem(this, ex.Message, MessageBoxIcon.Error);
            }
            // Runs after both success and exception, so the grid is always requeried once the
            // action ends.
            ConsultarVendas(false);
        }

        #region ...Consulta vendas...

        private void btnVendaConsultar_Click(object sender, EventArgs e)
        {
            ConsultarVendas(true);
        }

        private void btnVendaCancelar_Click(object sender, EventArgs e)
        {
            // Leaves the tab as CarregarAbaVenda sets it up.
            CarregarAbaVenda();
        }

        private void grdVendas_SelectionChanged(object sender, EventArgs e)
        {
            Venda venda = ObterSelecionado<Venda>(grdVendas);
            // Null-conditional access clears both boxes when the selection becomes empty, instead
            // of leaving the previous sale's data.
            txbVendaChave.Text = venda?.chaveAutorizacao;
            txbVendaInformacoes.Text = venda?.informacaoRetornoEnvio;
        }

        private void ExibirDetalhamentoVenda()
        {
            Venda venda = ObterSelecionado<Venda>(grdVendas);
            if (venda == null)
            {
                return;
            }
            // The detail dialog receives the cancellation key and cancellation CF-e number, not
            // the authorization key.
            using (FrmDetalhamentoVenda detalhamento = new FrmDetalhamentoVenda(venda.chaveCancelamento, venda.numeroCfeCancelamento))
            {
                detalhamento.ShowDialog(this);
            }
        }

        private void grdVendas_DoubleClick(object sender, EventArgs e)
        {
            ExibirDetalhamentoVenda();
        }

        private void grdVendas_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                ExibirDetalhamentoVenda();
            }
        }

        private void btnVendaImpressao_Click(object sender, EventArgs e)
        {
            Venda venda = ObterVendaSelecionada();
            if (venda == null)
            {
                return;
            }
            // Printing uses the reread sale and a solution matching its model and PDV, plus a new
            // progress form for the dialog.
            using (FrmImprimirVias vias = new FrmImprimirVias(CriarSolucao(venda.modelo, venda.numeroPdv), venda, new FrmProgresso()))
            {
                vias.ShowDialog(this);
            }
        }

        private void btnCancelarVenda_Click(object sender, EventArgs e)
        {
            Venda venda = ObterVendaSelecionada();
            if (venda == null)
            {
                return;
            }
            using (FrmJustificativaCancelamento justificativa = new FrmJustificativaCancelamento())
            {
                // The justification is stored on the reread sale so the cancellation call receives
                // it inside the sale object.
                venda.justificativaCancelamento = justificativa.ConsultaJustificativa(venda.numeroDocumento, venda.chaveAutorizacao);
            }
            // An empty or whitespace justification is treated as the user giving up, and nothing
            // is sent.
            if (string.IsNullOrWhiteSpace(venda.justificativaCancelamento))
            {
                return;
            }
            ExecutarAcaoVenda(venda, solucao => solucao.RealizarCancelamento(venda), "Venda cancelada com sucesso");
        }

        private void btnVendaInutilizar_Click(object sender, EventArgs e)
        {
            Venda venda = ObterSelecionado<Venda>(grdVendas);
            using (FrmInutiliza inutiliza = new FrmInutiliza())
            {
                // Works without a selection: 0 is passed for both PDV and fiscal document number,
                // and the dialog takes it from there.
                Retorno retorno = inutiliza.ExecutaProcessoInutilizacao(venda?.numeroPdv ?? 0, venda?.numeroDocumentoFiscal ?? 0);
                // Only a failed result that carries a message is shown; a success or a null result
                // produces no message here.
                if (retorno != null && !retorno.ValidarSucessoRetorno() && !string.IsNullOrWhiteSpace(retorno.mensagem))
                {
                    Funcoes.ExibirMensagem(this, retorno.mensagem, MessageBoxIcon.Error);
                }
            }
            // Requeried even if the dialog did nothing, so a number voided in it disappears from
            // the list.
            ConsultarVendas(false);
        }

        private void btnVendaEnviarEmail_Click(object sender, EventArgs e)
        {
            Venda venda = ObterVendaSelecionada();
            if (venda == null)
            {
                return;
            }
            string email;
            using (FrmEmailVenda emailVenda = new FrmEmailVenda())
            {
                // An empty address means the email dialog was abandoned, and nothing is sent.
                email = emailVenda.ConsultaEmail();
            }
            if (string.IsNullOrWhiteSpace(email))
            {
                return;
            }
            // EnviarEmailVenda mantém o código 1 mesmo quando o envio falha e traz só a mensagem dele.
            Retorno retorno = CriarSolucao(venda.modelo, venda.numeroPdv).EnviarEmailVenda(venda.numeroPdv, venda.serieDocumento.numero, venda.serieDocumento.serie, email);
            // Because the result still passes the success check, any non-empty message returned is
            // shown with the information icon in place of the fixed text.
            ExibirRetorno(retorno, string.IsNullOrWhiteSpace(retorno.mensagem) ? "Email enviado com sucesso" : retorno.mensagem);
        }

        private void btnReenviarVenda_Click(object sender, EventArgs e)
        {
            Venda venda = ObterVendaSelecionada();
            if (venda == null)
            {
                return;
            }
            // Resends the reread sale through its solution; the result and refresh follow the
            // shared path.
            ExecutarAcaoVenda(venda, solucao => solucao.TransmitirVenda(venda), "Venda transmitida com sucesso");
        }

        private void btnResolverNota_Click(object sender, EventArgs e)
        {
            Venda venda = ObterVendaSelecionada();
            if (venda == null)
            {
                return;
            }
            ExecutarAcaoVenda(venda, solucao => solucao.ResolverNota(venda), "Venda resolvida com sucesso");
        }

        private void btnConsultarChave_Click(object sender, EventArgs e)
        {
            using (FrmConsultaChave consulta = new FrmConsultaChave())
            {
                // The key comes from the key box, which the selection handler fills with the
                // selected sale's authorization key.
                consulta.RealizarConsultaChave(Funcoes.GetTexto(txbVendaChave));
            }
        }

        #endregion

        #region ...Inutilização...

        private void btnConsultarPendenciaInutilizacao_Click(object sender, EventArgs e)
        {
            try
            {
                // With no PDV chosen the cast yields null, which is passed to the service as the
                // filter.
                List<Venda> pendentes = new VendaService().ListarPendentesInutilizacao(dtpInutilizacaoDataInicial.Value, dtpInutilizacaoDataFinal.Value, cbxInutilizacaoPdv.SelectedItem as Pdv);
                // The list is bound even when empty, which clears rows left from an earlier query.
                inutilizacaoBindingSource.DataSource = pendentes;
                if (pendentes.Count == 0)
                {
                    Funcoes.ExibirMensagem(this, "Nenhuma numeração pendente de inutilização.", MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Funcoes.ExibirMensagem(this, ex.Message, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Inutiliza, uma a uma, as numerações pendentes listadas.
        /// </summary>
        private void btnInutilizacaoExecutar_Click(object sender, EventArgs e)
        {
            // Works on the list bound by the last query rather than querying again; after the
            // tab's cancel button the list is empty, so this returns at once.
            List<Venda> pendentes = inutilizacaoBindingSource.DataSource as List<Venda>;
            if (pendentes == null || pendentes.Count == 0 || !Funcoes.RealizarConfirmacao(this, $"Deseja inutilizar as {pendentes.Count} numerações pendentes?"))
            {
                return;
            }
            List<string> erros = new List<string>();
            foreach (Venda venda in pendentes)
            {
                // A failure does not stop the loop, so each pending number is attempted once.
                Retorno retorno = CriarSolucao(venda.modelo, venda.numeroPdv).RealizarInutilizacao(venda);
                if (!retorno.ValidarSucessoRetorno())
                {
                    // Each failure becomes one line made of the document number and the returned
                    // message. For example, if 3 numbers are pending and 1 fails, that single line
                    // is shown with the error icon and the other 2 stay voided.
                    erros.Add($"{venda.numeroDocumento} - {retorno.mensagem}");
                }
            }
            Funcoes.ExibirMensagem(this, erros.Count > 0 ? string.Join("\r\n", erros) : "Numerações inutilizadas com sucesso", erros.Count > 0 ? MessageBoxIcon.Error : MessageBoxIcon.Information);
            // Reruns the pending query with the same filters, so only numbers still pending remain
            // listed.
            btnConsultarPendenciaInutilizacao_Click(sender, e);
        }

        private void btnInutilizacaoCancelar_Click(object sender, EventArgs e)
        {
            // A new empty list, so the execute button then finds nothing to void.
            inutilizacaoBindingSource.DataSource = new List<Venda>();
            dtpInutilizacaoDataInicial.Value = DateTime.Now.Date;
            dtpInutilizacaoDataFinal.Value = DateTime.Now.Date;
        }

        #endregion

        #region ...Confirmação de pagamento...

        private void btnConfPagamentoPesquisar_Click(object sender, EventArgs e)
        {
            try
            {
                // The sale list for payment confirmation is filtered by period and the chosen PDV,
                // which is null when none is chosen.
                ConfPagamentoVendasbindingSource.DataSource = new VendaService().Listar(dtpConfPagamentoDataInicial.Value, dtpConfPagamentoDataFinal.Value, cbxConfPagamentoPdv.SelectedItem as Pdv, "", true);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Funcoes.ExibirMensagem(this, ex.Message, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Unlike ObterVendaSelecionada, returns the grid object itself without reading it again
        /// from the database.
        /// </summary>
        private Venda ObterVendaConfirmacaoPagamento()
        {
            Venda venda = ObterSelecionado<Venda>(grdConfPagamentoVendas);
            if (venda == null)
            {
                Funcoes.ExibirMensagem(this, "Selecione uma venda.", MessageBoxIcon.Information);
            }
            return venda;
        }

        private void btnConfPagamentoConfirmacao_Click(object sender, EventArgs e)
        {
            Venda venda = ObterVendaConfirmacaoPagamento();
            if (venda == null)
            {
                return;
            }
            // Confirmation runs on the row object as listed and then the same search is repeated
            // to refresh the grid.
            ExibirRetorno(CriarSolucao(venda.modelo, venda.numeroPdv).RealizarConfirmacaoPagamentoCartao(venda), "Pagamento confirmado com sucesso");
            btnConfPagamentoPesquisar_Click(sender, e);
        }

        /// <summary>
        /// Reenvia ao MF-e os pagamentos informados manualmente na venda selecionada.
        /// </summary>
        private void btnConfPagamentoReenvio_Click(object sender, EventArgs e)
        {
            Venda venda = ObterVendaConfirmacaoPagamento();
            if (venda == null)
            {
                return;
            }
            ExibirRetorno(CriarSolucao(venda.modelo, venda.numeroPdv).AtualizarPagamentosManuais(venda), "Pagamentos reenviados com sucesso");
            // Refreshes the list so the changed payment state is shown.
            btnConfPagamentoPesquisar_Click(sender, e);
        }

        private void btnConfPagamentoCancelar_Click(object sender, EventArgs e)
        {
            ConfPagamentoVendasbindingSource.DataSource = new List<Venda>();
            dtpConfPagamentoDataInicial.Value = DateTime.Now.Date;
            dtpConfPagamentoDataFinal.Value = DateTime.Now.Date;
        }

        #endregion

        #region ...Movimentação...

        private void btnImprimirExtratoFechamento_Click(object sender, EventArgs e)
        {
            Pdv pdv = cbxPdvFechamento.SelectedItem as Pdv;
            if (pdv == null)
            {
                // The daily summary needs a specific PDV, so nothing runs without one.
                Funcoes.ExibirMensagem(this, "Selecione um PDV.", MessageBoxIcon.Information);
                return;
            }
            try
            {
                // The service receives the configured solution type rather than one derived from a
                // sale, since no sale is involved here.
                ExibirRetorno(new MovimentoDiarioService().ImprimirResumoDiario(pdv, dptDataMovimentoFechamento.Value, configuracao.tipoSolucao), "Extrato enviado para impressão");
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Funcoes.ExibirMensagem(this, ex.Message, MessageBoxIcon.Error);
            }
        }

        private void btnCancelarExtratoFechamento_Click(object sender, EventArgs e)
        {
            // Index -1 clears the PDV choice, so the print button asks for a PDV again.
            cbxPdvFechamento.SelectedIndex = -1;
            dptDataMovimentoFechamento.Value = DateTime.Now.Date;
        }

        #endregion

        #region ...Contabilista...

        private void btnContabilistaSalvar_Click(object sender, EventArgs e)
        {
            // The email is optional: an empty box skips validation, and only a non-empty invalid
            // address blocks saving.
            if (!string.IsNullOrWhiteSpace(txbContabilistaEmail.Text) && !MineTra.Funcoes.ValidarEmail(Funcoes.GetTexto(txbContabilistaEmail)))
            {
                Funcoes.ExibirMensagemComFoco(this, "Email do contabilista inválido.", txbContabilistaEmail, MessageBoxIcon.Error);
                return;
            }
            try
            {
                string diretorio = Funcoes.GetTexto(txbContabilistaDiretorio);
                if (!string.IsNullOrWhiteSpace(diretorio))
                {
                    // Passed by ref, so the value saved below is the directory text as that call
                    // leaves it; an empty directory skips the call and is saved empty.
                    MineTra.Funcoes.ValidarContraBarraDiretorio(ref diretorio);
                }
                ParametroService parametros = new ParametroService();
                // Directory, accountant email and copy email are saved as three separate
                // parameters, in this order.
                parametros.Salvar(new Parametro(Constantes.PARAMETRO_DIRETORIO_CONTABILISTA, diretorio));
                parametros.Salvar(new Parametro(Constantes.PARAMETRO_EMAIL_CONTABILISTA, Funcoes.GetTexto(txbContabilistaEmail)));
                parametros.Salvar(new Parametro(Constantes.PARAMETRO_EMAIL_COPIA, Funcoes.GetTexto(txtEmailCopia)));
                // Reloads the tab so the fields show the stored values, including the adjusted
                // directory.
                CarregarAbaContabilista();
                Funcoes.ExibirMensagem(this, "Dados do contabilista salvos com sucesso", MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Funcoes.ExibirMensagem(this, ex.Message, MessageBoxIcon.Error);
            }
        }

        private void btnContabilistaCancelar_Click(object sender, EventArgs e)
        {
            CarregarAbaContabilista();
        }

        private void btnContabilistaDiretorio_Click(object sender, EventArgs e)
        {
            SelecionarDiretorio("Selecione o diretório do contabilista", txbContabilistaDiretorio);
        }

        /// <summary>
        /// Grava o PDF do relatório de vendas do período e PDV escolhidos no diretório do contabilista
        /// (parâmetro 2) e o mostra.
        /// </summary>
        private void btnGerarRelatorio_Click(object sender, EventArgs e)
        {
            try
            {
                Pdv pdv = cbxContabilistaPDV.SelectedItem as Pdv;
                // The same company name, period and PDV go both to the form's constructor and to
                // GerarPDF; company and PDV may be null.
                using (FrmRelatorio relatorio = new FrmRelatorio(empresa?.razaoSocial, dtpContabilistaDataInicial.Value, dtpContabilistaDataFinal.Value, pdv))
                {
                    string arquivo = relatorio.GerarPDF(empresa?.razaoSocial, dtpContabilistaDataInicial.Value, dtpContabilistaDataFinal.Value, pdv);
                    // The path returned by GerarPDF is logged before the report is shown.
                    log.Info($"Relatório de vendas gerado em {arquivo}");
                    relatorio.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Funcoes.ExibirMensagem(this, $"Não foi possível gerar o relatório! {ex.Message}", MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Gera no diretório do contabilista o arquivo com os XMLs das vendas e inutilizações do período e PDV
        /// escolhidos e, havendo email do contabilista, o envia com o relatório de vendas.
        /// </summary>
        private void btnContabilistaGerar_Click(object sender, EventArgs e)
        {
            try
            {
                Pdv pdv = cbxContabilistaPDV.SelectedItem as Pdv;
                // No PDV chosen becomes id 0; the dates are cut to their day part; the last flag
                // is true only when the configured solution type is SAT.
                Retorno retorno = DradaRen.Utils.Funcoes.GerarArquivoXmlContabilista(pdv?.id ?? 0, dtpContabilistaDataInicial.Value.Date,
                    dtpContabilistaDataFinal.Value.Date, DradaRen.Objetos.Enums.TSolucao.SAT.Equals(configuracao.tipoSolucao));
                // The returned message is used as the success text too, so both outcomes show what
                // the generator reported, with only the icon differing.
                ExibirRetorno(retorno, retorno.mensagem);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Funcoes.ExibirMensagem(this, ex.Message, MessageBoxIcon.Error);
            }
        }

        #endregion
    }
}
