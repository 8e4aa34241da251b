/*
 * Lays out the accountant export panel and the configuration tab, setting positions, sizes, tab
 * order and captions, and wiring click, selection-change and numeric key-press handlers.
 */
using MetroFramework.Forms;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data.OleDb;
using MetroFramework;
using SelneVex.Properties;
using MetroFramework.Controls;
using MineTra;
using System.ServiceProcess;
using System.ComponentModel.Design.Serialization;
using Microsoft.Reporting.WinForms;
using MetroFramework.Components;

namespace SelneVex.Formularios
{
    public partial class FrmPrincipal : MetroForm
    {
        /// <summary>
        /// Every field used here must already hold a control before this runs, because each
        /// statement dereferences it.
        /// </summary>
        private void InitializeComponentPart2()
        {
            // 
            // btnContabilistaSalvar
            // 
            this.btnContabilistaSalvar.TabIndex = 15;
            this.btnContabilistaSalvar.Text = "Salvar";
            this.btnContabilistaSalvar.UseSelectable = true;
            this.btnContabilistaSalvar.Click += new System.EventHandler(this.btnContabilistaSalvar_Click);
            // 
            // btnContabilistaCancelar
            // 
            this.btnContabilistaCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnContabilistaCancelar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnContabilistaCancelar.Location = new System.Drawing.Point(219, 3);
            this.btnContabilistaCancelar.Name = "btnContabilistaCancelar";
            this.btnContabilistaCancelar.Size = new System.Drawing.Size(127, 37);
            this.btnContabilistaCancelar.TabIndex = 16;
            this.btnContabilistaCancelar.Text = "Cancelar";
            this.btnContabilistaCancelar.UseSelectable = true;
            this.btnContabilistaCancelar.Click += new System.EventHandler(this.btnContabilistaCancelar_Click);

            // 
            // flowLayoutPanel14
            // 
            this.flowLayoutPanel14.Controls.Add(this.btnContabilistaGerar);
            this.flowLayoutPanel14.Controls.Add(this.btnGerarRelatorio);
            this.flowLayoutPanel14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel14.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanel14.Name = "flowLayoutPanel14";
            this.flowLayoutPanel14.Size = new System.Drawing.Size(482, 41);
            this.flowLayoutPanel14.TabIndex = 65;
            // 
            // btnContabilistaGerar
            // 
            this.btnContabilistaGerar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnContabilistaGerar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnContabilistaGerar.Location = new System.Drawing.Point(3, 3);
            this.btnContabilistaGerar.Name = "btnContabilistaGerar";
            this.btnContabilistaGerar.Size = new System.Drawing.Size(127, 37);
            this.btnContabilistaGerar.TabIndex = 59;
            this.btnContabilistaGerar.Text = "Gerar Arquivo";
            this.btnContabilistaGerar.UseSelectable = true;
            this.btnContabilistaGerar.Click += new System.EventHandler(this.btnContabilistaGerar_Click);

            // 
            // btnGerarRelatorio
            // 
            this.btnGerarRelatorio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGerarRelatorio.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnGerarRelatorio.Location = new System.Drawing.Point(136, 3);
            this.btnGerarRelatorio.Name = "btnGerarRelatorio";
            this.btnGerarRelatorio.Size = new System.Drawing.Size(127, 37);
            this.btnGerarRelatorio.TabIndex = 60;
            this.btnGerarRelatorio.Text = "Gerar Relatório";
            this.btnGerarRelatorio.UseSelectable = true;
            this.btnGerarRelatorio.Click += new System.EventHandler(this.btnGerarRelatorio_Click);

            // 
            // metroLabel42
            // 
            this.metroLabel42.AutoSize = true;
            this.metroLabel42.Location = new System.Drawing.Point(6, 172);
            this.metroLabel42.Name = "metroLabel42";
            this.metroLabel42.Size = new System.Drawing.Size(67, 19);
            this.metroLabel42.TabIndex = 53;
            this.metroLabel42.Text = "Data Final";

            // 
            // dtpContabilistaDataFinal
            // 
            this.dtpContabilistaDataFinal.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpContabilistaDataFinal.Location = new System.Drawing.Point(142, 172);
            this.dtpContabilistaDataFinal.MaxDate = new System.DateTime(3000, 12, 31, 0, 0, 0, 0);
            this.dtpContabilistaDataFinal.MinDate = new System.DateTime(2015, 1, 1, 0, 0, 0, 0);
            this.dtpContabilistaDataFinal.MinimumSize = new System.Drawing.Size(4, 29);
            this.dtpContabilistaDataFinal.Name = "dtpContabilistaDataFinal";
            this.dtpContabilistaDataFinal.Size = new System.Drawing.Size(110, 29);
            this.dtpContabilistaDataFinal.TabIndex = 52;
            // 
            // metroLabel41
            // 
            this.metroLabel41.AutoSize = true;
            this.metroLabel41.Location = new System.Drawing.Point(4, 63);
            this.metroLabel41.Name = "metroLabel41";
            this.metroLabel41.Size = new System.Drawing.Size(118, 19);
            this.metroLabel41.TabIndex = 50;
            this.metroLabel41.Text = "Email do contador";
            // 
            // metroLabel40
            // 
            this.metroLabel40.AutoSize = true;
            this.metroLabel40.Location = new System.Drawing.Point(6, 135);
            this.metroLabel40.Name = "metroLabel40";
            this.metroLabel40.Size = new System.Drawing.Size(72, 19);
            this.metroLabel40.TabIndex = 49;
            this.metroLabel40.Text = "Data Inicial";
            // 
            // dtpContabilistaDataInicial
            // 
            this.dtpContabilistaDataInicial.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpContabilistaDataInicial.Location = new System.Drawing.Point(142, 135);
            this.dtpContabilistaDataInicial.MaxDate = new System.DateTime(3000, 12, 31, 0, 0, 0, 0);
            this.dtpContabilistaDataInicial.MinDate = new System.DateTime(2015, 1, 1, 0, 0, 0, 0);
            this.dtpContabilistaDataInicial.MinimumSize = new System.Drawing.Size(4, 29);
            this.dtpContabilistaDataInicial.Name = "dtpContabilistaDataInicial";
            this.dtpContabilistaDataInicial.Size = new System.Drawing.Size(110, 29);
            this.dtpContabilistaDataInicial.TabIndex = 48;
            // 
            // btnContabilistaDiretorio
            // 
            this.btnContabilistaDiretorio.BackgroundImage = global::SelneVex.Properties.Resources.selecionarDiretorio;
            this.btnContabilistaDiretorio.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnContabilistaDiretorio.Location = new System.Drawing.Point(498, 21);
            this.btnContabilistaDiretorio.Name = "btnContabilistaDiretorio";
            this.btnContabilistaDiretorio.Size = new System.Drawing.Size(24, 21);
            this.btnContabilistaDiretorio.TabIndex = 22;
            this.btnContabilistaDiretorio.UseSelectable = true;
            this.btnContabilistaDiretorio.Click += new System.EventHandler(this.btnContabilistaDiretorio_Click);
            // 
            // txbContabilistaDiretorio
            // 
            // 
            // 
            // 
            this.txbContabilistaDiretorio.CustomButton.Image = null;
            this.txbContabilistaDiretorio.CustomButton.Location = new System.Drawing.Point(328, 1);
            this.txbContabilistaDiretorio.CustomButton.Name = "";
            this.txbContabilistaDiretorio.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbContabilistaDiretorio.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbContabilistaDiretorio.CustomButton.TabIndex = 1;
            this.txbContabilistaDiretorio.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbContabilistaDiretorio.CustomButton.UseSelectable = true;
            this.txbContabilistaDiretorio.CustomButton.Visible = false;
            this.txbContabilistaDiretorio.Lines = new string[0];
            this.txbContabilistaDiretorio.Location = new System.Drawing.Point(142, 21);
            this.txbContabilistaDiretorio.MaxLength = 200;
            this.txbContabilistaDiretorio.Name = "txbContabilistaDiretorio";
            this.txbContabilistaDiretorio.PasswordChar = '\0';
            this.txbContabilistaDiretorio.ReadOnly = true;
            this.txbContabilistaDiretorio.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbContabilistaDiretorio.SelectedText = "";
            this.txbContabilistaDiretorio.SelectionLength = 0;
            this.txbContabilistaDiretorio.SelectionStart = 0;
            this.txbContabilistaDiretorio.Size = new System.Drawing.Size(350, 23);
            this.txbContabilistaDiretorio.TabIndex = 21;
            this.txbContabilistaDiretorio.TabStop = false;
            this.txbContabilistaDiretorio.UseSelectable = true;
            this.txbContabilistaDiretorio.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.txbContabilistaDiretorio.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // metroLabel39
            // 
            this.metroLabel39.AutoSize = true;
            this.metroLabel39.Location = new System.Drawing.Point(4, 25);
            this.metroLabel39.Name = "metroLabel39";
            this.metroLabel39.Size = new System.Drawing.Size(91, 19);
            this.metroLabel39.TabIndex = 20;
            this.metroLabel39.Text = "Diretório XML";

            // 
            // tpgConfiguracao
            // 
            this.tpgConfiguracao.Controls.Add(this.chkConfigFormatarIE);
            this.tpgConfiguracao.Controls.Add(this.btnReiniciarServico);
            this.tpgConfiguracao.Controls.Add(this.txtIpServico);
            this.tpgConfiguracao.Controls.Add(this.metroLabel87);
            this.tpgConfiguracao.Controls.Add(this.txbTimeoutMfe);
            this.tpgConfiguracao.Controls.Add(this.metroLabel75);
            this.tpgConfiguracao.Controls.Add(this.txbDiretorioMfe);
            this.tpgConfiguracao.Controls.Add(this.metroLabel74);
            this.tpgConfiguracao.Controls.Add(this.chkConfigAtualizarLicencaAutomatico);
            this.tpgConfiguracao.Controls.Add(this.chkConfigVendaSemControleCaixa);
            this.tpgConfiguracao.Controls.Add(this.txbDiretorioPostgre);
            this.tpgConfiguracao.Controls.Add(this.metroLabel69);
            this.tpgConfiguracao.Controls.Add(this.btnGerarBackup);
            this.tpgConfiguracao.Controls.Add(this.txbConfDiretorioBackup);
            this.tpgConfiguracao.Controls.Add(this.metroLabel68);
            this.tpgConfiguracao.Controls.Add(this.chkConfigInserirClienteGerencial);
            this.tpgConfiguracao.Controls.Add(this.tableLayoutPanel3);
            this.tpgConfiguracao.Controls.Add(this.cbxConfContingencia);
            this.tpgConfiguracao.Controls.Add(this.metroLabel32);
            this.tpgConfiguracao.Controls.Add(this.txbPortaServicoLicenca);
            this.tpgConfiguracao.Controls.Add(this.metroLabel19);
            this.tpgConfiguracao.Controls.Add(this.txbIpServicoLicenca);
            this.tpgConfiguracao.Controls.Add(this.metroLabel21);
            this.tpgConfiguracao.Controls.Add(this.txbConfDiretorioLog);
            this.tpgConfiguracao.Controls.Add(this.metroLabel10);
            this.tpgConfiguracao.Controls.Add(this.txbConfNumeroDecimaisValor);
            this.tpgConfiguracao.Controls.Add(this.metroLabel9);
            this.tpgConfiguracao.Controls.Add(this.cbxConfConvenio);
            this.tpgConfiguracao.Controls.Add(this.txbConfBancoSenha);
            this.tpgConfiguracao.Controls.Add(this.lblConfBancoSenha);
            this.tpgConfiguracao.Controls.Add(this.txbConfBancoUsuario);
            this.tpgConfiguracao.Controls.Add(this.lblConfBancoUsuario);
            this.tpgConfiguracao.Controls.Add(this.txbConfBancoPorta);
            this.tpgConfiguracao.Controls.Add(this.lblConfBancoPorta);
            this.tpgConfiguracao.Controls.Add(this.lblConfConvenio);
            this.tpgConfiguracao.Controls.Add(this.txbConfBancoIp);
            this.tpgConfiguracao.Controls.Add(this.lblConfBancoIp);
            this.tpgConfiguracao.Controls.Add(this.btnConfDiretorioMfe);
            this.tpgConfiguracao.Controls.Add(this.btnConfDiretorioPostgre);
            this.tpgConfiguracao.Controls.Add(this.btnConfSelecionarDiretorioBackup);
            this.tpgConfiguracao.Controls.Add(this.btnConfSelecionarDiretorio);
            this.tpgConfiguracao.HorizontalScrollbarBarColor = true;
            this.tpgConfiguracao.HorizontalScrollbarHighlightOnWheel = false;
            this.tpgConfiguracao.HorizontalScrollbarSize = 10;
            this.tpgConfiguracao.Location = new System.Drawing.Point(4, 38);
            this.tpgConfiguracao.Name = "tpgConfiguracao";
            this.tpgConfiguracao.Size = new System.Drawing.Size(976, 641);
            this.tpgConfiguracao.TabIndex = 16;
            this.tpgConfiguracao.Text = "Configuração";
            this.tpgConfiguracao.VerticalScrollbarBarColor = true;
            this.tpgConfiguracao.VerticalScrollbarHighlightOnWheel = false;
            this.tpgConfiguracao.VerticalScrollbarSize = 10;
            // 
            // chkConfigFormatarIE
            // 
            this.chkConfigFormatarIE.AutoSize = true;
            this.chkConfigFormatarIE.Location = new System.Drawing.Point(15, 555);
            this.chkConfigFormatarIE.Name = "chkConfigFormatarIE";
            this.chkConfigFormatarIE.Size = new System.Drawing.Size(168, 15);
            this.chkConfigFormatarIE.TabIndex = 86;
            this.chkConfigFormatarIE.Text = "Formatar inscrição estadual";
            this.chkConfigFormatarIE.UseSelectable = true;
            // 
            // btnReiniciarServico
            // 
            this.btnReiniciarServico.BackgroundImage = global::SelneVex.Properties.Resources.Atualizar;
            this.btnReiniciarServico.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnReiniciarServico.Location = new System.Drawing.Point(325, 440);
            this.btnReiniciarServico.Name = "btnReiniciarServico";
            this.btnReiniciarServico.Size = new System.Drawing.Size(30, 23);
            this.btnReiniciarServico.TabIndex = 85;
            this.metroToolTip1.SetToolTip(this.btnReiniciarServico, "Reiniciar serviço");
            this.btnReiniciarServico.UseSelectable = true;
            this.btnReiniciarServico.Click += new System.EventHandler(this.btnReiniciarServico_Click);
            // 
            // txtIpServico
            // 
            // 
            // 
            // 
            this.txtIpServico.CustomButton.Image = null;
            this.txtIpServico.CustomButton.Location = new System.Drawing.Point(123, 1);
            this.txtIpServico.CustomButton.Name = "";
            this.txtIpServico.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txtIpServico.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txtIpServico.CustomButton.TabIndex = 1;
            this.txtIpServico.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txtIpServico.CustomButton.UseSelectable = true;
            this.txtIpServico.CustomButton.Visible = false;
            this.txtIpServico.Lines = new string[0];
            this.txtIpServico.Location = new System.Drawing.Point(174, 440);
            this.txtIpServico.MaxLength = 30;
            this.txtIpServico.Name = "txtIpServico";
            this.txtIpServico.PasswordChar = '\0';
            this.txtIpServico.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtIpServico.SelectedText = "";
            this.txtIpServico.SelectionLength = 0;
            this.txtIpServico.SelectionStart = 0;
            this.txtIpServico.Size = new System.Drawing.Size(145, 23);
            this.txtIpServico.TabIndex = 83;
            this.txtIpServico.UseSelectable = true;
            this.txtIpServico.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.txtIpServico.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // metroLabel87
            // 
            this.metroLabel87.AutoSize = true;
            this.metroLabel87.Location = new System.Drawing.Point(15, 446);
            this.metroLabel87.Name = "metroLabel87";
            this.metroLabel87.Size = new System.Drawing.Size(66, 19);
            this.metroLabel87.TabIndex = 84;
            this.metroLabel87.Text = "IP Serviço";
            // 
            // txbTimeoutMfe
            // 
            // 
            // 
            // 
            this.txbTimeoutMfe.CustomButton.Image = null;
            this.txbTimeoutMfe.CustomButton.Location = new System.Drawing.Point(123, 1);
            this.txbTimeoutMfe.CustomButton.Name = "";
            this.txbTimeoutMfe.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbTimeoutMfe.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbTimeoutMfe.CustomButton.TabIndex = 1;
            this.txbTimeoutMfe.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbTimeoutMfe.CustomButton.UseSelectable = true;
            this.txbTimeoutMfe.CustomButton.Visible = false;
            this.txbTimeoutMfe.Lines = new string[0];
            this.txbTimeoutMfe.Location = new System.Drawing.Point(174, 293);
            this.txbTimeoutMfe.MaxLength = 2;
            this.txbTimeoutMfe.Name = "txbTimeoutMfe";
            this.txbTimeoutMfe.PasswordChar = '\0';
            this.txbTimeoutMfe.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbTimeoutMfe.SelectedText = "";
            this.txbTimeoutMfe.SelectionLength = 0;
            this.txbTimeoutMfe.SelectionStart = 0;
            this.txbTimeoutMfe.Size = new System.Drawing.Size(145, 23);
            this.txbTimeoutMfe.TabIndex = 9;
            this.txbTimeoutMfe.UseSelectable = true;
            this.txbTimeoutMfe.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.txbTimeoutMfe.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.txbTimeoutMfe.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressNumerico);
            // 
            // metroLabel75
            // 
            this.metroLabel75.AutoSize = true;
            this.metroLabel75.Location = new System.Drawing.Point(15, 299);
            this.metroLabel75.Name = "metroLabel75";
            this.metroLabel75.Size = new System.Drawing.Size(151, 19);
            this.metroLabel75.TabIndex = 82;
            this.metroLabel75.Text = "Segundos timeout MF-e";
            // 
            // txbDiretorioMfe
            // 
            // 
            // 
            // 
            this.txbDiretorioMfe.CustomButton.Image = null;
            this.txbDiretorioMfe.CustomButton.Location = new System.Drawing.Point(328, 1);
            this.txbDiretorioMfe.CustomButton.Name = "";
            this.txbDiretorioMfe.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbDiretorioMfe.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbDiretorioMfe.CustomButton.TabIndex = 1;
            this.txbDiretorioMfe.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbDiretorioMfe.CustomButton.UseSelectable = true;
            this.txbDiretorioMfe.CustomButton.Visible = false;
            this.txbDiretorioMfe.Lines = new string[0];
            this.txbDiretorioMfe.Location = new System.Drawing.Point(174, 411);
            this.txbDiretorioMfe.MaxLength = 200;
            this.txbDiretorioMfe.Name = "txbDiretorioMfe";
            this.txbDiretorioMfe.PasswordChar = '\0';
            this.txbDiretorioMfe.ReadOnly = true;
            this.txbDiretorioMfe.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbDiretorioMfe.SelectedText = "";
            this.txbDiretorioMfe.SelectionLength = 0;
            this.txbDiretorioMfe.SelectionStart = 0;
            this.txbDiretorioMfe.Size = new System.Drawing.Size(350, 23);
            this.txbDiretorioMfe.TabIndex = 17;
            this.txbDiretorioMfe.TabStop = false;
            this.txbDiretorioMfe.UseSelectable = true;
            this.txbDiretorioMfe.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.txbDiretorioMfe.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // metroLabel74
            // 
            this.metroLabel74.AutoSize = true;
            this.metroLabel74.Location = new System.Drawing.Point(15, 417);
            this.metroLabel74.Name = "metroLabel74";
            this.metroLabel74.Size = new System.Drawing.Size(91, 19);
            this.metroLabel74.TabIndex = 80;
            this.metroLabel74.Text = "Diretório MFe";
            // 
            // chkConfigAtualizarLicencaAutomatico
            // 
            this.chkConfigAtualizarLicencaAutomatico.AutoSize = true;
            this.chkConfigAtualizarLicencaAutomatico.Location = new System.Drawing.Point(15, 530);
            this.chkConfigAtualizarLicencaAutomatico.Name = "chkConfigAtualizarLicencaAutomatico";
            this.chkConfigAtualizarLicencaAutomatico.Size = new System.Drawing.Size(206, 15);
            this.chkConfigAtualizarLicencaAutomatico.TabIndex = 21;
            this.chkConfigAtualizarLicencaAutomatico.Text = "Atualizar licença automáticamente";
            this.chkConfigAtualizarLicencaAutomatico.UseSelectable = true;
            // 
            // chkConfigVendaSemControleCaixa
            // 
            this.chkConfigVendaSemControleCaixa.AutoSize = true;
            this.chkConfigVendaSemControleCaixa.Location = new System.Drawing.Point(15, 505);
            this.chkConfigVendaSemControleCaixa.Name = "chkConfigVendaSemControleCaixa";
            this.chkConfigVendaSemControleCaixa.Size = new System.Drawing.Size(215, 15);
            this.chkConfigVendaSemControleCaixa.TabIndex = 20;
            this.chkConfigVendaSemControleCaixa.Text = "Lançar vendas sem controle de caixa";
            this.chkConfigVendaSemControleCaixa.UseSelectable = true;
            // 
            // txbDiretorioPostgre
            // 
            // 
            // 
            // 
            this.txbDiretorioPostgre.CustomButton.Image = null;
            this.txbDiretorioPostgre.CustomButton.Location = new System.Drawing.Point(328, 1);
            this.txbDiretorioPostgre.CustomButton.Name = "";
            this.txbDiretorioPostgre.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbDiretorioPostgre.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbDiretorioPostgre.CustomButton.TabIndex = 1;
            this.txbDiretorioPostgre.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbDiretorioPostgre.CustomButton.UseSelectable = true;
            this.txbDiretorioPostgre.CustomButton.Visible = false;
            this.txbDiretorioPostgre.Lines = new string[0];
            this.txbDiretorioPostgre.Location = new System.Drawing.Point(174, 352);
            this.txbDiretorioPostgre.MaxLength = 200;
            this.txbDiretorioPostgre.Name = "txbDiretorioPostgre";
            this.txbDiretorioPostgre.PasswordChar = '\0';
            this.txbDiretorioPostgre.ReadOnly = true;
            this.txbDiretorioPostgre.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbDiretorioPostgre.SelectedText = "";
            this.txbDiretorioPostgre.SelectionLength = 0;
            this.txbDiretorioPostgre.SelectionStart = 0;
            this.txbDiretorioPostgre.Size = new System.Drawing.Size(350, 23);
            this.txbDiretorioPostgre.TabIndex = 12;
            this.txbDiretorioPostgre.TabStop = false;
            this.txbDiretorioPostgre.UseSelectable = true;
            this.txbDiretorioPostgre.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.txbDiretorioPostgre.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // metroLabel69
            // 
            this.metroLabel69.AutoSize = true;
            this.metroLabel69.Location = new System.Drawing.Point(15, 358);
            this.metroLabel69.Name = "metroLabel69";
            this.metroLabel69.Size = new System.Drawing.Size(110, 19);
            this.metroLabel69.TabIndex = 75;
            this.metroLabel69.Text = "Diretório Postgre";
            // 
            // btnGerarBackup
            // 
            this.btnGerarBackup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGerarBackup.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnGerarBackup.Location = new System.Drawing.Point(560, 380);
            this.btnGerarBackup.Name = "btnGerarBackup";
            this.btnGerarBackup.Size = new System.Drawing.Size(101, 23);
            this.btnGerarBackup.TabIndex = 16;
            this.btnGerarBackup.Text = "Gerar Backup";
            this.btnGerarBackup.UseSelectable = true;
            this.btnGerarBackup.Click += new System.EventHandler(this.btnGerarBackup_Click);
            // 
            // txbConfDiretorioBackup
            // 
            // 
            // 
            // 
            this.txbConfDiretorioBackup.CustomButton.Image = null;
            this.txbConfDiretorioBackup.CustomButton.Location = new System.Drawing.Point(328, 1);
            this.txbConfDiretorioBackup.CustomButton.Name = "";
            this.txbConfDiretorioBackup.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbConfDiretorioBackup.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbConfDiretorioBackup.CustomButton.TabIndex = 1;
            this.txbConfDiretorioBackup.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbConfDiretorioBackup.CustomButton.UseSelectable = true;
            this.txbConfDiretorioBackup.CustomButton.Visible = false;
            this.txbConfDiretorioBackup.Lines = new string[0];
            this.txbConfDiretorioBackup.Location = new System.Drawing.Point(174, 382);
            this.txbConfDiretorioBackup.MaxLength = 200;
            this.txbConfDiretorioBackup.Name = "txbConfDiretorioBackup";
            this.txbConfDiretorioBackup.PasswordChar = '\0';
            this.txbConfDiretorioBackup.ReadOnly = true;
            this.txbConfDiretorioBackup.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbConfDiretorioBackup.SelectedText = "";
            this.txbConfDiretorioBackup.SelectionLength = 0;
            this.txbConfDiretorioBackup.SelectionStart = 0;
            this.txbConfDiretorioBackup.Size = new System.Drawing.Size(350, 23);
            this.txbConfDiretorioBackup.TabIndex = 14;
            this.txbConfDiretorioBackup.TabStop = false;
            this.txbConfDiretorioBackup.UseSelectable = true;
            this.txbConfDiretorioBackup.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.txbConfDiretorioBackup.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // metroLabel68
            // 
            this.metroLabel68.AutoSize = true;
            this.metroLabel68.Location = new System.Drawing.Point(15, 388);
            this.metroLabel68.Name = "metroLabel68";
            this.metroLabel68.Size = new System.Drawing.Size(107, 19);
            this.metroLabel68.TabIndex = 71;
            this.metroLabel68.Text = "Diretório Backup";
            // 
            // chkConfigInserirClienteGerencial
            // 
            this.chkConfigInserirClienteGerencial.AutoSize = true;
            this.chkConfigInserirClienteGerencial.Location = new System.Drawing.Point(15, 480);
            this.chkConfigInserirClienteGerencial.Name = "chkConfigInserirClienteGerencial";
            this.chkConfigInserirClienteGerencial.Size = new System.Drawing.Size(147, 15);
            this.chkConfigInserirClienteGerencial.TabIndex = 19;
            this.chkConfigInserirClienteGerencial.Text = " Inserir cliente gerencial";
            this.chkConfigInserirClienteGerencial.UseSelectable = true;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 67F));
            this.tableLayoutPanel3.Controls.Add(this.flpConfiguracoes, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.flowLayoutPanel8, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 594);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(976, 47);
            this.tableLayoutPanel3.TabIndex = 21;
            // 
            // flpConfiguracoes
            // 
            this.flpConfiguracoes.BackColor = System.Drawing.Color.Transparent;
            this.flpConfiguracoes.Controls.Add(this.btnConfSalvar);
            this.flpConfiguracoes.Controls.Add(this.btnConfCancelar);
            this.flpConfiguracoes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpConfiguracoes.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpConfiguracoes.Location = new System.Drawing.Point(325, 3);
            this.flpConfiguracoes.Name = "flpConfiguracoes";
            this.flpConfiguracoes.Size = new System.Drawing.Size(648, 41);
            this.flpConfiguracoes.TabIndex = 70;
            // 
            // btnConfSalvar
            // 
            this.btnConfSalvar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfSalvar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnConfSalvar.Location = new System.Drawing.Point(518, 3);
            this.btnConfSalvar.Name = "btnConfSalvar";
            this.btnConfSalvar.Size = new System.Drawing.Size(127, 37);
            this.btnConfSalvar.TabIndex = 22;
            this.btnConfSalvar.Text = "Salvar";
            this.btnConfSalvar.UseSelectable = true;
            this.btnConfSalvar.Click += new System.EventHandler(this.btnConfSalvar_Click);
            // 
            // btnConfCancelar
            // 
            this.btnConfCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfCancelar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnConfCancelar.Location = new System.Drawing.Point(385, 3);
            this.btnConfCancelar.Name = "btnConfCancelar";
            this.btnConfCancelar.Size = new System.Drawing.Size(127, 37);
            this.btnConfCancelar.TabIndex = 23;
            this.btnConfCancelar.Text = "Cancelar";
            this.btnConfCancelar.UseSelectable = true;
            this.btnConfCancelar.Click += new System.EventHandler(this.btnConfCancelar_Click);
            // 
            // flowLayoutPanel8
            // 
            this.flowLayoutPanel8.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanel8.Controls.Add(this.btnConfiguracoesTestarComunicacao);
            this.flowLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel8.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanel8.Name = "flowLayoutPanel8";
            this.flowLayoutPanel8.Size = new System.Drawing.Size(316, 41);
            this.flowLayoutPanel8.TabIndex = 69;
            // 
            // btnConfiguracoesTestarComunicacao
            // 
            this.btnConfiguracoesTestarComunicacao.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfiguracoesTestarComunicacao.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnConfiguracoesTestarComunicacao.Location = new System.Drawing.Point(3, 3);
            this.btnConfiguracoesTestarComunicacao.Name = "btnConfiguracoesTestarComunicacao";
            this.btnConfiguracoesTestarComunicacao.Size = new System.Drawing.Size(127, 37);
            this.btnConfiguracoesTestarComunicacao.TabIndex = 24;
            this.btnConfiguracoesTestarComunicacao.Text = "Testar comunicação";
            this.btnConfiguracoesTestarComunicacao.UseSelectable = true;
            this.btnConfiguracoesTestarComunicacao.Click += new System.EventHandler(this.btnConfiguracoesTestarComunicacao_Click);
            // 
            // cbxConfContingencia
            // 
            this.cbxConfContingencia.FormattingEnabled = true;
            this.cbxConfContingencia.ItemHeight = 23;
            this.cbxConfContingencia.Location = new System.Drawing.Point(174, 53);
            this.cbxConfContingencia.Name = "cbxConfContingencia";
            this.cbxConfContingencia.Size = new System.Drawing.Size(145, 29);
            this.cbxConfContingencia.TabIndex = 1;
            this.cbxConfContingencia.UseSelectable = true;
            this.cbxConfContingencia.SelectedIndexChanged += new System.EventHandler(this.cbxConfContingencia_SelectedIndexChanged);
            // 
            // metroLabel32
            // 
            this.metroLabel32.AutoSize = true;
            this.metroLabel32.Location = new System.Drawing.Point(15, 63);
            this.metroLabel32.Name = "metroLabel32";
            this.metroLabel32.Size = new System.Drawing.Size(85, 19);
            this.metroLabel32.TabIndex = 66;
            this.metroLabel32.Text = "Contingência";
            // 
            // txbPortaServicoLicenca
            // 
            // 
            // 
            // 
            this.txbPortaServicoLicenca.CustomButton.Image = null;
            this.txbPortaServicoLicenca.CustomButton.Location = new System.Drawing.Point(123, 1);
            this.txbPortaServicoLicenca.CustomButton.Name = "";
            this.txbPortaServicoLicenca.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbPortaServicoLicenca.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbPortaServicoLicenca.CustomButton.TabIndex = 1;
            this.txbPortaServicoLicenca.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbPortaServicoLicenca.CustomButton.UseSelectable = true;
            this.txbPortaServicoLicenca.CustomButton.Visible = false;
            this.txbPortaServicoLicenca.Lines = new string[0];
            this.txbPortaServicoLicenca.Location = new System.Drawing.Point(174, 264);
            this.txbPortaServicoLicenca.MaxLength = 6;
            this.txbPortaServicoLicenca.Name = "txbPortaServicoLicenca";
            this.txbPortaServicoLicenca.PasswordChar = '\0';
            this.txbPortaServicoLicenca.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbPortaServicoLicenca.SelectedText = "";
            this.txbPortaServicoLicenca.SelectionLength = 0;
            this.txbPortaServicoLicenca.SelectionStart = 0;
            this.txbPortaServicoLicenca.Size = new System.Drawing.Size(145, 23);
            this.txbPortaServicoLicenca.TabIndex = 8;
            this.txbPortaServicoLicenca.UseSelectable = true;
            this.txbPortaServicoLicenca.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.txbPortaServicoLicenca.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // metroLabel19
            // 
            this.metroLabel19.AutoSize = true;
            this.metroLabel19.Location = new System.Drawing.Point(15, 270);
            this.metroLabel19.Name = "metroLabel19";
            this.metroLabel19.Size = new System.Drawing.Size(128, 19);
            this.metroLabel19.TabIndex = 53;
            this.metroLabel19.Text = "Porta serviço licença";
            // 
            // txbIpServicoLicenca
            // 
            // 
            // 
            // 
            this.txbIpServicoLicenca.CustomButton.Image = null;
            this.txbIpServicoLicenca.CustomButton.Location = new System.Drawing.Point(123, 1);
            this.txbIpServicoLicenca.CustomButton.Name = "";
            this.txbIpServicoLicenca.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbIpServicoLicenca.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbIpServicoLicenca.CustomButton.TabIndex = 1;
            this.txbIpServicoLicenca.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbIpServicoLicenca.CustomButton.UseSelectable = true;
            this.txbIpServicoLicenca.CustomButton.Visible = false;
            this.txbIpServicoLicenca.Lines = new string[0];
            this.txbIpServicoLicenca.Location = new System.Drawing.Point(174, 235);
            this.txbIpServicoLicenca.MaxLength = 30;
            this.txbIpServicoLicenca.Name = "txbIpServicoLicenca";
            this.txbIpServicoLicenca.PasswordChar = '\0';
            this.txbIpServicoLicenca.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbIpServicoLicenca.SelectedText = "";
            this.txbIpServicoLicenca.SelectionLength = 0;
            this.txbIpServicoLicenca.SelectionStart = 0;
            this.txbIpServicoLicenca.Size = new System.Drawing.Size(145, 23);
            this.txbIpServicoLicenca.TabIndex = 7;
            this.txbIpServicoLicenca.UseSelectable = true;
            this.txbIpServicoLicenca.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.txbIpServicoLicenca.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // metroLabel21
            // 
            this.metroLabel21.AutoSize = true;
            this.metroLabel21.Location = new System.Drawing.Point(15, 241);
            this.metroLabel21.Name = "metroLabel21";
            this.metroLabel21.Size = new System.Drawing.Size(107, 19);
            this.metroLabel21.TabIndex = 52;
            this.metroLabel21.Text = "IP serviço licença";
            // 
            // txbConfDiretorioLog
            // 
            // 
            // 
            // 
            this.txbConfDiretorioLog.CustomButton.Image = null;
            this.txbConfDiretorioLog.CustomButton.Location = new System.Drawing.Point(328, 1);
            this.txbConfDiretorioLog.CustomButton.Name = "";
            this.txbConfDiretorioLog.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbConfDiretorioLog.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbConfDiretorioLog.CustomButton.TabIndex = 1;
            this.txbConfDiretorioLog.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbConfDiretorioLog.CustomButton.UseSelectable = true;
            this.txbConfDiretorioLog.CustomButton.Visible = false;
            this.txbConfDiretorioLog.Lines = new string[0];
            this.txbConfDiretorioLog.Location = new System.Drawing.Point(174, 322);
            this.txbConfDiretorioLog.MaxLength = 200;
            this.txbConfDiretorioLog.Name = "txbConfDiretorioLog";
            this.txbConfDiretorioLog.PasswordChar = '\0';
            this.txbConfDiretorioLog.ReadOnly = true;
            this.txbConfDiretorioLog.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbConfDiretorioLog.SelectedText = "";
            this.txbConfDiretorioLog.SelectionLength = 0;
            this.txbConfDiretorioLog.SelectionStart = 0;
            this.txbConfDiretorioLog.Size = new System.Drawing.Size(350, 23);
            this.txbConfDiretorioLog.TabIndex = 10;
            this.txbConfDiretorioLog.TabStop = false;
            this.txbConfDiretorioLog.UseSelectable = true;
            this.txbConfDiretorioLog.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.txbConfDiretorioLog.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // metroLabel10
            // 
            this.metroLabel10.AutoSize = true;
            this.metroLabel10.Location = new System.Drawing.Point(15, 328);
            this.metroLabel10.Name = "metroLabel10";
            this.metroLabel10.Size = new System.Drawing.Size(84, 19);
            this.metroLabel10.TabIndex = 49;
            this.metroLabel10.Text = "Diretório log";
            // 
            // txbConfNumeroDecimaisValor
            // 
            // 
            // 
            // 
            this.txbConfNumeroDecimaisValor.CustomButton.Image = null;
            this.txbConfNumeroDecimaisValor.CustomButton.Location = new System.Drawing.Point(123, 1);
            this.txbConfNumeroDecimaisValor.CustomButton.Name = "";
            this.txbConfNumeroDecimaisValor.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbConfNumeroDecimaisValor.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbConfNumeroDecimaisValor.CustomButton.TabIndex = 1;
            this.txbConfNumeroDecimaisValor.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbConfNumeroDecimaisValor.CustomButton.UseSelectable = true;
            this.txbConfNumeroDecimaisValor.CustomButton.Visible = false;
            this.txbConfNumeroDecimaisValor.Enabled = false;
            this.txbConfNumeroDecimaisValor.Lines = new string[] {
        "2"};
            this.txbConfNumeroDecimaisValor.Location = new System.Drawing.Point(174, 206);
            this.txbConfNumeroDecimaisValor.MaxLength = 1;
            this.txbConfNumeroDecimaisValor.Name = "txbConfNumeroDecimaisValor";
            this.txbConfNumeroDecimaisValor.PasswordChar = '\0';
            this.txbConfNumeroDecimaisValor.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbConfNumeroDecimaisValor.SelectedText = "";
            this.txbConfNumeroDecimaisValor.SelectionLength = 0;
            this.txbConfNumeroDecimaisValor.SelectionStart = 0;
            this.txbConfNumeroDecimaisValor.Size = new System.Drawing.Size(145, 23);
            this.txbConfNumeroDecimaisValor.TabIndex = 6;
            this.txbConfNumeroDecimaisValor.Text = "2";
            this.txbConfNumeroDecimaisValor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txbConfNumeroDecimaisValor.UseSelectable = true;
            this.txbConfNumeroDecimaisValor.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.txbConfNumeroDecimaisValor.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.txbConfNumeroDecimaisValor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressNumerico);
            // 
            // metroLabel9
            // 
            this.metroLabel9.AutoSize = true;
            this.metroLabel9.Location = new System.Drawing.Point(15, 212);
            this.metroLabel9.Name = "metroLabel9";
            this.metroLabel9.Size = new System.Drawing.Size(113, 19);
            this.metroLabel9.TabIndex = 47;
            this.metroLabel9.Text = "Nº decimais valor";
            // 
            // cbxConfConvenio
            // 
            this.cbxConfConvenio.FormattingEnabled = true;
            this.cbxConfConvenio.ItemHeight = 23;
            this.cbxConfConvenio.Location = new System.Drawing.Point(174, 16);
            this.cbxConfConvenio.Name = "cbxConfConvenio";
            this.cbxConfConvenio.Size = new System.Drawing.Size(145, 29);
            this.cbxConfConvenio.TabIndex = 0;
            this.cbxConfConvenio.UseSelectable = true;
            this.cbxConfConvenio.SelectedIndexChanged += new System.EventHandler(this.cbxConfConvenio_SelectedIndexChanged);
            // 
            // txbConfBancoSenha
            // 
            // 
            // 
            // 
            this.txbConfBancoSenha.CustomButton.Image = null;
            this.txbConfBancoSenha.CustomButton.Location = new System.Drawing.Point(123, 1);
            this.txbConfBancoSenha.CustomButton.Name = "";
            this.txbConfBancoSenha.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbConfBancoSenha.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbConfBancoSenha.CustomButton.TabIndex = 1;
            this.txbConfBancoSenha.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbConfBancoSenha.CustomButton.UseSelectable = true;
            this.txbConfBancoSenha.CustomButton.Visible = false;
            this.txbConfBancoSenha.Lines = new string[0];
            this.txbConfBancoSenha.Location = new System.Drawing.Point(174, 177);
            this.txbConfBancoSenha.MaxLength = 30;
            this.txbConfBancoSenha.Name = "txbConfBancoSenha";
            this.txbConfBancoSenha.PasswordChar = '●';
            this.txbConfBancoSenha.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbConfBancoSenha.SelectedText = "";
            this.txbConfBancoSenha.SelectionLength = 0;
            this.txbConfBancoSenha.SelectionStart = 0;
            this.txbConfBancoSenha.Size = new System.Drawing.Size(145, 23);
            this.txbConfBancoSenha.TabIndex = 5;
            this.txbConfBancoSenha.UseSelectable = true;
            this.txbConfBancoSenha.UseSystemPasswordChar = true;
            this.txbConfBancoSenha.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.txbConfBancoSenha.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // lblConfBancoSenha
            // 
            this.lblConfBancoSenha.AutoSize = true;
            this.lblConfBancoSenha.Location = new System.Drawing.Point(15, 183);
            this.lblConfBancoSenha.Name = "lblConfBancoSenha";
            this.lblConfBancoSenha.Size = new System.Drawing.Size(84, 19);
            this.lblConfBancoSenha.TabIndex = 30;
            this.lblConfBancoSenha.Text = "Senha banco";
            // 
            // txbConfBancoUsuario
            // 
            // 
            // 
            // 
            this.txbConfBancoUsuario.CustomButton.Image = null;
            this.txbConfBancoUsuario.CustomButton.Location = new System.Drawing.Point(123, 1);
            this.txbConfBancoUsuario.CustomButton.Name = "";
            this.txbConfBancoUsuario.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbConfBancoUsuario.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbConfBancoUsuario.CustomButton.TabIndex = 1;
            this.txbConfBancoUsuario.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbConfBancoUsuario.CustomButton.UseSelectable = true;
            this.txbConfBancoUsuario.CustomButton.Visible = false;
            this.txbConfBancoUsuario.Lines = new string[0];
            this.txbConfBancoUsuario.Location = new System.Drawing.Point(174, 148);
            this.txbConfBancoUsuario.MaxLength = 30;
            this.txbConfBancoUsuario.Name = "txbConfBancoUsuario";
            this.txbConfBancoUsuario.PasswordChar = '\0';
            this.txbConfBancoUsuario.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbConfBancoUsuario.SelectedText = "";
            this.txbConfBancoUsuario.SelectionLength = 0;
            this.txbConfBancoUsuario.SelectionStart = 0;
            this.txbConfBancoUsuario.Size = new System.Drawing.Size(145, 23);
            this.txbConfBancoUsuario.TabIndex = 4;
            this.txbConfBancoUsuario.UseSelectable = true;
            this.txbConfBancoUsuario.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.txbConfBancoUsuario.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // lblConfBancoUsuario
            // 
            this.lblConfBancoUsuario.AutoSize = true;
            this.lblConfBancoUsuario.Location = new System.Drawing.Point(15, 154);
            this.lblConfBancoUsuario.Name = "lblConfBancoUsuario";
            this.lblConfBancoUsuario.Size = new System.Drawing.Size(93, 19);
            this.lblConfBancoUsuario.TabIndex = 28;
            this.lblConfBancoUsuario.Text = "Usuário banco";
            // 
            // txbConfBancoPorta
            // 
            // 
            // 
            // 
            this.txbConfBancoPorta.CustomButton.Image = null;
            this.txbConfBancoPorta.CustomButton.Location = new System.Drawing.Point(123, 1);
            this.txbConfBancoPorta.CustomButton.Name = "";
            this.txbConfBancoPorta.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbConfBancoPorta.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbConfBancoPorta.CustomButton.TabIndex = 1;
            this.txbConfBancoPorta.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbConfBancoPorta.CustomButton.UseSelectable = true;
            this.txbConfBancoPorta.CustomButton.Visible = false;
            this.txbConfBancoPorta.Lines = new string[0];
            this.txbConfBancoPorta.Location = new System.Drawing.Point(174, 119);
            this.txbConfBancoPorta.MaxLength = 6;
            this.txbConfBancoPorta.Name = "txbConfBancoPorta";
            this.txbConfBancoPorta.PasswordChar = '\0';
            this.txbConfBancoPorta.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbConfBancoPorta.SelectedText = "";
            this.txbConfBancoPorta.SelectionLength = 0;
            this.txbConfBancoPorta.SelectionStart = 0;
            this.txbConfBancoPorta.Size = new System.Drawing.Size(145, 23);
            this.txbConfBancoPorta.TabIndex = 3;
            this.txbConfBancoPorta.UseSelectable = true;
            this.txbConfBancoPorta.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.txbConfBancoPorta.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.txbConfBancoPorta.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressNumerico);
            // 
            // lblConfBancoPorta
            // 
            this.lblConfBancoPorta.AutoSize = true;
            this.lblConfBancoPorta.Location = new System.Drawing.Point(15, 125);
            this.lblConfBancoPorta.Name = "lblConfBancoPorta";
            this.lblConfBancoPorta.Size = new System.Drawing.Size(81, 19);
            this.lblConfBancoPorta.TabIndex = 26;
            this.lblConfBancoPorta.Text = "Porta banco";
            // 
            // lblConfConvenio
            // 
            this.lblConfConvenio.AutoSize = true;
            this.lblConfConvenio.Location = new System.Drawing.Point(15, 26);
            this.lblConfConvenio.Name = "lblConfConvenio";
            this.lblConfConvenio.Size = new System.Drawing.Size(64, 19);
            this.lblConfConvenio.TabIndex = 24;
            this.lblConfConvenio.Text = "Convênio";
            // 
            // txbConfBancoIp
            // 
            // 
            // 
            // 
            this.txbConfBancoIp.CustomButton.Image = null;
            this.txbConfBancoIp.CustomButton.Location = new System.Drawing.Point(123, 1);
            this.txbConfBancoIp.CustomButton.Name = "";
            this.txbConfBancoIp.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbConfBancoIp.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbConfBancoIp.CustomButton.TabIndex = 1;
            this.txbConfBancoIp.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbConfBancoIp.CustomButton.UseSelectable = true;
            this.txbConfBancoIp.CustomButton.Visible = false;
            this.txbConfBancoIp.Lines = new string[0];
            this.txbConfBancoIp.Location = new System.Drawing.Point(174, 90);
            this.txbConfBancoIp.MaxLength = 30;
            this.txbConfBancoIp.Name = "txbConfBancoIp";
            this.txbConfBancoIp.PasswordChar = '\0';
            this.txbConfBancoIp.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbConfBancoIp.SelectedText = "";
            this.txbConfBancoIp.SelectionLength = 0;
            this.txbConfBancoIp.SelectionStart = 0;
            this.txbConfBancoIp.Size = new System.Drawing.Size(145, 23);
            this.txbConfBancoIp.TabIndex = 2;
        }
    }
}
