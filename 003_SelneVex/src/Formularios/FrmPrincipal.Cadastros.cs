/*
 * Edit handlers for the registration tabs of the main form. Every save follows the same order:
 * check the fields, build the entity from the controls, call the matching service, reload the tab,
 * then report. Any exception is logged through log and shown as a message. Edit, double-click and
 * Enter all copy the current grid row into the fields through ObterSelecionado. After some saves,
 * other tabs are reloaded as well, because their combos list the records just changed. The printer
 * and payment-method combos also enable or clear dependent fields as their selection changes.
 */
using System;
using System.Windows.Forms;
using MetroFramework.Forms;
using MineTra.Excecoes;
using SelneVex.Utils;
using DradaRen.Entidades;
using DradaRen.Objetos.Enums;
using DradaRen.Persistencia.Servicos;
using Pdv = DradaRen.Objetos.Pdv;

namespace SelneVex.Formularios
{
    /// <summary>
    /// Eventos das abas de cadastro: impressoras, séries, PDVs, formas de pagamento, alíquotas,
    /// adquirentes, P.O.S. e usuários. Salvar valida, grava pelo serviço do DradaRen e recarrega a aba;
    /// editar (botão, duplo clique ou Enter na grade) traz a linha selecionada para os campos.
    /// </summary>
    public partial class FrmPrincipal : MetroForm
    {
        /// <summary>
        /// Gives the object bound to the grid's current row as T. It gives null when no row is
        /// current or when the row holds another type, so every caller can simply return on null.
        /// </summary>
        private T ObterSelecionado<T>(DataGridView grade) where T : class
        {
            return grade.CurrentRow?.DataBoundItem as T;
        }

        #region ...Impressoras...

        private void SelecionarImpressora()
        {
            // With no current row, nothing is copied and the fields keep what they had.
            Impressora impressora = ObterSelecionado<Impressora>(grdImpressoras);
            if (impressora == null)
            {
                return;
            }
            txbImpressoraId.Text = impressora.id.ToString();
            // SelectedItem is set for the manufacturer first. Its change handler rebuilds the
            // model list, so the model assigned on the next line must already be in that list.
            cbxImpressoraFabricante.SelectedItem = impressora.fabricante;
            cbxImpressoraModelo.SelectedItem = impressora.modelo;
            txbImpressoraIp.Text = impressora.ip;
            txbImpressoraPorta.Text = impressora.porta;
            txbImpressoraPortaServico.Text = impressora.portaServico;
            txbImpressoraNumeroColunas.Text = impressora.numeroColunas.ToString();
            chkImpressaoA4.Checked = impressora.impressaoA4;
            chkImpressaoPDF.Checked = impressora.impressaoPdf;
            chkImpressaoSpool.Checked = impressora.impressaoSpool;
            chkAvancarPapel.Checked = impressora.avancarPapel;
            txbImpressoraDiretorioPDF.Text = impressora.diretorioPdf;
        }

