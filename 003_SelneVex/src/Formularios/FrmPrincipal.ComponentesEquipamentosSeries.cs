/*
 * Lays out and styles the equipment and series tab controls, binding their read-only grids and
 * wiring click and key handlers.
 */
using DradaRen;
using MineTra;
using log4net;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net.NetworkInformation;
using System.ServiceProcess;
using System.Windows.Forms;

namespace SelneVex.Formularios
{
    public partial class FrmPrincipal
    {
        /// <summary>
        /// Only the cell styles are created here, so every other control must already exist before
        /// this runs.
        /// </summary>
        private void InitializeComponentPart3()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            txbConfBancoIp.UseSelectable = true;
            txbConfBancoIp.WaterMarkColor = Color.FromArgb(109, 109, 109);
            txbConfBancoIp.WaterMarkFont = new Font("Segoe UI", 12F, FontStyle.Italic, GraphicsUnit.Pixel);
            lblConfBancoIp.AutoSize = true;
            lblConfBancoIp.Location = new Point(15, 96);
            lblConfBancoIp.Name = "lblConfBancoIp";
            lblConfBancoIp.Size = new Size(60, 19);
            lblConfBancoIp.TabIndex = 23;
            lblConfBancoIp.Text = "IP banco";
            // 
            // btnConfDiretorioMfe
            // 
            btnConfDiretorioMfe.BackgroundImage = Properties.Resources.selecionarDiretorio;
            btnConfDiretorioMfe.BackgroundImageLayout = ImageLayout.Stretch;
            btnConfDiretorioMfe.Location = new Point(530, 412);
            btnConfDiretorioMfe.Name = "btnConfDiretorioMfe";
            btnConfDiretorioMfe.Size = new Size(24, 21);
            btnConfDiretorioMfe.TabIndex = 18;
            btnConfDiretorioMfe.UseSelectable = true;
            btnConfDiretorioMfe.Click += new EventHandler(btnConfDiretorioMfe_Click);
            // 
            // btnConfDiretorioPostgre
            // 
            btnConfDiretorioPostgre.BackgroundImage = Properties.Resources.selecionarDiretorio;
            btnConfDiretorioPostgre.BackgroundImageLayout = ImageLayout.Stretch;
            btnConfDiretorioPostgre.Location = new Point(530, 353);
            btnConfDiretorioPostgre.Name = "btnConfDiretorioPostgre";
            btnConfDiretorioPostgre.Size = new Size(24, 21);
            btnConfDiretorioPostgre.TabIndex = 13;
            btnConfDiretorioPostgre.UseSelectable = true;
            btnConfDiretorioPostgre.Click += new EventHandler(btnConfDiretorioPostgre_Click);
            // 
            // btnConfSelecionarDiretorioBackup
            // 
            btnConfSelecionarDiretorioBackup.BackgroundImage = Properties.Resources.selecionarDiretorio;
            btnConfSelecionarDiretorioBackup.BackgroundImageLayout = ImageLayout.Stretch;
            btnConfSelecionarDiretorioBackup.Location = new Point(530, 383);
            btnConfSelecionarDiretorioBackup.Name = "btnConfSelecionarDiretorioBackup";
            btnConfSelecionarDiretorioBackup.Size = new Size(24, 21);
            btnConfSelecionarDiretorioBackup.TabIndex = 15;
            btnConfSelecionarDiretorioBackup.UseSelectable = true;
            btnConfSelecionarDiretorioBackup.Click += new EventHandler(btnConfSelecionarDiretorioBackup_Click);
            // 
            // btnConfSelecionarDiretorio
            // 
            btnConfSelecionarDiretorio.BackgroundImage = Properties.Resources.selecionarDiretorio;
            btnConfSelecionarDiretorio.BackgroundImageLayout = ImageLayout.Stretch;
            btnConfSelecionarDiretorio.Location = new Point(530, 323);
            btnConfSelecionarDiretorio.Name = "btnConfSelecionarDiretorio";
            btnConfSelecionarDiretorio.Size = new Size(24, 21);
            btnConfSelecionarDiretorio.TabIndex = 11;
            btnConfSelecionarDiretorio.UseSelectable = true;
            btnConfSelecionarDiretorio.Click += new EventHandler(btnConfSelecionarDiretorio_Click);
            // 
            // tpgEquipamento
            // 
            tpgEquipamento.Controls.Add(cbxEquipamentoModelo);
            tpgEquipamento.Controls.Add(PanelLayoutEquipamentos);
            tpgEquipamento.Controls.Add(txbEquipamentoAssinaturaVinculada);
            tpgEquipamento.Controls.Add(metroLabel8);
            tpgEquipamento.Controls.Add(txbEquipamentoCnpjSh);
            tpgEquipamento.Controls.Add(metroLabel7);
            tpgEquipamento.Controls.Add(txbEquipamentoVersaoLayout);
            tpgEquipamento.Controls.Add(metroLabel6);
            tpgEquipamento.Controls.Add(txbEquipamentoCodigoAtivacao);
            tpgEquipamento.Controls.Add(metroLabel5);
            tpgEquipamento.Controls.Add(txbEquipamentoPorta);
            tpgEquipamento.Controls.Add(metroLabel38);
            tpgEquipamento.Controls.Add(grdEquipamento);
            tpgEquipamento.Controls.Add(cbxEquipamentoFabricante);
            tpgEquipamento.Controls.Add(txbEquipamentoId);
            tpgEquipamento.Controls.Add(metroLabel24);
            tpgEquipamento.Controls.Add(metroLabel25);
            tpgEquipamento.Controls.Add(metroLabel26);
            tpgEquipamento.HorizontalScrollbarBarColor = true;
            tpgEquipamento.HorizontalScrollbarHighlightOnWheel = false;
            tpgEquipamento.HorizontalScrollbarSize = 10;
            tpgEquipamento.Location = new Point(4, 38);
            tpgEquipamento.Name = "tpgEquipamento";
            tpgEquipamento.Size = new Size(976, 641);
            tpgEquipamento.TabIndex = 8;
            tpgEquipamento.Text = "Equipamentos";
            tpgEquipamento.VerticalScrollbarBarColor = true;
            tpgEquipamento.VerticalScrollbarHighlightOnWheel = false;
            tpgEquipamento.VerticalScrollbarSize = 10;
            // 
            // cbxEquipamentoModelo
            // 
            cbxEquipamentoModelo.FormattingEnabled = true;
            cbxEquipamentoModelo.ItemHeight = 23;
            cbxEquipamentoModelo.Items.AddRange(new object[] { "BEMATECH", "DIMEP", "TANCA" });
            cbxEquipamentoModelo.Location = new Point(155, 85);
            cbxEquipamentoModelo.Name = "cbxEquipamentoModelo";
            cbxEquipamentoModelo.Size = new Size(145, 29);
            cbxEquipamentoModelo.TabIndex = 87;
            cbxEquipamentoModelo.UseSelectable = true;
            // 
            // PanelLayoutEquipamentos
            // 
            PanelLayoutEquipamentos.BackColor = Color.Transparent;
            PanelLayoutEquipamentos.ColumnCount = 2;
            PanelLayoutEquipamentos.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.6F));
            PanelLayoutEquipamentos.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 66.4F));
            PanelLayoutEquipamentos.Controls.Add(flpEquipamentos, 0, 0);
            PanelLayoutEquipamentos.Controls.Add(flowLayoutPanel2, 0, 0);
            PanelLayoutEquipamentos.Dock = DockStyle.Bottom;
            PanelLayoutEquipamentos.Location = new Point(0, 594);
            PanelLayoutEquipamentos.Name = "PanelLayoutEquipamentos";
            PanelLayoutEquipamentos.RowCount = 1;
            PanelLayoutEquipamentos.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            PanelLayoutEquipamentos.Size = new Size(976, 47);
            PanelLayoutEquipamentos.TabIndex = 86;
            // 
            // flpEquipamentos
            // 
            flpEquipamentos.BackColor = Color.Transparent;
            flpEquipamentos.Controls.Add(btnEquipamentoSalvar);
            flpEquipamentos.Controls.Add(btnEquipamentoCancelar);
            flpEquipamentos.Controls.Add(btnEquipamentoEditar);
            flpEquipamentos.Controls.Add(btnEquipamentoExcluir);
            flpEquipamentos.Dock = DockStyle.Fill;
            flpEquipamentos.FlowDirection = FlowDirection.RightToLeft;
            flpEquipamentos.Location = new Point(330, 3);
            flpEquipamentos.Name = "flpEquipamentos";
            flpEquipamentos.Size = new Size(643, 41);
            flpEquipamentos.TabIndex = 89;
            // 
            // btnEquipamentoSalvar
            // 
            btnEquipamentoSalvar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnEquipamentoSalvar.BackgroundImageLayout = ImageLayout.Stretch;
            btnEquipamentoSalvar.Location = new Point(513, 3);
            btnEquipamentoSalvar.Name = "btnEquipamentoSalvar";
            btnEquipamentoSalvar.Size = new Size(127, 37);
            btnEquipamentoSalvar.TabIndex = 8;
            btnEquipamentoSalvar.Text = "Salvar";
            btnEquipamentoSalvar.UseSelectable = true;
            btnEquipamentoSalvar.Click += new EventHandler(btnEquipamentoSalvar_Click);
            // 
            // btnEquipamentoCancelar
            // 
            btnEquipamentoCancelar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnEquipamentoCancelar.BackgroundImageLayout = ImageLayout.Stretch;
            btnEquipamentoCancelar.Location = new Point(380, 3);
            btnEquipamentoCancelar.Name = "btnEquipamentoCancelar";
            btnEquipamentoCancelar.Size = new Size(127, 37);
            btnEquipamentoCancelar.TabIndex = 9;
            btnEquipamentoCancelar.Text = "Cancelar";
            btnEquipamentoCancelar.UseSelectable = true;
            btnEquipamentoCancelar.Click += new EventHandler(btnEquipamentoCancelar_Click);
            // 
            // btnEquipamentoEditar
            // 
            btnEquipamentoEditar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnEquipamentoEditar.BackgroundImageLayout = ImageLayout.Stretch;
            btnEquipamentoEditar.Location = new Point(247, 3);
            btnEquipamentoEditar.Name = "btnEquipamentoEditar";
            btnEquipamentoEditar.Size = new Size(127, 37);
            btnEquipamentoEditar.TabIndex = 10;
            btnEquipamentoEditar.Text = "Editar";
            btnEquipamentoEditar.UseSelectable = true;
            btnEquipamentoEditar.Click += new EventHandler(btnEquipamentoEditar_Click);
            // 
            // btnEquipamentoExcluir
            // 
            btnEquipamentoExcluir.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnEquipamentoExcluir.BackgroundImageLayout = ImageLayout.Stretch;
            btnEquipamentoExcluir.Location = new Point(114, 3);
            btnEquipamentoExcluir.Name = "btnEquipamentoExcluir";
            btnEquipamentoExcluir.Size = new Size(127, 37);
            btnEquipamentoExcluir.TabIndex = 11;
            btnEquipamentoExcluir.Text = "Excluir";
            btnEquipamentoExcluir.UseSelectable = true;
            btnEquipamentoExcluir.Click += new EventHandler(btnEquipamentoExcluir_Click);
            // 
            // flowLayoutPanel2
            // 
            flowLayoutPanel2.BackColor = Color.Transparent;
            flowLayoutPanel2.Controls.Add(btnEquipamentoConsultarStatus);
            flowLayoutPanel2.Controls.Add(btnEquipamentoExtrairLogs);
            flowLayoutPanel2.Dock = DockStyle.Fill;
            flowLayoutPanel2.Location = new Point(3, 3);
            flowLayoutPanel2.Name = "flowLayoutPanel2";
            flowLayoutPanel2.Size = new Size(321, 41);
            flowLayoutPanel2.TabIndex = 88;
            // 
            // btnEquipamentoConsultarStatus
            // 
            btnEquipamentoConsultarStatus.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnEquipamentoConsultarStatus.BackgroundImageLayout = ImageLayout.Stretch;
            btnEquipamentoConsultarStatus.Location = new Point(3, 3);
            btnEquipamentoConsultarStatus.Name = "btnEquipamentoConsultarStatus";
            btnEquipamentoConsultarStatus.Size = new Size(127, 37);
            btnEquipamentoConsultarStatus.TabIndex = 11;
            btnEquipamentoConsultarStatus.Text = "Consultar Status";
            btnEquipamentoConsultarStatus.UseSelectable = true;
            btnEquipamentoConsultarStatus.Click += new EventHandler(btnEquipamentoConsultarStatus_Click);
            // 
            // btnEquipamentoExtrairLogs
            // 
            btnEquipamentoExtrairLogs.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnEquipamentoExtrairLogs.BackgroundImageLayout = ImageLayout.Stretch;
            btnEquipamentoExtrairLogs.Location = new Point(136, 3);
            btnEquipamentoExtrairLogs.Name = "btnEquipamentoExtrairLogs";
            btnEquipamentoExtrairLogs.Size = new Size(127, 37);
            btnEquipamentoExtrairLogs.TabIndex = 12;
            btnEquipamentoExtrairLogs.Text = "Extrair Logs";
            btnEquipamentoExtrairLogs.UseSelectable = true;
            btnEquipamentoExtrairLogs.Click += new EventHandler(btnEquipamentoExtrairLogs_Click);
            // 
            // txbEquipamentoAssinaturaVinculada
            // 
            txbEquipamentoAssinaturaVinculada.CustomButton.Image = null;
            txbEquipamentoAssinaturaVinculada.CustomButton.Location = new Point(322, 1);
            txbEquipamentoAssinaturaVinculada.CustomButton.Name = "";
            txbEquipamentoAssinaturaVinculada.CustomButton.Size = new Size(21, 21);
            txbEquipamentoAssinaturaVinculada.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            txbEquipamentoAssinaturaVinculada.CustomButton.TabIndex = 1;
            txbEquipamentoAssinaturaVinculada.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            txbEquipamentoAssinaturaVinculada.CustomButton.UseSelectable = true;
            txbEquipamentoAssinaturaVinculada.CustomButton.Visible = false;
            txbEquipamentoAssinaturaVinculada.Lines = new string[0];
            txbEquipamentoAssinaturaVinculada.Location = new Point(155, 234);
            txbEquipamentoAssinaturaVinculada.MaxLength = 0;
            txbEquipamentoAssinaturaVinculada.Name = "txbEquipamentoAssinaturaVinculada";
            txbEquipamentoAssinaturaVinculada.PasswordChar = '\0';
            txbEquipamentoAssinaturaVinculada.ScrollBars = ScrollBars.None;
            txbEquipamentoAssinaturaVinculada.SelectedText = "";
            txbEquipamentoAssinaturaVinculada.SelectionLength = 0;
            txbEquipamentoAssinaturaVinculada.SelectionStart = 0;
            txbEquipamentoAssinaturaVinculada.Size = new Size(344, 23);
            txbEquipamentoAssinaturaVinculada.TabIndex = 7;
            txbEquipamentoAssinaturaVinculada.UseSelectable = true;
            txbEquipamentoAssinaturaVinculada.WaterMarkColor = Color.FromArgb(109, 109, 109);
            txbEquipamentoAssinaturaVinculada.WaterMarkFont = new Font("Segoe UI", 12F, FontStyle.Italic, GraphicsUnit.Pixel);
            // 
            // metroLabel8
            // 
            metroLabel8.AutoSize = true;
            metroLabel8.Location = new Point(15, 238);
            metroLabel8.Name = "metroLabel8";
            metroLabel8.Size = new Size(130, 19);
            metroLabel8.TabIndex = 85;
            metroLabel8.Text = "Assinatura  vinculada";
            // 
            // txbEquipamentoCnpjSh
            // 
            txbEquipamentoCnpjSh.CustomButton.Image = null;
            txbEquipamentoCnpjSh.CustomButton.Location = new Point(123, 1);
            txbEquipamentoCnpjSh.CustomButton.Name = "";
            txbEquipamentoCnpjSh.CustomButton.Size = new Size(21, 21);
            txbEquipamentoCnpjSh.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            txbEquipamentoCnpjSh.CustomButton.TabIndex = 1;
            txbEquipamentoCnpjSh.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            txbEquipamentoCnpjSh.CustomButton.UseSelectable = true;
            txbEquipamentoCnpjSh.CustomButton.Visible = false;
            txbEquipamentoCnpjSh.Lines = new string[0];
            txbEquipamentoCnpjSh.Location = new Point(155, 205);
            txbEquipamentoCnpjSh.MaxLength = 14;
            txbEquipamentoCnpjSh.Name = "txbEquipamentoCnpjSh";
            txbEquipamentoCnpjSh.PasswordChar = '\0';
            txbEquipamentoCnpjSh.ScrollBars = ScrollBars.None;
            txbEquipamentoCnpjSh.SelectedText = "";
            txbEquipamentoCnpjSh.SelectionLength = 0;
            txbEquipamentoCnpjSh.SelectionStart = 0;
            txbEquipamentoCnpjSh.Size = new Size(145, 23);
            txbEquipamentoCnpjSh.TabIndex = 6;
            txbEquipamentoCnpjSh.UseSelectable = true;
            txbEquipamentoCnpjSh.WaterMarkColor = Color.FromArgb(109, 109, 109);
            txbEquipamentoCnpjSh.WaterMarkFont = new Font("Segoe UI", 12F, FontStyle.Italic, GraphicsUnit.Pixel);
            txbEquipamentoCnpjSh.KeyPress += new KeyPressEventHandler(KeyPressNumerico);
            // 
            // metroLabel7
            // 
            metroLabel7.AutoSize = true;
            metroLabel7.Location = new Point(15, 209);
            metroLabel7.Name = "metroLabel7";
            metroLabel7.Size = new Size(132, 19);
            metroLabel7.TabIndex = 84;
            metroLabel7.Text = "CNPJ software house";
            // 
            // txbEquipamentoVersaoLayout
            // 
            txbEquipamentoVersaoLayout.CustomButton.Image = null;
            txbEquipamentoVersaoLayout.CustomButton.Location = new Point(123, 1);
            txbEquipamentoVersaoLayout.CustomButton.Name = "";
            txbEquipamentoVersaoLayout.CustomButton.Size = new Size(21, 21);
            txbEquipamentoVersaoLayout.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            txbEquipamentoVersaoLayout.CustomButton.TabIndex = 1;
            txbEquipamentoVersaoLayout.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            txbEquipamentoVersaoLayout.CustomButton.UseSelectable = true;
            txbEquipamentoVersaoLayout.CustomButton.Visible = false;
            txbEquipamentoVersaoLayout.Lines = new string[0];
            txbEquipamentoVersaoLayout.Location = new Point(155, 176);
            txbEquipamentoVersaoLayout.MaxLength = 10;
            txbEquipamentoVersaoLayout.Name = "txbEquipamentoVersaoLayout";
            txbEquipamentoVersaoLayout.PasswordChar = '\0';
            txbEquipamentoVersaoLayout.ScrollBars = ScrollBars.None;
            txbEquipamentoVersaoLayout.SelectedText = "";
            txbEquipamentoVersaoLayout.SelectionLength = 0;
            txbEquipamentoVersaoLayout.SelectionStart = 0;
            txbEquipamentoVersaoLayout.Size = new Size(145, 23);
            txbEquipamentoVersaoLayout.TabIndex = 5;
            txbEquipamentoVersaoLayout.UseSelectable = true;
            txbEquipamentoVersaoLayout.WaterMarkColor = Color.FromArgb(109, 109, 109);
            txbEquipamentoVersaoLayout.WaterMarkFont = new Font("Segoe UI", 12F, FontStyle.Italic, GraphicsUnit.Pixel);
            // 
            // metroLabel6
            // 
            metroLabel6.AutoSize = true;
            metroLabel6.Location = new Point(15, 180);
            metroLabel6.Name = "metroLabel6";
            metroLabel6.Size = new Size(128, 19);
            metroLabel6.TabIndex = 83;
            metroLabel6.Text = "Versão layout dados";
            // 
            // txbEquipamentoCodigoAtivacao
            // 
            txbEquipamentoCodigoAtivacao.CustomButton.Image = null;
            txbEquipamentoCodigoAtivacao.CustomButton.Location = new Point(123, 1);
            txbEquipamentoCodigoAtivacao.CustomButton.Name = "";
            txbEquipamentoCodigoAtivacao.CustomButton.Size = new Size(21, 21);
            txbEquipamentoCodigoAtivacao.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            txbEquipamentoCodigoAtivacao.CustomButton.TabIndex = 1;
            txbEquipamentoCodigoAtivacao.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            txbEquipamentoCodigoAtivacao.CustomButton.UseSelectable = true;
            txbEquipamentoCodigoAtivacao.CustomButton.Visible = false;
            txbEquipamentoCodigoAtivacao.Lines = new string[0];
            txbEquipamentoCodigoAtivacao.Location = new Point(155, 147);
            txbEquipamentoCodigoAtivacao.MaxLength = 32;
            txbEquipamentoCodigoAtivacao.Name = "txbEquipamentoCodigoAtivacao";
            txbEquipamentoCodigoAtivacao.PasswordChar = '\0';
            txbEquipamentoCodigoAtivacao.ScrollBars = ScrollBars.None;
            txbEquipamentoCodigoAtivacao.SelectedText = "";
            txbEquipamentoCodigoAtivacao.SelectionLength = 0;
            txbEquipamentoCodigoAtivacao.SelectionStart = 0;
            txbEquipamentoCodigoAtivacao.Size = new Size(145, 23);
            txbEquipamentoCodigoAtivacao.TabIndex = 4;
            txbEquipamentoCodigoAtivacao.UseSelectable = true;
            txbEquipamentoCodigoAtivacao.WaterMarkColor = Color.FromArgb(109, 109, 109);
            txbEquipamentoCodigoAtivacao.WaterMarkFont = new Font("Segoe UI", 12F, FontStyle.Italic, GraphicsUnit.Pixel);
            // 
            // metroLabel5
            // 
            metroLabel5.AutoSize = true;
            metroLabel5.Location = new Point(15, 151);
            metroLabel5.Name = "metroLabel5";
            metroLabel5.Size = new Size(105, 19);
            metroLabel5.TabIndex = 82;
            metroLabel5.Text = "Código ativação";
            // 
            // txbEquipamentoPorta
            // 
            txbEquipamentoPorta.CustomButton.Image = null;
            txbEquipamentoPorta.CustomButton.Location = new Point(123, 1);
            txbEquipamentoPorta.CustomButton.Name = "";
            txbEquipamentoPorta.CustomButton.Size = new Size(21, 21);
            txbEquipamentoPorta.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            txbEquipamentoPorta.CustomButton.TabIndex = 1;
            txbEquipamentoPorta.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            txbEquipamentoPorta.CustomButton.UseSelectable = true;
            txbEquipamentoPorta.CustomButton.Visible = false;
            txbEquipamentoPorta.Lines = new string[0];
            txbEquipamentoPorta.Location = new Point(155, 120);
            txbEquipamentoPorta.MaxLength = 5;
            txbEquipamentoPorta.Name = "txbEquipamentoPorta";
            txbEquipamentoPorta.PasswordChar = '\0';
            txbEquipamentoPorta.ScrollBars = ScrollBars.None;
            txbEquipamentoPorta.SelectedText = "";
            txbEquipamentoPorta.SelectionLength = 0;
            txbEquipamentoPorta.SelectionStart = 0;
            txbEquipamentoPorta.Size = new Size(145, 23);
            txbEquipamentoPorta.TabIndex = 3;
            txbEquipamentoPorta.TextAlign = HorizontalAlignment.Right;
            txbEquipamentoPorta.UseSelectable = true;
            txbEquipamentoPorta.WaterMarkColor = Color.FromArgb(109, 109, 109);
            txbEquipamentoPorta.WaterMarkFont = new Font("Segoe UI", 12F, FontStyle.Italic, GraphicsUnit.Pixel);
            // 
            // metroLabel38
            // 
            metroLabel38.AutoSize = true;
            metroLabel38.Location = new Point(15, 122);
            metroLabel38.Name = "metroLabel38";
            metroLabel38.Size = new Size(41, 19);
            metroLabel38.TabIndex = 77;
            metroLabel38.Text = "Porta";
            // 
            // grdEquipamento
            // 
            grdEquipamento.AllowUserToAddRows = false;
            grdEquipamento.AllowUserToDeleteRows = false;
            grdEquipamento.AllowUserToResizeRows = false;
            grdEquipamento.AutoGenerateColumns = false;
            grdEquipamento.BackgroundColor = Color.FromArgb(255, 255, 255);
            grdEquipamento.BorderStyle = System.Windows.Forms.BorderStyle.None;
            grdEquipamento.CellBorderStyle = DataGridViewCellBorderStyle.None;
            grdEquipamento.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(0, 174, 219);
            dataGridViewCellStyle1.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle1.ForeColor = Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle1.SelectionBackColor = Color.FromArgb(36, 211, 255);
            dataGridViewCellStyle1.SelectionForeColor = Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            grdEquipamento.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            grdEquipamento.ColumnHeadersHeight = 30;
            grdEquipamento.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grdEquipamento.Columns.AddRange(new DataGridViewColumn[] { idDataGridViewTextBoxColumn, modeloDataGridViewTextBoxColumn });
            grdEquipamento.DataSource = equipamentoBindingSource;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle2.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle2.ForeColor = Color.FromArgb(136, 136, 136);
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(36, 211, 255);
            dataGridViewCellStyle2.SelectionForeColor = Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            grdEquipamento.DefaultCellStyle = dataGridViewCellStyle2;
            grdEquipamento.EditMode = DataGridViewEditMode.EditProgrammatically;
            grdEquipamento.EnableHeadersVisualStyles = false;
            grdEquipamento.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            grdEquipamento.GridColor = Color.FromArgb(255, 255, 255);
            grdEquipamento.HighLightPercentage = 0.5F;
            grdEquipamento.Location = new Point(505, 20);
            grdEquipamento.MultiSelect = false;
            grdEquipamento.Name = "grdEquipamento";
            grdEquipamento.ReadOnly = true;
            grdEquipamento.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = Color.FromArgb(0, 174, 219);
            dataGridViewCellStyle3.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle3.ForeColor = Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle3.SelectionBackColor = Color.FromArgb(36, 211, 255);
            dataGridViewCellStyle3.SelectionForeColor = Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            grdEquipamento.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            grdEquipamento.RowHeadersVisible = false;
            grdEquipamento.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            grdEquipamento.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdEquipamento.Size = new Size(475, 525);
            grdEquipamento.TabIndex = 3;
            grdEquipamento.TabStop = false;
            grdEquipamento.DoubleClick += new EventHandler(grdEquipamento_DoubleClick);
            grdEquipamento.KeyDown += new KeyEventHandler(grdEquipamento_KeyDown);
            // 
            // cbxEquipamentoFabricante
            // 
            cbxEquipamentoFabricante.FormattingEnabled = true;
            cbxEquipamentoFabricante.ItemHeight = 23;
            cbxEquipamentoFabricante.Location = new Point(155, 50);
            cbxEquipamentoFabricante.Name = "cbxEquipamentoFabricante";
            cbxEquipamentoFabricante.Size = new Size(145, 29);
            cbxEquipamentoFabricante.TabIndex = 1;
            cbxEquipamentoFabricante.UseSelectable = true;
            cbxEquipamentoFabricante.SelectedIndexChanged += new EventHandler(cbxFabricante_SelectedIndexChanged);
            // 
            // txbEquipamentoId
            // 
            txbEquipamentoId.CustomButton.Image = null;
            txbEquipamentoId.CustomButton.Location = new Point(123, 1);
            txbEquipamentoId.CustomButton.Name = "";
            txbEquipamentoId.CustomButton.Size = new Size(21, 21);
            txbEquipamentoId.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            txbEquipamentoId.CustomButton.TabIndex = 1;
            txbEquipamentoId.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            txbEquipamentoId.CustomButton.UseSelectable = true;
            txbEquipamentoId.CustomButton.Visible = false;
            txbEquipamentoId.Enabled = false;
            txbEquipamentoId.Lines = new string[0];
            txbEquipamentoId.Location = new Point(155, 20);
            txbEquipamentoId.MaxLength = 14;
            txbEquipamentoId.Name = "txbEquipamentoId";
            txbEquipamentoId.PasswordChar = '\0';
            txbEquipamentoId.ScrollBars = ScrollBars.None;
            txbEquipamentoId.SelectedText = "";
            txbEquipamentoId.SelectionLength = 0;
            txbEquipamentoId.SelectionStart = 0;
            txbEquipamentoId.Size = new Size(145, 23);
            txbEquipamentoId.TabIndex = 0;
            txbEquipamentoId.TabStop = false;
            txbEquipamentoId.TextAlign = HorizontalAlignment.Right;
            txbEquipamentoId.UseSelectable = true;
            txbEquipamentoId.WaterMarkColor = Color.FromArgb(109, 109, 109);
            txbEquipamentoId.WaterMarkFont = new Font("Segoe UI", 12F, FontStyle.Italic, GraphicsUnit.Pixel);
            txbEquipamentoId.KeyPress += new KeyPressEventHandler(KeyPressNumerico);
            // 
            // metroLabel24
            // 
            metroLabel24.AutoSize = true;
            metroLabel24.Location = new Point(15, 22);
            metroLabel24.Name = "metroLabel24";
            metroLabel24.Size = new Size(53, 19);
            metroLabel24.TabIndex = 29;
            metroLabel24.Text = "Código";
            // 
            // metroLabel25
            // 
            metroLabel25.AutoSize = true;
            metroLabel25.Location = new Point(15, 95);
            metroLabel25.Name = "metroLabel25";
            metroLabel25.Size = new Size(55, 19);
            metroLabel25.TabIndex = 28;
            metroLabel25.Text = "Modelo";
            // 
            // metroLabel26
            // 
            metroLabel26.AutoSize = true;
            metroLabel26.Location = new Point(15, 60);
            metroLabel26.Name = "metroLabel26";
            metroLabel26.Size = new Size(46, 19);
            metroLabel26.TabIndex = 27;
            metroLabel26.Text = "Marca";
            // 
            // tpgSerieDocumento
            // 
            tpgSerieDocumento.Controls.Add(cbxSerieModeloDocumento);
            tpgSerieDocumento.Controls.Add(metroLabel92);
            tpgSerieDocumento.Controls.Add(flpSerieNfe);
            tpgSerieDocumento.Controls.Add(txbSerieNFCeId);
            tpgSerieDocumento.Controls.Add(lblCodigoNFCe);
            tpgSerieDocumento.Controls.Add(grdSerieNFCe);
            tpgSerieDocumento.Controls.Add(txbNumeroNota);
            tpgSerieDocumento.Controls.Add(txbSerieNFCe);
            tpgSerieDocumento.Controls.Add(lblSerieNFCe);
            tpgSerieDocumento.Controls.Add(lblNumeroNota);
            tpgSerieDocumento.HorizontalScrollbarBarColor = true;
            tpgSerieDocumento.HorizontalScrollbarHighlightOnWheel = false;
            tpgSerieDocumento.HorizontalScrollbarSize = 10;
            tpgSerieDocumento.Location = new Point(4, 38);
            tpgSerieDocumento.Name = "tpgSerieDocumento";
            tpgSerieDocumento.Size = new Size(976, 641);
            tpgSerieDocumento.TabIndex = 14;
            tpgSerieDocumento.Text = "Séries ";
            tpgSerieDocumento.VerticalScrollbarBarColor = true;
            tpgSerieDocumento.VerticalScrollbarHighlightOnWheel = false;
            tpgSerieDocumento.VerticalScrollbarSize = 10;
            // 
            // cbxSerieModeloDocumento
            // 
            cbxSerieModeloDocumento.FormattingEnabled = true;
            cbxSerieModeloDocumento.ItemHeight = 23;
            cbxSerieModeloDocumento.Items.AddRange(new object[] { "Selecionar ...", "55 - NF-e", "65 - NFC-e", "59 - SAT" });
            cbxSerieModeloDocumento.Location = new Point(155, 49);
            cbxSerieModeloDocumento.Name = "cbxSerieModeloDocumento";
            cbxSerieModeloDocumento.Size = new Size(144, 29);
            cbxSerieModeloDocumento.TabIndex = 1;
            cbxSerieModeloDocumento.UseSelectable = true;
            // 
            // metroLabel92
            // 
            metroLabel92.AutoSize = true;
            metroLabel92.Location = new Point(15, 49);
            metroLabel92.Name = "metroLabel92";
            metroLabel92.Size = new Size(55, 19);
            metroLabel92.TabIndex = 70;
            metroLabel92.Text = "Modelo";
            // 
            // flpSerieNfe
            // 
            flpSerieNfe.BackColor = Color.Transparent;
            flpSerieNfe.Controls.Add(btnSerieSalvar);
            flpSerieNfe.Controls.Add(btnSerieCancelar);
            flpSerieNfe.Controls.Add(btnSerieEditar);
            flpSerieNfe.Controls.Add(btnSerieExcluir);
            flpSerieNfe.Dock = DockStyle.Bottom;
            flpSerieNfe.FlowDirection = FlowDirection.RightToLeft;
            flpSerieNfe.Location = new Point(0, 597);
            flpSerieNfe.Name = "flpSerieNfe";
            flpSerieNfe.Size = new Size(976, 44);
            flpSerieNfe.TabIndex = 61;
            // 
            // btnSerieSalvar
            // 
            btnSerieSalvar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnSerieSalvar.BackgroundImageLayout = ImageLayout.Stretch;
            btnSerieSalvar.Location = new Point(846, 3);
            btnSerieSalvar.Name = "btnSerieSalvar";
            btnSerieSalvar.Size = new Size(127, 37);
            btnSerieSalvar.TabIndex = 4;
            btnSerieSalvar.Text = "Salvar";
            btnSerieSalvar.UseSelectable = true;
            btnSerieSalvar.Click += new EventHandler(btnSerieSalvar_Click);
            // 
            // btnSerieCancelar
            // 
            btnSerieCancelar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnSerieCancelar.BackgroundImageLayout = ImageLayout.Stretch;
            btnSerieCancelar.Location = new Point(713, 3);
            btnSerieCancelar.Name = "btnSerieCancelar";
            btnSerieCancelar.Size = new Size(127, 37);
            btnSerieCancelar.TabIndex = 5;
            btnSerieCancelar.Text = "Cancelar";
            btnSerieCancelar.UseSelectable = true;
            btnSerieCancelar.Click += new EventHandler(btnSerieCancelar_Click);
            // 
            // btnSerieEditar
            // 
            btnSerieEditar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnSerieEditar.BackgroundImageLayout = ImageLayout.Stretch;
            btnSerieEditar.Location = new Point(580, 3);
            btnSerieEditar.Name = "btnSerieEditar";
            btnSerieEditar.Size = new Size(127, 37);
            btnSerieEditar.TabIndex = 6;
            btnSerieEditar.Text = "Editar";
            btnSerieEditar.UseSelectable = true;
            btnSerieEditar.Click += new EventHandler(btnSerieEditar_Click);
            // 
            // btnSerieExcluir
            // 
            btnSerieExcluir.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnSerieExcluir.BackgroundImageLayout = ImageLayout.Stretch;
            btnSerieExcluir.Location = new Point(447, 3);
            btnSerieExcluir.Name = "btnSerieExcluir";
            btnSerieExcluir.Size = new Size(127, 37);
            btnSerieExcluir.TabIndex = 7;
            btnSerieExcluir.Text = "Excluir";
            btnSerieExcluir.UseSelectable = true;
            btnSerieExcluir.Click += new EventHandler(btnSerieExcluir_Click);
            // 
            // txbSerieNFCeId
            // 
            txbSerieNFCeId.CustomButton.Image = null;
            txbSerieNFCeId.CustomButton.Location = new Point(123, 1);
            txbSerieNFCeId.CustomButton.Name = "";
            txbSerieNFCeId.CustomButton.Size = new Size(21, 21);
            txbSerieNFCeId.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            txbSerieNFCeId.CustomButton.TabIndex = 1;
            txbSerieNFCeId.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            txbSerieNFCeId.CustomButton.UseSelectable = true;
            txbSerieNFCeId.CustomButton.Visible = false;
            txbSerieNFCeId.Enabled = false;
            txbSerieNFCeId.Lines = new string[0];
            txbSerieNFCeId.Location = new Point(155, 20);
            txbSerieNFCeId.MaxLength = 0;
            txbSerieNFCeId.Name = "txbSerieNFCeId";
            txbSerieNFCeId.PasswordChar = '\0';
            txbSerieNFCeId.ScrollBars = ScrollBars.None;
            txbSerieNFCeId.SelectedText = "";
            txbSerieNFCeId.SelectionLength = 0;
            txbSerieNFCeId.SelectionStart = 0;
            txbSerieNFCeId.Size = new Size(145, 23);
            txbSerieNFCeId.TabIndex = 0;
            txbSerieNFCeId.TabStop = false;
            txbSerieNFCeId.TextAlign = HorizontalAlignment.Right;
            txbSerieNFCeId.UseSelectable = true;
            txbSerieNFCeId.WaterMarkColor = Color.FromArgb(109, 109, 109);
            txbSerieNFCeId.WaterMarkFont = new Font("Segoe UI", 12F, FontStyle.Italic, GraphicsUnit.Pixel);
            txbSerieNFCeId.KeyPress += new KeyPressEventHandler(KeyPressNumerico);
            // 
            // lblCodigoNFCe
            // 
            lblCodigoNFCe.AutoSize = true;
            lblCodigoNFCe.Location = new Point(15, 22);
            lblCodigoNFCe.Name = "lblCodigoNFCe";
            lblCodigoNFCe.Size = new Size(53, 19);
            lblCodigoNFCe.TabIndex = 60;
            lblCodigoNFCe.Text = "Código";
            // 
            // grdSerieNFCe
            // 
            grdSerieNFCe.AllowUserToAddRows = false;
            grdSerieNFCe.AllowUserToDeleteRows = false;
            grdSerieNFCe.AllowUserToResizeRows = false;
            grdSerieNFCe.AutoGenerateColumns = false;
            grdSerieNFCe.BackgroundColor = Color.FromArgb(255, 255, 255);
            grdSerieNFCe.BorderStyle = System.Windows.Forms.BorderStyle.None;
            grdSerieNFCe.CellBorderStyle = DataGridViewCellBorderStyle.None;
            grdSerieNFCe.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = Color.FromArgb(0, 174, 219);
            dataGridViewCellStyle4.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle4.ForeColor = Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle4.SelectionBackColor = Color.FromArgb(36, 211, 255);
            dataGridViewCellStyle4.SelectionForeColor = Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            grdSerieNFCe.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            grdSerieNFCe.ColumnHeadersHeight = 30;
            grdSerieNFCe.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grdSerieNFCe.Columns.AddRange(new DataGridViewColumn[] { idDataGridViewTextBoxColumn4, modelo, serieDataGridViewTextBoxColumn, numeroDataGridViewTextBoxColumn });
            grdSerieNFCe.DataSource = seriedDocumentoBindingSource;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle5.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle5.ForeColor = Color.FromArgb(136, 136, 136);
            dataGridViewCellStyle5.SelectionBackColor = Color.FromArgb(36, 211, 255);
            dataGridViewCellStyle5.SelectionForeColor = Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle5.WrapMode = DataGridViewTriState.False;
            grdSerieNFCe.DefaultCellStyle = dataGridViewCellStyle5;
            grdSerieNFCe.EditMode = DataGridViewEditMode.EditProgrammatically;
            grdSerieNFCe.EnableHeadersVisualStyles = false;
            grdSerieNFCe.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            grdSerieNFCe.GridColor = Color.FromArgb(255, 255, 255);
            grdSerieNFCe.HighLightPercentage = 0.5F;
            grdSerieNFCe.Location = new Point(309, 20);
            grdSerieNFCe.MultiSelect = false;
            grdSerieNFCe.Name = "grdSerieNFCe";
            grdSerieNFCe.ReadOnly = true;
            grdSerieNFCe.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = Color.FromArgb(0, 174, 219);
            dataGridViewCellStyle6.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle6.ForeColor = Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle6.SelectionBackColor = Color.FromArgb(36, 211, 255);
            dataGridViewCellStyle6.SelectionForeColor = Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.True;
            grdSerieNFCe.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            grdSerieNFCe.RowHeadersVisible = false;
            grdSerieNFCe.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            grdSerieNFCe.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdSerieNFCe.Size = new Size(664, 525);
            grdSerieNFCe.TabIndex = 3;
            grdSerieNFCe.TabStop = false;
            grdSerieNFCe.DoubleClick += new EventHandler(grdSerieNFCe_DoubleClick);
            grdSerieNFCe.KeyDown += new KeyEventHandler(grdSerieNFCe_KeyDown);
            // 
            // modelo
            // 
            modelo.DataPropertyName = "modelo";
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Padding = new Padding(0, 0, 35, 0);
            modelo.DefaultCellStyle = dataGridViewCellStyle7;
            modelo.HeaderText = "Modelo";
            modelo.Name = "modelo";
            modelo.ReadOnly = true;
            modelo.Width = 80;
            // 
            // txbNumeroNota
            // 
            txbNumeroNota.CustomButton.Image = null;
            txbNumeroNota.CustomButton.Location = new Point(123, 1);
            txbNumeroNota.CustomButton.Name = "";
            txbNumeroNota.CustomButton.Size = new Size(21, 21);
            txbNumeroNota.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            txbNumeroNota.CustomButton.TabIndex = 1;
            txbNumeroNota.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            txbNumeroNota.CustomButton.UseSelectable = true;
            txbNumeroNota.CustomButton.Visible = false;
            txbNumeroNota.Lines = new string[0];
            txbNumeroNota.Location = new Point(154, 113);
            txbNumeroNota.MaxLength = 30;
            txbNumeroNota.Name = "txbNumeroNota";
            txbNumeroNota.PasswordChar = '\0';
            txbNumeroNota.ScrollBars = ScrollBars.None;
            txbNumeroNota.SelectedText = "";
            txbNumeroNota.SelectionLength = 0;
            txbNumeroNota.SelectionStart = 0;
            txbNumeroNota.Size = new Size(145, 23);
            txbNumeroNota.TabIndex = 3;
            txbNumeroNota.TextAlign = HorizontalAlignment.Right;
            txbNumeroNota.UseSelectable = true;
            txbNumeroNota.WaterMarkColor = Color.FromArgb(109, 109, 109);
            txbNumeroNota.WaterMarkFont = new Font("Segoe UI", 12F, FontStyle.Italic, GraphicsUnit.Pixel);
            txbNumeroNota.KeyPress += new KeyPressEventHandler(KeyPressNumerico);
            // 
            // txbSerieNFCe
            // 
            txbSerieNFCe.CustomButton.Image = null;
            txbSerieNFCe.CustomButton.Location = new Point(123, 1);
            txbSerieNFCe.CustomButton.Name = "";
            txbSerieNFCe.CustomButton.Size = new Size(21, 21);
            txbSerieNFCe.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            txbSerieNFCe.CustomButton.TabIndex = 1;
            txbSerieNFCe.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            txbSerieNFCe.CustomButton.UseSelectable = true;
            txbSerieNFCe.CustomButton.Visible = false;
            txbSerieNFCe.Lines = new string[0];
            txbSerieNFCe.Location = new Point(154, 84);
            txbSerieNFCe.MaxLength = 0;
            txbSerieNFCe.Name = "txbSerieNFCe";
            txbSerieNFCe.PasswordChar = '\0';
            txbSerieNFCe.ScrollBars = ScrollBars.None;
            txbSerieNFCe.SelectedText = "";
            txbSerieNFCe.SelectionLength = 0;
            txbSerieNFCe.SelectionStart = 0;
            txbSerieNFCe.Size = new Size(145, 23);
            txbSerieNFCe.TabIndex = 2;
            txbSerieNFCe.TextAlign = HorizontalAlignment.Right;
            txbSerieNFCe.UseSelectable = true;
            txbSerieNFCe.WaterMarkColor = Color.FromArgb(109, 109, 109);
        }
    }
}