        /// <summary>
        /// Only the manufacturer is required, plus the PDF directory when PDF output is on. Every
        /// other field is saved as typed.
        /// </summary>
        private void btnImpressoraSalvar_Click(object sender, EventArgs e)
        {
            if (cbxImpressoraFabricante.SelectedItem == null)
            {
                Funcoes.ExibirMensagem(this, "Selecione o fabricante da impressora.", MessageBoxIcon.Error);
                return;
            }
            // The directory check runs only when PDF output is checked. Without PDF, an empty
            // directory is accepted.
            if (chkImpressaoPDF.Checked && string.IsNullOrWhiteSpace(Funcoes.GetTexto(txbImpressoraDiretorioPDF)))
            {
                Funcoes.ExibirMensagemComFoco(this, "Informe o diretório dos PDFs.", txbImpressoraDiretorioPDF, MessageBoxIcon.Error);
                return;
            }
            try
            {
                Impressora impressora = new Impressora();
                impressora.id = Funcoes.GetTextoNumerico(txbImpressoraId);
                impressora.fabricante = cbxImpressoraFabricante.SelectedItem.ToString();
                // When the model combo has no selection, SelectedItem is null, the pattern fails
                // and NENHUM is stored.
                impressora.modelo = cbxImpressoraModelo.SelectedItem is TModeloImpressora modelo ? modelo : TModeloImpressora.NENHUM;
                impressora.ip = Funcoes.GetTexto(txbImpressoraIp);
                impressora.porta = Funcoes.GetTexto(txbImpressoraPorta);
                impressora.portaServico = Funcoes.GetTexto(txbImpressoraPortaServico);
                impressora.numeroColunas = Funcoes.GetTextoNumerico(txbImpressoraNumeroColunas);
                impressora.impressaoA4 = chkImpressaoA4.Checked;
                impressora.impressaoPdf = chkImpressaoPDF.Checked;
                impressora.impressaoSpool = chkImpressaoSpool.Checked;
                impressora.avancarPapel = chkAvancarPapel.Checked;
                impressora.diretorioPdf = Funcoes.GetTexto(txbImpressoraDiretorioPDF);
                // Service errors, including validation thrown by ImpressoraService, land in the
                // catch below. In that case the tabs are not reloaded and the typed fields stay.
                new ImpressoraService().Salvar(impressora);
                CarregarAbaImpressora();
                // The PDV tab is reloaded too, because its printer combo holds Impressora objects
                // and must show the saved one.
                CarregarAbaPdv();
                Funcoes.ExibirMensagem(this, "Impressora salva com sucesso", MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Funcoes.ExibirMensagem(this, ex.Message, MessageBoxIcon.Error);
            }
        }

        private void btnImpressoraCancelar_Click(object sender, EventArgs e)
        {
            CarregarAbaImpressora();
        }

        private void btnImpressoraEditar_Click(object sender, EventArgs e)
        {
            SelecionarImpressora();
        }

        private void grdImpressoras_DoubleClick(object sender, EventArgs e)
        {
            SelecionarImpressora();
        }

        private void grdImpressoras_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                SelecionarImpressora();
            }
        }

        private void btnImpressoraExcluir_Click(object sender, EventArgs e)
        {
            Impressora impressora = ObterSelecionado<Impressora>(grdImpressoras);
            // The || short-circuits, so with no selection the confirmation is never shown. A
            // declined confirmation also aborts before anything is deleted.
            if (impressora == null || !Funcoes.RealizarConfirmacao(this, $"Deseja excluir a impressora {impressora}?"))
            {
                return;
            }
            try
            {
                new ImpressoraService().Excluir(impressora);
                // Only the printer tab is reloaded after a delete, unlike save, which also reloads
                // the PDV tab.
                CarregarAbaImpressora();
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Funcoes.ExibirMensagem(this, ex.Message, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Impressão em PDF, A4 e spool são formas de saída excludentes: marcar uma desmarca as outras.
        /// </summary>
        private void chkImpressaoPDF_Click(object sender, EventArgs e)
        {
            // In a CheckBox Click handler, Checked already holds the new state. Setting Checked
            // from code does not raise Click, so these three handlers never call each other.
            if (chkImpressaoPDF.Checked)
            {
                chkImpressaoA4.Checked = false;
                chkImpressaoSpool.Checked = false;
            }
            // The directory field and its browse button follow the PDF box in both directions:
            // unchecking PDF disables them again.
            txbImpressoraDiretorioPDF.Enabled = chkImpressaoPDF.Checked;
            btnSelecionarDiretorioPDFImpressao.Enabled = chkImpressaoPDF.Checked;
        }

        private void chkImpressaoA4_Click(object sender, EventArgs e)
        {
            if (chkImpressaoA4.Checked)
            {
                chkImpressaoPDF.Checked = false;
                chkImpressaoSpool.Checked = false;
            }
        }

        private void chkImpressaoSpool_Click(object sender, EventArgs e)
        {
            if (chkImpressaoSpool.Checked)
            {
                chkImpressaoPDF.Checked = false;
                chkImpressaoA4.Checked = false;
            }
        }

        /// <summary>
        /// O modelo segue o fabricante: só os modelos cujo nome começa pelo fabricante (e NENHUM).
        /// </summary>
        private void cbxImpressoraFabricante_SelectedIndexChanged(object sender, EventArgs e)
        {
            string fabricante = cbxImpressoraFabricante.SelectedItem?.ToString();
            // SelectedItem can be null when the list is cleared or nothing is chosen. The model
            // list is then left as it was.
            if (fabricante == null)
            {
                return;
            }
            // The list is emptied first so models of the previously chosen manufacturer do not
            // remain.
            cbxImpressoraModelo.Items.Clear();
            foreach (TModeloImpressora modelo in Enum.GetValues(typeof(TModeloImpressora)))
            {
                // The underscore keeps prefixes apart. With manufacturer "AB", AB_X is listed but
                // ABC_X is not. NENHUM is always added, so every manufacturer offers the network
                // option.
                if (modelo.ToString().StartsWith(fabricante + "_") || modelo == TModeloImpressora.NENHUM)
                {
                    cbxImpressoraModelo.Items.Add(modelo);
                }
            }
            SelecionarPrimeiroElemento(cbxImpressoraModelo);
        }

        /// <summary>
        /// Sem modelo (NENHUM) a impressora é usada pela rede: IP e porta só valem nesse caso.
        /// </summary>
        private void cbxImpressoraModelo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Equals compares the boxed enum with the selected item. A null selection gives false,
            // so IP and port are disabled when no model is chosen.
            bool rede = TModeloImpressora.NENHUM.Equals(cbxImpressoraModelo.SelectedItem);
            txbImpressoraIp.Enabled = rede;
            txbImpressoraPorta.Enabled = rede;
        }

        private void btnSelecionarDiretorioPDFImpressao_Click(object sender, EventArgs e)
        {
            SelecionarDiretorio("Selecione o diretório dos PDFs", txbImpressoraDiretorioPDF);
        }

        /// <summary>
        /// One FolderBrowserDialog is shared by every caller, so its description is set again on
        /// each call. If the dialog is cancelled, the field keeps its previous text.
        /// </summary>
        private void SelecionarDiretorio(string descricao, MetroFramework.Controls.MetroTextBox campo)
        {
            fbdDiretorio.Description = descricao;
            fbdDiretorio.RootFolder = Environment.SpecialFolder.MyComputer;
            if (fbdDiretorio.ShowDialog() == DialogResult.OK)
            {
                campo.Text = fbdDiretorio.SelectedPath;
            }
        }

        #endregion

        #region ...Séries...

        private void SelecionarSerie()
        {
            // Series come from grdSerieNFCe, whatever model they belong to.
            SerieDocumento serie = ObterSelecionado<SerieDocumento>(grdSerieNFCe);
            if (serie == null)
            {
                return;
            }
            txbSerieNFCeId.Text = serie.id.ToString();
            txbSerieNFCe.Text = serie.serie.ToString();
            txbNumeroNota.Text = serie.numero.ToString();
            // The combo items are text that begins with the model number and a space, so model 12
            // matches an item starting "12 ". The loop has no break, so the last match wins. With
            // no match, the previous selection stays.
            foreach (object item in cbxSerieModeloDocumento.Items)
            {
                if (item.ToString().StartsWith(serie.modelo + " "))
                {
                    cbxSerieModeloDocumento.SelectedItem = item;
                }
            }
        }

        private void btnSerieSalvar_Click(object sender, EventArgs e)
        {
            // Index 0 is refused as well as -1, so the first item of the combo never counts as a
            // chosen model.
            if (cbxSerieModeloDocumento.SelectedIndex <= 0)
            {
                Funcoes.ExibirMensagem(this, "Selecione o modelo do documento.", MessageBoxIcon.Error);
                return;
            }
            // The series and number must both be filled. The first check that fails stops the
            // save.
            if (!Funcoes.ValidarPreenchimento(this, txbSerieNFCe) || !Funcoes.ValidarPreenchimento(this, txbNumeroNota))
            {
                return;
            }
            try
            {
                SerieDocumento serie = new SerieDocumento();
                serie.id = Funcoes.GetTextoNumerico(txbSerieNFCeId);
                // The model is read from the first two characters of the combo text, so an item
                // "12 …" yields 12. Text shorter than two characters or not numeric throws, and
                // the catch below reports it.
                serie.modelo = Convert.ToInt32(cbxSerieModeloDocumento.Text.Substring(0, 2));
                serie.serie = Funcoes.GetTextoNumerico(txbSerieNFCe);
                // The number is parsed as a long, so text that is not an integer raises
                // FormatException, which is handled by the catch.
                serie.numero = long.Parse(Funcoes.GetTexto(txbNumeroNota));
                new SerieDocumentoService().Salvar(serie);
                CarregarAbaSerieDocumento();
                // The PDV series combos are rebuilt so they offer the saved series.
                CarregarCombosSeriesPdv();
                Funcoes.ExibirMensagem(this, "Série salva com sucesso", MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Funcoes.ExibirMensagem(this, ex.Message, MessageBoxIcon.Error);
            }
        }

        private void btnSerieCancelar_Click(object sender, EventArgs e)
        {
            CarregarAbaSerieDocumento();
        }

        private void btnSerieEditar_Click(object sender, EventArgs e)
        {
            SelecionarSerie();
        }

        private void grdSerieNFCe_DoubleClick(object sender, EventArgs e)
        {
            SelecionarSerie();
        }

        private void grdSerieNFCe_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                SelecionarSerie();
            }
        }

        private void btnSerieExcluir_Click(object sender, EventArgs e)
        {
            SerieDocumento serie = ObterSelecionado<SerieDocumento>(grdSerieNFCe);
            // The confirmation names both the series number and its model, since the same series
            // number can appear under different models.
            if (serie == null || !Funcoes.RealizarConfirmacao(this, $"Deseja excluir a série {serie.serie} do modelo {serie.modelo}?"))
            {
                return;
            }
            try
            {
                new SerieDocumentoService().Excluir(serie);
                CarregarAbaSerieDocumento();
                // The PDV series combos are refreshed after a delete as well, so a removed series
                // is no longer offered.
                CarregarCombosSeriesPdv();
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Funcoes.ExibirMensagem(this, ex.Message, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region ...PDVs...

        private void SelecionarPdv()
        {
            Pdv pdv = ObterSelecionado<Pdv>(grdPdv);
            if (pdv == null)
            {
                return;
            }
            // The PDV fields are cleared first so values left from a previously edited PDV do not
            // mix with this one.
            LimparPdv();
            txbPdvId.Text = pdv.id.ToString();
            SelecionarEquipamentoPdv(pdv.equipamento);
            // Each series is passed with its own combo and the text box beside it. The SAT, NFC-e
            // and NF-e series are handled independently and any of them may be null.
            SelecionarSerieNotaPDv(pdv.serieSat, cbxPdvSerieSat, txbPdvUltimoSat);
            SelecionarSerieNotaPDv(pdv.serieNfce, cbxPdvSerieNfce, txbPdvUltimoNfce);
            SelecionarSerieNotaPDv(pdv.serieNfe, cbxPdvSerieNfe, txbPdvUltimaNfe);
            SelecionarPdvImpressora(pdv.impressora);
        }

        /// <summary>
        /// O número do PDV vem da sequência (txbPdvId só mostra o do PDV em edição); um PDV já gravado é lido
        /// de novo para manter contadores e licença. SAT exige equipamento e série SAT; NFC-e, a série NFC-e.
        /// </summary>
        private void btnPdvSalvar_Click(object sender, EventArgs e)
        {
            // The mode is taken from whether the equipment combo is enabled, so the state other
            // code gives that control decides between SAT and NFC-e here.
            bool sat = cbxPdvEquipamento.Enabled;
            // SAT mode needs the equipment and the SAT series. Otherwise only the NFC-e series is
            // checked, and the NF-e series stays optional.
            if (sat ? !Funcoes.ValidarPreenchimento(this, cbxPdvEquipamento) || !Funcoes.ValidarPreenchimento(this, cbxPdvSerieSat)
                    : !Funcoes.ValidarPreenchimento(this, cbxPdvSerieNfce))
            {
                return;
            }
            try
            {
                PdvService pdvService = new PdvService();
                // An empty id means a new PDV, stamped with the current time for installation and
                // the last license check. Otherwise the stored record is loaded, so fields this
                // form does not show keep their saved values.
                Pdv pdv = string.IsNullOrWhiteSpace(Funcoes.GetTexto(txbPdvId))
                    ? new Pdv(empresa) { dataHoraInstalacao = DateTime.Now, dataUltimaVerificacaoAtualizacaoLicenca = DateTime.Now }
                    : pdvService.Obter(Funcoes.GetTextoNumerico(txbPdvId));
                // The company is assigned on both paths, including a PDV loaded from the service.
                pdv.empresa = empresa;
                // The four assignments clear the fields of the mode not in use. A SAT PDV is saved
                // without NFC-e or NF-e series, and an NFC-e PDV without equipment or SAT series.
                pdv.equipamento = sat ? cbxPdvEquipamento.SelectedItem as Equipamento : null;
                pdv.serieSat = sat ? cbxPdvSerieSat.SelectedItem as SerieDocumento : null;
                pdv.serieNfce = sat ? null : cbxPdvSerieNfce.SelectedItem as SerieDocumento;
                pdv.serieNfe = sat ? null : cbxPdvSerieNfe.SelectedItem as SerieDocumento;
                // The printer is optional. A combo with no selection saves null.
                pdv.impressora = cbxPdvImpressora.SelectedItem as Impressora;
                pdvService.Salvar(pdv);
                CarregarAbaPdv();
                Funcoes.ExibirMensagem(this, "PDV salvo com sucesso", MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Funcoes.ExibirMensagem(this, ex.Message, MessageBoxIcon.Error);
            }
        }

        private void btnPdvCancelar_Click(object sender, EventArgs e)
        {
            CarregarAbaPdv();
        }

        private void btnPdvEditar_Click(object sender, EventArgs e)
        {
            SelecionarPdv();
        }

        private void grdPdv_DoubleClick(object sender, EventArgs e)
        {
            SelecionarPdv();
        }

        private void grdPdv_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                SelecionarPdv();
            }
        }

        private void btnPdvExcluir_Click(object sender, EventArgs e)
        {
            Pdv pdv = ObterSelecionado<Pdv>(grdPdv);
            // The PDV is identified by its id in the prompt.
            if (pdv == null || !Funcoes.RealizarConfirmacao(this, $"Deseja excluir o PDV {pdv.id}?"))
            {
                return;
            }
            try
            {
                new PdvService().Excluir(pdv);
                CarregarAbaPdv();
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Funcoes.ExibirMensagem(this, ex.Message, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region ...Formas de pagamento...

        private void SelecionarFormaPagamento()
        {
            FormaPagamento forma = ObterSelecionado<FormaPagamento>(grdFormasPagamento);
            if (forma == null)
            {
                return;
            }
            txbFormaId.Text = forma.id.ToString();
            txbFormaDescricao.Text = forma.descricao;
            chkFormaPermiteCv.Checked = forma.permiteCV;
            // The type is matched by id, not by reference, because the record's tipo is a separate
            // object from the combo items. A null tipo matches nothing and leaves the combo as it
            // was.
            foreach (object item in cbxFormaTipo.Items)
            {
                if (item is TipoFormaPagamento tipo && tipo.id == forma.tipo?.id)
                {
                    cbxFormaTipo.SelectedItem = item;
                }
            }
            // This runs after the type is set on purpose. Selecting the type fires
            // cbxFormaTipo_SelectedIndexChanged, which may clear the integration, so setting it
            // earlier would be undone.
            cbxFormaIntegracao.SelectedItem = forma.integracao;
            // The CNPJ and default P.O.S. come after the integration for the same reason: the
            // integration handler empties them when integration is null and clears the P.O.S.
            // unless it is POS.
            txbCnpjCredenciadora.Text = forma.cnpjCredenciadora;
            // As with the type, the P.O.S. is matched by id. The record's own instance is not in
            // the combo items.
            foreach (object item in cbxFormaPosPadrao.Items)
            {
                if (item is Pos pos && pos.id == forma.posPadrao?.id)
                {
                    cbxFormaPosPadrao.SelectedItem = item;
                }
            }
        }

        /// <summary>
        /// Integração, credenciadora e P.O.S. padrão só valem para os tipos cartão (03 crédito, 04 débito).
        /// </summary>
        private void cbxFormaTipo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // TipoTef() is reached only when an item is selected. A null selection gives null,
            // which is not true, so the combo is disabled.
            cbxFormaIntegracao.Enabled = (cbxFormaTipo.SelectedItem as TipoFormaPagamento)?.TipoTef() == true;
            if (!cbxFormaIntegracao.Enabled)
            {
                cbxFormaIntegracao.SelectedIndex = -1;
            }
            // The integration handler is called directly because setting SelectedIndex to -1 when
            // it is already -1 raises no event. The CNPJ and P.O.S. fields must still be
            // refreshed.
            cbxFormaIntegracao_SelectedIndexChanged(sender, e);
        }

        private void cbxFormaIntegracao_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool pos = TFormaCartao.POS.Equals(cbxFormaIntegracao.SelectedItem);
            // Any selected integration enables the credenciadora CNPJ. The P.O.S. combo needs the
            // POS integration specifically.
            txbCnpjCredenciadora.Enabled = cbxFormaIntegracao.SelectedItem != null;
            cbxFormaPosPadrao.Enabled = pos;
            if (!txbCnpjCredenciadora.Enabled)
            {
                // A disabled CNPJ field is emptied, so a save stores an empty value rather than a
                // leftover one.
                txbCnpjCredenciadora.Clear();
            }
            if (!pos)
            {
                cbxFormaPosPadrao.SelectedIndex = -1;
            }
        }

        private void btnFormaSalvar_Click(object sender, EventArgs e)
        {
            if (!Funcoes.ValidarPreenchimento(this, txbFormaDescricao))
            {
                return;
            }
            // The description is checked before the type. Each failure stops the save with its own
            // message.
            if (cbxFormaTipo.SelectedItem == null)
            {
                Funcoes.ExibirMensagem(this, "Selecione o tipo da forma de pagamento.", MessageBoxIcon.Error);
                return;
            }
            try
            {
                FormaPagamento forma = new FormaPagamento();
                // An empty id becomes null, which marks the payment method as new for the service.
                // A typed id is parsed as an int.
                forma.id = string.IsNullOrWhiteSpace(Funcoes.GetTexto(txbFormaId)) ? (int?)null : Funcoes.GetTextoNumerico(txbFormaId);
                forma.descricao = Funcoes.GetTexto(txbFormaDescricao);
                forma.permiteCV = chkFormaPermiteCv.Checked;
                forma.tipo = cbxFormaTipo.SelectedItem as TipoFormaPagamento;
                // The as-cast to a nullable enum gives null when nothing is selected, for example
                // after the type handler set the index to -1.
                forma.integracao = cbxFormaIntegracao.SelectedItem as TFormaCartao?;
                forma.cnpjCredenciadora = Funcoes.GetTexto(txbCnpjCredenciadora);
                // With no P.O.S. selected, posPadrao is saved as null.
                forma.posPadrao = cbxFormaPosPadrao.SelectedItem as Pos;
                new FormaPagamentoService().Salvar(forma);
                CarregarAbaFormasPagamento();
                Funcoes.ExibirMensagem(this, "Forma de pagamento salva com sucesso", MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Funcoes.ExibirMensagem(this, ex.Message, MessageBoxIcon.Error);
            }
        }

        private void btnFormaCancelar_Click(object sender, EventArgs e)
        {
            CarregarAbaFormasPagamento();
        }

        private void btnFormaEditar_Click(object sender, EventArgs e)
        {
            SelecionarFormaPagamento();
        }

        private void grdFormasPagamento_DoubleClick(object sender, EventArgs e)
        {
            SelecionarFormaPagamento();
        }

        private void grdFormasPagamento_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                SelecionarFormaPagamento();
            }
        }

        #endregion

        #region ...Alíquotas...

        private void SelecionarAliquota()
        {
            Aliquota aliquota = ObterSelecionado<Aliquota>(grdAliquotas);
            if (aliquota == null)
            {
                return;
            }
            txbAliquotaId.Text = aliquota.id.ToString();
            // N2 always shows two decimals in the current culture's format, so a valor of 18
            // appears as 18.00 or 18,00.
            txbAliquotaValor.Text = aliquota.valor.ToString("N2");
            chkAliquotaServico.Checked = aliquota.servico;
        }

        private void btnAliquotaSalvar_Click(object sender, EventArgs e)
        {
            if (!Funcoes.ValidarPreenchimento(this, txbAliquotaValor))
            {
                return;
            }
            // The value is read before the try block begins.
            decimal valor = Funcoes.GetTextoDecimal(txbAliquotaValor);
            try
            {
                Aliquota aliquota = new Aliquota();
                // Like the other simple cadastros, the id is read from the id field each time. An
                // edit therefore saves over the record that was loaded into the form.
                aliquota.id = Funcoes.GetTextoNumerico(txbAliquotaId);
                aliquota.valor = valor;
                aliquota.servico = chkAliquotaServico.Checked;
                new AliquotaService().Salvar(aliquota);
                CarregarAbaAliquota();
                Funcoes.ExibirMensagem(this, "Alíquota salva com sucesso", MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Funcoes.ExibirMensagem(this, ex.Message, MessageBoxIcon.Error);
            }
        }

        private void btnAliquotaCancelar_Click(object sender, EventArgs e)
        {
            CarregarAbaAliquota();
        }

        private void btnAliquotaEditar_Click(object sender, EventArgs e)
        {
            SelecionarAliquota();
        }

        private void grdAliquotas_DoubleClick(object sender, EventArgs e)
        {
            SelecionarAliquota();
        }

        private void grdAliquotas_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                SelecionarAliquota();
            }
        }

        #endregion

        #region ...Adquirentes...

        private void SelecionarAdquirente()
        {
            Adquirente adquirente = ObterSelecionado<Adquirente>(grdAdquirente);
            if (adquirente == null)
            {
                return;
            }
            txbAdquirenteId.Text = adquirente.id.ToString();
            txbAdquirenteNome.Text = adquirente.nome;
            txbAdquirenteCodigoCredenciadora.Text = adquirente.codigoCredenciadora;
            txbAdquirenteCodigoEstabelecimento.Text = adquirente.codigoEstabelecimento;
            txbAdquirenteChaveRequisicao.Text = adquirente.chaveRequisicao;
        }

        private void btnAdquirenteSalvar_Click(object sender, EventArgs e)
        {
            if (!Funcoes.ValidarPreenchimento(this, txbAdquirenteNome) || !Funcoes.ValidarPreenchimento(this, txbAdquirenteChaveRequisicao))
            {
                return;
            }
            try
            {
                // The existing adquirente is looked up in the full list by the id in the field, so
                // properties not on this form are kept. When no id matches, a new Adquirente is
                // saved.
                Adquirente adquirente = new AdquirenteService().Listar().Find(a => a.id == Funcoes.GetTextoNumerico(txbAdquirenteId)) ?? new Adquirente();
                adquirente.nome = Funcoes.GetTexto(txbAdquirenteNome);
                adquirente.codigoCredenciadora = Funcoes.GetTexto(txbAdquirenteCodigoCredenciadora);
                adquirente.codigoEstabelecimento = Funcoes.GetTexto(txbAdquirenteCodigoEstabelecimento);
                adquirente.chaveRequisicao = Funcoes.GetTexto(txbAdquirenteChaveRequisicao);
                new AdquirenteService().Salvar(adquirente);
                CarregarAbaAdquirente();
                // The P.O.S. tab is reloaded because its adquirente combo holds Adquirente
                // objects.
                CarregarAbaPos();
                Funcoes.ExibirMensagem(this, "Adquirente salvo com sucesso", MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Funcoes.ExibirMensagem(this, ex.Message, MessageBoxIcon.Error);
            }
        }

        private void btnAdquirenteCancelar_Click(object sender, EventArgs e)
        {
            CarregarAbaAdquirente();
        }

        private void btnAdquirenteEditar_Click(object sender, EventArgs e)
        {
            SelecionarAdquirente();
        }

        private void grdAdquirente_DoubleClick(object sender, EventArgs e)
        {
            SelecionarAdquirente();
        }

        /// <summary>
        /// A chave de requisição é um identificador novo, único para o adquirente.
        /// </summary>
        private void btnAdquirenteGerarChaveRequisicao_Click(object sender, EventArgs e)
        {
            // Guid.ToString() gives the 36-character hyphenated form. Each click replaces the
            // previous key in the field.
            txbAdquirenteChaveRequisicao.Text = Guid.NewGuid().ToString();
        }

        #endregion

        #region ...P.O.S....

        private void SelecionarPos()
        {
            Pos pos = ObterSelecionado<Pos>(grdPos);
            if (pos == null)
            {
                return;
            }
            // The P.O.S. id is shown in txbPosCodigo, which is also where save reads the id from.
            txbPosCodigo.Text = pos.id.ToString();
            txbPosDescricao.Text = pos.descricao;
            txbPosSerial.Text = pos.serial;
            // The adquirente is matched by id, like the payment-method combos. A P.O.S. without an
            // adquirente leaves the combo unchanged.
            foreach (object item in cbxPosAdquirente.Items)
            {
                if (item is Adquirente adquirente && adquirente.id == pos.adquirente?.id)
                {
                    cbxPosAdquirente.SelectedItem = item;
                }
            }
        }

        private void btnPosSalvar_Click(object sender, EventArgs e)
        {
            try
            {
                Pos pos = new Pos();
                pos.id = Funcoes.GetTextoNumerico(txbPosCodigo);
                pos.descricao = Funcoes.GetTexto(txbPosDescricao);
                pos.serial = Funcoes.GetTexto(txbPosSerial);
                pos.adquirente = cbxPosAdquirente.SelectedItem as Adquirente;
                // Validation happens inside the try. The thrown ValidacaoException is logged and
                // shown by the same catch as service errors, and nothing is saved.
                if (!pos.RegistroValido())
                {
                    throw new ValidacaoException("Serial e adquirente do P.O.S. devem estar preenchidos.");
                }
                new PosService().Salvar(pos);
                CarregarAbaPos();
                Funcoes.ExibirMensagem(this, "P.O.S. salvo com sucesso", MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Funcoes.ExibirMensagem(this, ex.Message, MessageBoxIcon.Error);
            }
        }

        private void btnPosCancelar_Click(object sender, EventArgs e)
        {
            CarregarAbaPos();
        }

        private void btnPosEditar_Click(object sender, EventArgs e)
        {
            SelecionarPos();
        }

        private void grdPos_DoubleClick(object sender, EventArgs e)
        {
            SelecionarPos();
        }

        private void grdPos_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                SelecionarPos();
            }
        }

        #endregion

        #region ...Usuários...

        private void SelecionarUsuario()
        {
            Usuario selecionado = ObterSelecionado<Usuario>(grdUsuarios);
            if (selecionado == null)
            {
                return;
            }
            txbUsuarioId.Text = selecionado.id.ToString();
            txbUsuarioLogin.Text = selecionado.login;
            // The stored password is copied into the field. Saving again without changing it
            // writes the same value back.
            txbUsuarioSenha.Text = selecionado.senha;
        }

        private void btnUsuarioSalvar_Click(object sender, EventArgs e)
        {
            if (!Funcoes.ValidarPreenchimento(this, txbUsuarioLogin) || !Funcoes.ValidarPreenchimento(this, txbUsuarioSenha))
            {
                return;
            }
            try
            {
                Usuario novo = new Usuario();
                novo.id = Funcoes.GetTextoNumerico(txbUsuarioId);
                // Logins are always stored in upper case, so typing "caixa" saves "CAIXA".
                novo.login = Funcoes.GetTexto(txbUsuarioLogin).ToUpper();
                novo.senha = Funcoes.GetTexto(txbUsuarioSenha);
                new UsuarioService().Salvar(novo);
                CarregarAbaUsuario();
                Funcoes.ExibirMensagem(this, "Usuário salvo com sucesso", MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Funcoes.ExibirMensagem(this, ex.Message, MessageBoxIcon.Error);
            }
        }

        private void btnUsuarioCancelar_Click(object sender, EventArgs e)
        {
            CarregarAbaUsuario();
        }

        private void btnUsuarioEditar_Click(object sender, EventArgs e)
        {
            SelecionarUsuario();
        }

        private void grdUsuarios_DoubleClick(object sender, EventArgs e)
        {
            SelecionarUsuario();
        }

        private void grdUsuarios_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                SelecionarUsuario();
            }
        }

        private void btnUsuarioExcluir_Click(object sender, EventArgs e)
        {
            Usuario selecionado = ObterSelecionado<Usuario>(grdUsuarios);
            // The confirmation shows the login, which is stored in upper case.
            if (selecionado == null || !Funcoes.RealizarConfirmacao(this, $"Deseja excluir o usuário {selecionado.login}?"))
            {
                return;
            }
            try
            {
                new UsuarioService().Excluir(selecionado);
                CarregarAbaUsuario();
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
