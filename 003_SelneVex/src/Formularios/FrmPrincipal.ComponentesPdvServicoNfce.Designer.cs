using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using MetroFramework;
using MineTra;
using System.Xml.Serialization;
using System.Net.Security;
using DradaRen;
using log4net;

namespace SelneVex.Formularios
{
    public partial class FrmPrincipal : MetroFramework.Forms.MetroForm
    {
        private void InitializeComponentPart5()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnPdvSalvar.TabIndex = 10;
            this.btnPdvSalvar.Text = "Salvar";
            this.btnPdvSalvar.UseSelectable = true;
            this.btnPdvSalvar.Click += new System.EventHandler(this.btnPdvSalvar_Click);
            // 
            // btnPdvCancelar
            // 
            this.btnPdvCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnPdvCancelar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPdvCancelar.Location = new System.Drawing.Point(312, 3);
            this.btnPdvCancelar.Name = "btnPdvCancelar";
            this.btnPdvCancelar.Size = new System.Drawing.Size(115, 37);
            this.btnPdvCancelar.TabIndex = 11;
            this.btnPdvCancelar.Text = "Cancelar";
            this.btnPdvCancelar.UseSelectable = true;
            this.btnPdvCancelar.Click += new System.EventHandler(this.btnPdvCancelar_Click);
            // 
            // btnPdvEditar
            // 
            this.btnPdvEditar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnPdvEditar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPdvEditar.Location = new System.Drawing.Point(191, 3);
            this.btnPdvEditar.Name = "btnPdvEditar";
            this.btnPdvEditar.Size = new System.Drawing.Size(115, 37);
            this.btnPdvEditar.TabIndex = 12;
            this.btnPdvEditar.Text = "Editar";
            this.btnPdvEditar.UseSelectable = true;
            this.btnPdvEditar.Click += new System.EventHandler(this.btnPdvEditar_Click);
            // 
            // btnPdvExcluir
            // 
            this.btnPdvExcluir.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnPdvExcluir.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPdvExcluir.Location = new System.Drawing.Point(70, 3);
            this.btnPdvExcluir.Name = "btnPdvExcluir";
            this.btnPdvExcluir.Size = new System.Drawing.Size(115, 37);
            this.btnPdvExcluir.TabIndex = 15;
            this.btnPdvExcluir.Text = "Excluir";
            this.btnPdvExcluir.UseSelectable = true;
            this.btnPdvExcluir.Click += new System.EventHandler(this.btnPdvExcluir_Click);
            // 
            // flowLayoutPanel7
            // 
            this.flowLayoutPanel7.Controls.Add(this.btnAtualizarLicencas);
            this.flowLayoutPanel7.Controls.Add(this.btnPdvGerarRequisicoes);
            this.flowLayoutPanel7.Controls.Add(this.btnImportarLicencas);
            this.flowLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel7.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanel7.Name = "flowLayoutPanel7";
            this.flowLayoutPanel7.Size = new System.Drawing.Size(413, 41);
            this.flowLayoutPanel7.TabIndex = 73;
            // 
            // btnAtualizarLicencas
            // 
            this.btnAtualizarLicencas.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnAtualizarLicencas.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAtualizarLicencas.Location = new System.Drawing.Point(3, 3);
            this.btnAtualizarLicencas.Name = "btnAtualizarLicencas";
            this.btnAtualizarLicencas.Size = new System.Drawing.Size(127, 37);
            this.btnAtualizarLicencas.TabIndex = 74;
            this.btnAtualizarLicencas.Text = "Atualizar licenças";
            this.btnAtualizarLicencas.UseSelectable = true;
            this.btnAtualizarLicencas.Click += new System.EventHandler(this.btnAtualizarLicencas_Click);
            // 
            // btnPdvGerarRequisicoes
            // 
            this.btnPdvGerarRequisicoes.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnPdvGerarRequisicoes.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPdvGerarRequisicoes.Location = new System.Drawing.Point(136, 3);
            this.btnPdvGerarRequisicoes.Name = "btnPdvGerarRequisicoes";
            this.btnPdvGerarRequisicoes.Size = new System.Drawing.Size(127, 37);
            this.btnPdvGerarRequisicoes.TabIndex = 76;
            this.btnPdvGerarRequisicoes.Text = "Gerar requisições";
            this.btnPdvGerarRequisicoes.UseSelectable = true;
            this.btnPdvGerarRequisicoes.Click += new System.EventHandler(this.btnPdvGerarRequisicoes_Click);
            // 
            // btnImportarLicencas
            // 
            this.btnImportarLicencas.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnImportarLicencas.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnImportarLicencas.Location = new System.Drawing.Point(269, 3);
            this.btnImportarLicencas.Name = "btnImportarLicencas";
            this.btnImportarLicencas.Size = new System.Drawing.Size(127, 37);
            this.btnImportarLicencas.TabIndex = 77;
            this.btnImportarLicencas.Text = "Importar licenças";
            this.btnImportarLicencas.UseSelectable = true;
            this.btnImportarLicencas.Click += new System.EventHandler(this.btnImportarLicencas_Click);
            // 
            // cbxPdvImpressora
            // 
            this.cbxPdvImpressora.FormattingEnabled = true;
            this.cbxPdvImpressora.ItemHeight = 23;
            this.cbxPdvImpressora.Location = new System.Drawing.Point(155, 190);
            this.cbxPdvImpressora.Name = "cbxPdvImpressora";
            this.cbxPdvImpressora.Size = new System.Drawing.Size(145, 29);
            this.cbxPdvImpressora.TabIndex = 4;
            this.cbxPdvImpressora.UseSelectable = true;
            // 
            // lblPdvImpressora
            // 
            this.lblPdvImpressora.AutoSize = true;
            this.lblPdvImpressora.Location = new System.Drawing.Point(15, 196);
            this.lblPdvImpressora.Name = "lblPdvImpressora";
            this.lblPdvImpressora.Size = new System.Drawing.Size(74, 19);
            this.lblPdvImpressora.TabIndex = 70;
            this.lblPdvImpressora.Text = "Impressora";
            // 
            // txbPdvUltimoNfce
            // 
            // 
            // 
            // 
            this.txbPdvUltimoNfce.CustomButton.Image = null;
            this.txbPdvUltimoNfce.CustomButton.Location = new System.Drawing.Point(58, 1);
            this.txbPdvUltimoNfce.CustomButton.Name = "";
            this.txbPdvUltimoNfce.CustomButton.Size = new System.Drawing.Size(27, 27);
            this.txbPdvUltimoNfce.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbPdvUltimoNfce.CustomButton.TabIndex = 1;
            this.txbPdvUltimoNfce.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbPdvUltimoNfce.CustomButton.UseSelectable = true;
            this.txbPdvUltimoNfce.CustomButton.Visible = false;
            this.txbPdvUltimoNfce.Enabled = false;
            this.txbPdvUltimoNfce.FontSize = MetroFramework.MetroTextBoxSize.Medium;
            this.txbPdvUltimoNfce.Lines = new string[0];
            this.txbPdvUltimoNfce.Location = new System.Drawing.Point(214, 120);
            this.txbPdvUltimoNfce.MaxLength = 32767;
            this.txbPdvUltimoNfce.Name = "txbPdvUltimoNfce";
            this.txbPdvUltimoNfce.PasswordChar = '\0';
            this.txbPdvUltimoNfce.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbPdvUltimoNfce.SelectedText = "";
            this.txbPdvUltimoNfce.SelectionLength = 0;
            this.txbPdvUltimoNfce.SelectionStart = 0;
            this.txbPdvUltimoNfce.Size = new System.Drawing.Size(86, 29);
            this.txbPdvUltimoNfce.TabIndex = 3;
            this.txbPdvUltimoNfce.TabStop = false;
            this.txbPdvUltimoNfce.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txbPdvUltimoNfce.UseSelectable = true;
            this.txbPdvUltimoNfce.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.txbPdvUltimoNfce.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // cbxPdvSerieNfce
            // 
            this.cbxPdvSerieNfce.FormattingEnabled = true;
            this.cbxPdvSerieNfce.ItemHeight = 23;
            this.cbxPdvSerieNfce.Location = new System.Drawing.Point(155, 120);
            this.cbxPdvSerieNfce.Name = "cbxPdvSerieNfce";
            this.cbxPdvSerieNfce.Size = new System.Drawing.Size(53, 29);
            this.cbxPdvSerieNfce.TabIndex = 2;
            this.cbxPdvSerieNfce.UseSelectable = true;
            this.cbxPdvSerieNfce.SelectedIndexChanged += new System.EventHandler(this.cbxPdvSerieNota_SelectedIndexChanged);
            // 
            // lbloServicoSerie
            // 
            this.lbloServicoSerie.AutoSize = true;
            this.lbloServicoSerie.Location = new System.Drawing.Point(15, 130);
            this.lbloServicoSerie.Name = "lbloServicoSerie";
            this.lbloServicoSerie.Size = new System.Drawing.Size(100, 19);
            this.lbloServicoSerie.TabIndex = 66;
            this.lbloServicoSerie.Text = "Série da NFC-e";
            // 
            // grdPdv
            // 
            this.grdPdv.AllowUserToAddRows = false;
            this.grdPdv.AllowUserToDeleteRows = false;
            this.grdPdv.AllowUserToResizeRows = false;
            this.grdPdv.AutoGenerateColumns = false;
            this.grdPdv.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.grdPdv.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grdPdv.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.grdPdv.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(174)))), ((int)(((byte)(219)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(211)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdPdv.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grdPdv.ColumnHeadersHeight = 30;
            this.grdPdv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;            
            this.grdPdv.Columns.AddRange(new DataGridViewColumn[]{
                this.idDataGridViewTextBoxColumn1,
                this.expiracaoLicenca,
                this.tipoForma,
                this.serieNfce,
                this.serieNfe,
                this.serieSat,
                this.cooDataGridViewTextBoxColumn
            });
            this.grdPdv.DataSource = this.pdvBindingSource;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(136)))), ((int)(((byte)(136)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(211)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grdPdv.DefaultCellStyle = dataGridViewCellStyle2;
            this.grdPdv.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.grdPdv.EnableHeadersVisualStyles = false;
            this.grdPdv.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.grdPdv.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.grdPdv.HighLightPercentage = 0.5F;
            this.grdPdv.Location = new System.Drawing.Point(309, 20);
            this.grdPdv.MultiSelect = false;
            this.grdPdv.Name = "grdPdv";
            this.grdPdv.ReadOnly = true;
            this.grdPdv.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(174)))), ((int)(((byte)(219)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(211)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdPdv.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.grdPdv.RowHeadersVisible = false;
            this.grdPdv.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.grdPdv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdPdv.Size = new System.Drawing.Size(664, 525);
            this.grdPdv.TabIndex = 2;
            this.grdPdv.TabStop = false;
            this.grdPdv.Click += new System.EventHandler(this.grdPdv_DoubleClick);
            this.grdPdv.DoubleClick += new System.EventHandler(this.grdPdv_DoubleClick);
            this.grdPdv.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdPdv_KeyDown);
            // 
            // expiracaoLicenca
            // 
            this.expiracaoLicenca.DataPropertyName = "expiracaoLicenca";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.expiracaoLicenca.DefaultCellStyle = dataGridViewCellStyle4;
            this.expiracaoLicenca.HeaderText = "Expiração";
            this.expiracaoLicenca.Name = "expiracaoLicenca";
            this.expiracaoLicenca.ReadOnly = true;
            this.expiracaoLicenca.Width = 80;
            // 
            // cbxPdvEquipamento
            // 
            this.cbxPdvEquipamento.DropDownWidth = 180;
            this.cbxPdvEquipamento.FormattingEnabled = true;
            this.cbxPdvEquipamento.ItemHeight = 23;
            this.cbxPdvEquipamento.Location = new System.Drawing.Point(155, 50);
            this.cbxPdvEquipamento.Name = "cbxPdvEquipamento";
            this.cbxPdvEquipamento.Size = new System.Drawing.Size(145, 29);
            this.cbxPdvEquipamento.TabIndex = 1;
            this.cbxPdvEquipamento.UseSelectable = true;
            // 
            // txbPdvId
            // 
            // 
            // 
            // 
            this.txbPdvId.CustomButton.Image = null;
            this.txbPdvId.CustomButton.Location = new System.Drawing.Point(123, 1);
            this.txbPdvId.CustomButton.Name = "";
            this.txbPdvId.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbPdvId.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbPdvId.CustomButton.TabIndex = 1;
            this.txbPdvId.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbPdvId.CustomButton.UseSelectable = true;
            this.txbPdvId.CustomButton.Visible = false;
            this.txbPdvId.Enabled = false;
            this.txbPdvId.Lines = new string[0];
            this.txbPdvId.Location = new System.Drawing.Point(155, 20);
            this.txbPdvId.MaxLength = 0;
            this.txbPdvId.Name = "txbPdvId";
            this.txbPdvId.PasswordChar = '\0';
            this.txbPdvId.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbPdvId.SelectedText = "";
            this.txbPdvId.SelectionLength = 0;
            this.txbPdvId.SelectionStart = 0;
            this.txbPdvId.Size = new System.Drawing.Size(145, 23);
            this.txbPdvId.TabIndex = 0;
            this.txbPdvId.TabStop = false;
            this.txbPdvId.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txbPdvId.UseSelectable = true;
            this.txbPdvId.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.txbPdvId.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.txbPdvId.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressNumerico);
            // 
            // lblPdvId
            // 
            this.lblPdvId.AutoSize = true;
            this.lblPdvId.Location = new System.Drawing.Point(15, 22);
            this.lblPdvId.Name = "lblPdvId";
            this.lblPdvId.Size = new System.Drawing.Size(58, 19);
            this.lblPdvId.TabIndex = 35;
            this.lblPdvId.Text = "Número";
            // 
            // lblPdvEquipamento
            // 
            this.lblPdvEquipamento.AutoSize = true;
            this.lblPdvEquipamento.Location = new System.Drawing.Point(15, 57);
            this.lblPdvEquipamento.Name = "lblPdvEquipamento";
            this.lblPdvEquipamento.Size = new System.Drawing.Size(87, 19);
            this.lblPdvEquipamento.TabIndex = 34;
            this.lblPdvEquipamento.Text = "Equipamento";
            // 
            // tpgServicoNfce
            // 
            this.tpgServicoNfce.Controls.Add(this.txbCsrt);
            this.tpgServicoNfce.Controls.Add(this.metroLabel89);
            this.tpgServicoNfce.Controls.Add(this.txbCsrtIdentificador);
            this.tpgServicoNfce.Controls.Add(this.metroLabel88);
            this.tpgServicoNfce.Controls.Add(this.metroLabel90);
            this.tpgServicoNfce.Controls.Add(this.chkEnviarResponsavelTecnico);
            this.tpgServicoNfce.Controls.Add(this.metroLabel44);
            this.tpgServicoNfce.Controls.Add(this.chkContigenciaManual);
            this.tpgServicoNfce.Controls.Add(this.txtDiretorioIntegracaoA3);
            this.tpgServicoNfce.Controls.Add(this.metroLabel67);
            this.tpgServicoNfce.Controls.Add(this.metroLabel62);
            this.tpgServicoNfce.Controls.Add(this.chkGravarLogA3);
            this.tpgServicoNfce.Controls.Add(this.metroLabel61);
            this.tpgServicoNfce.Controls.Add(this.chkCertificadoTipoA3);
            this.tpgServicoNfce.Controls.Add(this.lblHomologacaoDev);
            this.tpgServicoNfce.Controls.Add(this.chkHomologacaoDev);
            this.tpgServicoNfce.Controls.Add(this.txbTimeoutConexao);
            this.tpgServicoNfce.Controls.Add(this.metroLabel57);
            this.tpgServicoNfce.Controls.Add(this.btnServicoImportarCertificado);
            this.tpgServicoNfce.Controls.Add(this.txbServicoSenhaCertificado);
            this.tpgServicoNfce.Controls.Add(this.metroLabel53);
            this.tpgServicoNfce.Controls.Add(this.txbServicoCaminhoCertificado);
            this.tpgServicoNfce.Controls.Add(this.metroLabel48);
            this.tpgServicoNfce.Controls.Add(this.txbCertificadoExpiracao);
            this.tpgServicoNfce.Controls.Add(this.metroLabel45);
            this.tpgServicoNfce.Controls.Add(this.tableLayoutPanel5);
            this.tpgServicoNfce.Controls.Add(this.txbServicoToken);
            this.tpgServicoNfce.Controls.Add(this.lblToken);
            this.tpgServicoNfce.Controls.Add(this.txbServicoCSC);
            this.tpgServicoNfce.Controls.Add(this.lblCSC);
            this.tpgServicoNfce.Controls.Add(this.txbServicoNaturezaOperacao);
            this.tpgServicoNfce.Controls.Add(this.metroLabel12);
            this.tpgServicoNfce.Controls.Add(this.lblServicoJustificativa);
            this.tpgServicoNfce.Controls.Add(this.txbJustificativaContingencia);
            this.tpgServicoNfce.Controls.Add(this.lblServicoFormaEmissao);
            this.tpgServicoNfce.Controls.Add(this.cbxFormaEmissao);
            this.tpgServicoNfce.Controls.Add(this.lblServicoAmbiente);
            this.tpgServicoNfce.Controls.Add(this.cbxAmbiente);
            this.tpgServicoNfce.Controls.Add(this.lblServicoCertificado);
            this.tpgServicoNfce.Controls.Add(this.cbxCertificadoDigital);
            this.tpgServicoNfce.Controls.Add(this.lblServicoCodigo);
            this.tpgServicoNfce.Controls.Add(this.txbServicoCodigo);
            this.tpgServicoNfce.Controls.Add(this.btnServicoCaminhoCertificado);
            this.tpgServicoNfce.HorizontalScrollbarBarColor = true;
            this.tpgServicoNfce.HorizontalScrollbarHighlightOnWheel = false;
            this.tpgServicoNfce.HorizontalScrollbarSize = 10;
            this.tpgServicoNfce.Location = new System.Drawing.Point(4, 38);
            this.tpgServicoNfce.Name = "tpgServicoNfce";
            this.tpgServicoNfce.Size = new System.Drawing.Size(976, 641);
            this.tpgServicoNfce.TabIndex = 12;
            this.tpgServicoNfce.Text = "Serviço NFCe";
            this.tpgServicoNfce.VerticalScrollbarBarColor = true;
            this.tpgServicoNfce.VerticalScrollbarHighlightOnWheel = false;
            this.tpgServicoNfce.VerticalScrollbarSize = 10;
            // 
            // txbCsrt
            // 
            // 
            // 
            // 
            this.txbCsrt.CustomButton.Image = null;
            this.txbCsrt.CustomButton.Location = new System.Drawing.Point(267, 1);
            this.txbCsrt.CustomButton.Name = "";
            this.txbCsrt.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbCsrt.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbCsrt.CustomButton.TabIndex = 1;
            this.txbCsrt.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbCsrt.CustomButton.UseSelectable = true;
            this.txbCsrt.CustomButton.Visible = false;
            this.txbCsrt.Lines = new string[0];
            this.txbCsrt.Location = new System.Drawing.Point(155, 397);
            this.txbCsrt.MaxLength = 0;
            this.txbCsrt.Name = "txbCsrt";
            this.txbCsrt.PasswordChar = '\0';
            this.txbCsrt.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbCsrt.SelectedText = "";
            this.txbCsrt.SelectionLength = 0;
            this.txbCsrt.SelectionStart = 0;
            this.txbCsrt.Size = new System.Drawing.Size(289, 23);
            this.txbCsrt.TabIndex = 114;
            this.txbCsrt.UseSelectable = true;
            this.txbCsrt.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.txbCsrt.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // metroLabel89
            // 
            this.metroLabel89.AutoSize = true;
            this.metroLabel89.Location = new System.Drawing.Point(15, 401);
            this.metroLabel89.Name = "metroLabel89";
            this.metroLabel89.Size = new System.Drawing.Size(40, 19);
            this.metroLabel89.TabIndex = 117;
            this.metroLabel89.Text = "CSRT";
            // 
            // txbCsrtIdentificador
            // 
            // 
            // 
            // 
            this.txbCsrtIdentificador.CustomButton.Image = null;
            this.txbCsrtIdentificador.CustomButton.Location = new System.Drawing.Point(49, 1);
            this.txbCsrtIdentificador.CustomButton.Name = "";
            this.txbCsrtIdentificador.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbCsrtIdentificador.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbCsrtIdentificador.CustomButton.TabIndex = 1;
            this.txbCsrtIdentificador.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbCsrtIdentificador.CustomButton.UseSelectable = true;
            this.txbCsrtIdentificador.CustomButton.Visible = false;
            this.txbCsrtIdentificador.Lines = new string[0];
            this.txbCsrtIdentificador.Location = new System.Drawing.Point(155, 368);
            this.txbCsrtIdentificador.MaxLength = 2;
            this.txbCsrtIdentificador.Name = "txbCsrtIdentificador";
            this.txbCsrtIdentificador.PasswordChar = '\0';
            this.txbCsrtIdentificador.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbCsrtIdentificador.SelectedText = "";
            this.txbCsrtIdentificador.SelectionLength = 0;
            this.txbCsrtIdentificador.SelectionStart = 0;
            this.txbCsrtIdentificador.Size = new System.Drawing.Size(71, 23);
            this.txbCsrtIdentificador.TabIndex = 113;
            this.txbCsrtIdentificador.UseSelectable = true;
            this.txbCsrtIdentificador.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.txbCsrtIdentificador.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // metroLabel88
            // 
            this.metroLabel88.AutoSize = true;
            this.metroLabel88.Location = new System.Drawing.Point(14, 372);
            this.metroLabel88.Name = "metroLabel88";
            this.metroLabel88.Size = new System.Drawing.Size(137, 19);
            this.metroLabel88.TabIndex = 116;
            this.metroLabel88.Text = "Identificador do CSRT";
            // 
            // metroLabel90
            // 
            this.metroLabel90.AutoSize = true;
            this.metroLabel90.Location = new System.Drawing.Point(15, 343);
            this.metroLabel90.Name = "metroLabel90";
            this.metroLabel90.Size = new System.Drawing.Size(127, 19);
            this.metroLabel90.TabIndex = 115;
            this.metroLabel90.Text = "Enviar Resp. Técnico";
            // 
            // chkEnviarResponsavelTecnico
            // 
            this.chkEnviarResponsavelTecnico.AutoSize = true;
            this.chkEnviarResponsavelTecnico.Location = new System.Drawing.Point(155, 346);
            this.chkEnviarResponsavelTecnico.Name = "chkEnviarResponsavelTecnico";
            this.chkEnviarResponsavelTecnico.Size = new System.Drawing.Size(35, 15);
            this.chkEnviarResponsavelTecnico.TabIndex = 112;
            this.chkEnviarResponsavelTecnico.Text = "    ";
            this.chkEnviarResponsavelTecnico.UseSelectable = true;
            this.chkEnviarResponsavelTecnico.CheckedChanged += new System.EventHandler(this.chkEnviarResponsavelTecnico_CheckedChanged);
            // 
            // metroLabel44
            // 
            this.metroLabel44.AutoSize = true;
            this.metroLabel44.Location = new System.Drawing.Point(725, 164);
            this.metroLabel44.Name = "metroLabel44";
            this.metroLabel44.Size = new System.Drawing.Size(213, 19);
            this.metroLabel44.TabIndex = 107;
            this.metroLabel44.Text = "Ativar Contingência Manual NFC-e";
            // 
            // chkContigenciaManual
            // 
            this.chkContigenciaManual.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.chkContigenciaManual.AutoSize = true;
            this.chkContigenciaManual.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkContigenciaManual.Location = new System.Drawing.Point(958, 167);
            this.chkContigenciaManual.Name = "chkContigenciaManual";
            this.chkContigenciaManual.Size = new System.Drawing.Size(35, 15);
            this.chkContigenciaManual.TabIndex = 106;
            this.chkContigenciaManual.Text = "    ";
            this.chkContigenciaManual.UseSelectable = true;
            this.chkContigenciaManual.CheckStateChanged += new System.EventHandler(this.chkContigenciaManual_CheckStateChanged);
            // 
            // txtDiretorioIntegracaoA3
            // 
            // 
            // 
            // 
            this.txtDiretorioIntegracaoA3.CustomButton.Image = null;
            this.txtDiretorioIntegracaoA3.CustomButton.Location = new System.Drawing.Point(267, 1);
            this.txtDiretorioIntegracaoA3.CustomButton.Name = "";
            this.txtDiretorioIntegracaoA3.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txtDiretorioIntegracaoA3.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txtDiretorioIntegracaoA3.CustomButton.TabIndex = 1;
            this.txtDiretorioIntegracaoA3.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txtDiretorioIntegracaoA3.CustomButton.UseSelectable = true;
            this.txtDiretorioIntegracaoA3.CustomButton.Visible = false;
            this.txtDiretorioIntegracaoA3.Enabled = false;
            this.txtDiretorioIntegracaoA3.Lines = new string[0];
            this.txtDiretorioIntegracaoA3.Location = new System.Drawing.Point(155, 484);
            this.txtDiretorioIntegracaoA3.MaxLength = 100;
            this.txtDiretorioIntegracaoA3.Name = "txtDiretorioIntegracaoA3";
            this.txtDiretorioIntegracaoA3.PasswordChar = '\0';
            this.txtDiretorioIntegracaoA3.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtDiretorioIntegracaoA3.SelectedText = "";
            this.txtDiretorioIntegracaoA3.SelectionLength = 0;
            this.txtDiretorioIntegracaoA3.SelectionStart = 0;
            this.txtDiretorioIntegracaoA3.Size = new System.Drawing.Size(289, 23);
            this.txtDiretorioIntegracaoA3.TabIndex = 104;
            this.txtDiretorioIntegracaoA3.UseSelectable = true;
            this.txtDiretorioIntegracaoA3.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.txtDiretorioIntegracaoA3.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // metroLabel67
            // 
            this.metroLabel67.AutoSize = true;
            this.metroLabel67.Location = new System.Drawing.Point(14, 488);
            this.metroLabel67.Name = "metroLabel67";
            this.metroLabel67.Size = new System.Drawing.Size(136, 19);
            this.metroLabel67.TabIndex = 105;
            this.metroLabel67.Text = "Diretório de Integ. A3";
            // 
            // metroLabel62
            // 
            this.metroLabel62.AutoSize = true;
            this.metroLabel62.Location = new System.Drawing.Point(14, 457);
            this.metroLabel62.Name = "metroLabel62";
            this.metroLabel62.Size = new System.Drawing.Size(94, 19);
            this.metroLabel62.TabIndex = 103;
            this.metroLabel62.Text = "Gravar Log A3";
            // 
            // chkGravarLogA3
            // 
            this.chkGravarLogA3.AutoSize = true;
            this.chkGravarLogA3.Enabled = false;
            this.chkGravarLogA3.Location = new System.Drawing.Point(155, 457);
            this.chkGravarLogA3.Name = "chkGravarLogA3";
            this.chkGravarLogA3.Size = new System.Drawing.Size(35, 15);
            this.chkGravarLogA3.TabIndex = 102;
            this.chkGravarLogA3.Text = "    ";
            this.chkGravarLogA3.UseSelectable = true;
            // 
            // metroLabel61
            // 
            this.metroLabel61.AutoSize = true;
            this.metroLabel61.Location = new System.Drawing.Point(14, 429);
            this.metroLabel61.Name = "metroLabel61";
            this.metroLabel61.Size = new System.Drawing.Size(120, 19);
            this.metroLabel61.TabIndex = 101;
            this.metroLabel61.Text = "Certificado tipo A3";
            // 
            // chkCertificadoTipoA3
            // 
            this.chkCertificadoTipoA3.AutoSize = true;
            this.chkCertificadoTipoA3.Location = new System.Drawing.Point(155, 432);
            this.chkCertificadoTipoA3.Name = "chkCertificadoTipoA3";
            this.chkCertificadoTipoA3.Size = new System.Drawing.Size(35, 15);
            this.chkCertificadoTipoA3.TabIndex = 100;
            this.chkCertificadoTipoA3.Text = "    ";
            this.chkCertificadoTipoA3.UseSelectable = true;
            this.chkCertificadoTipoA3.CheckedChanged += new System.EventHandler(this.chkCertificadoTipoA3_CheckedChanged);
            // 
            // lblHomologacaoDev
            // 
            this.lblHomologacaoDev.AutoSize = true;
            this.lblHomologacaoDev.Location = new System.Drawing.Point(325, 59);
            this.lblHomologacaoDev.Name = "lblHomologacaoDev";
            this.lblHomologacaoDev.Size = new System.Drawing.Size(95, 19);
            this.lblHomologacaoDev.TabIndex = 99;
            this.lblHomologacaoDev.Text = "Desenvolvedor";
            // 
            // chkHomologacaoDev
            // 
            this.chkHomologacaoDev.AutoSize = true;
            this.chkHomologacaoDev.Enabled = false;
            this.chkHomologacaoDev.Location = new System.Drawing.Point(310, 62);
            this.chkHomologacaoDev.Name = "chkHomologacaoDev";
            this.chkHomologacaoDev.Size = new System.Drawing.Size(35, 15);
            this.chkHomologacaoDev.TabIndex = 98;
            this.chkHomologacaoDev.Text = "    ";
            this.chkHomologacaoDev.UseSelectable = true;
            // 
            // txbTimeoutConexao
            // 
            // 
            // 
            // 
            this.txbTimeoutConexao.CustomButton.Image = null;
            this.txbTimeoutConexao.CustomButton.Location = new System.Drawing.Point(49, 1);
            this.txbTimeoutConexao.CustomButton.Name = "";
            this.txbTimeoutConexao.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbTimeoutConexao.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbTimeoutConexao.CustomButton.TabIndex = 1;
            this.txbTimeoutConexao.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbTimeoutConexao.CustomButton.UseSelectable = true;
            this.txbTimeoutConexao.CustomButton.Visible = false;
            this.txbTimeoutConexao.Lines = new string[0];
            this.txbTimeoutConexao.Location = new System.Drawing.Point(155, 312);
            this.txbTimeoutConexao.MaxLength = 3;
            this.txbTimeoutConexao.Name = "txbTimeoutConexao";
            this.txbTimeoutConexao.PasswordChar = '\0';
            this.txbTimeoutConexao.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbTimeoutConexao.SelectedText = "";
            this.txbTimeoutConexao.SelectionLength = 0;
            this.txbTimeoutConexao.SelectionStart = 0;
            this.txbTimeoutConexao.Size = new System.Drawing.Size(71, 23);
            this.txbTimeoutConexao.TabIndex = 84;
            this.txbTimeoutConexao.UseSelectable = true;
            this.txbTimeoutConexao.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.txbTimeoutConexao.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.txbTimeoutConexao.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressNumerico);
            // 
            // metroLabel57
            // 
            this.metroLabel57.AutoSize = true;
            this.metroLabel57.Location = new System.Drawing.Point(15, 312);
            this.metroLabel57.Name = "metroLabel57";
            this.metroLabel57.Size = new System.Drawing.Size(136, 19);
            this.metroLabel57.TabIndex = 97;
            this.metroLabel57.Text = "Seg. timeout conexão";
            // 
            // btnServicoImportarCertificado
            // 
            this.btnServicoImportarCertificado.Location = new System.Drawing.Point(860, 88);
            this.btnServicoImportarCertificado.Name = "btnServicoImportarCertificado";
            this.btnServicoImportarCertificado.Size = new System.Drawing.Size(110, 24);
            this.btnServicoImportarCertificado.TabIndex = 93;
            this.btnServicoImportarCertificado.Text = "Importar";
            this.btnServicoImportarCertificado.UseSelectable = true;
            this.btnServicoImportarCertificado.Click += new System.EventHandler(this.btnServicoImportarCertificado_Click);
            // 
            // txbServicoSenhaCertificado
            // 
            // 
            // 
            // 
            this.txbServicoSenhaCertificado.CustomButton.Image = null;
            this.txbServicoSenhaCertificado.CustomButton.Location = new System.Drawing.Point(107, 1);
            this.txbServicoSenhaCertificado.CustomButton.Name = "";
            this.txbServicoSenhaCertificado.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbServicoSenhaCertificado.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbServicoSenhaCertificado.CustomButton.TabIndex = 1;
            this.txbServicoSenhaCertificado.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbServicoSenhaCertificado.CustomButton.UseSelectable = true;
            this.txbServicoSenhaCertificado.CustomButton.Visible = false;
            this.txbServicoSenhaCertificado.Lines = new string[0];
            this.txbServicoSenhaCertificado.Location = new System.Drawing.Point(725, 88);
            this.txbServicoSenhaCertificado.MaxLength = 100;
            this.txbServicoSenhaCertificado.Name = "txbServicoSenhaCertificado";
            this.txbServicoSenhaCertificado.PasswordChar = '●';
            this.txbServicoSenhaCertificado.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbServicoSenhaCertificado.SelectedText = "";
            this.txbServicoSenhaCertificado.SelectionLength = 0;
            this.txbServicoSenhaCertificado.SelectionStart = 0;
            this.txbServicoSenhaCertificado.Size = new System.Drawing.Size(129, 23);
            this.txbServicoSenhaCertificado.TabIndex = 91;
            this.txbServicoSenhaCertificado.UseSelectable = true;
            this.txbServicoSenhaCertificado.UseSystemPasswordChar = true;
            this.txbServicoSenhaCertificado.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.txbServicoSenhaCertificado.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // metroLabel53
            // 
            this.metroLabel53.AutoSize = true;
            this.metroLabel53.Location = new System.Drawing.Point(675, 92);
            this.metroLabel53.Name = "metroLabel53";
            this.metroLabel53.Size = new System.Drawing.Size(44, 19);
            this.metroLabel53.TabIndex = 92;
            this.metroLabel53.Text = "Senha";
            // 
            // txbServicoCaminhoCertificado
            // 
            // 
            // 
            // 
            this.txbServicoCaminhoCertificado.CustomButton.Image = null;
            this.txbServicoCaminhoCertificado.CustomButton.Location = new System.Drawing.Point(461, 1);
            this.txbServicoCaminhoCertificado.CustomButton.Name = "";
            this.txbServicoCaminhoCertificado.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbServicoCaminhoCertificado.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbServicoCaminhoCertificado.CustomButton.TabIndex = 1;
            this.txbServicoCaminhoCertificado.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbServicoCaminhoCertificado.CustomButton.UseSelectable = true;
            this.txbServicoCaminhoCertificado.CustomButton.Visible = false;
            this.txbServicoCaminhoCertificado.Lines = new string[0];
            this.txbServicoCaminhoCertificado.Location = new System.Drawing.Point(155, 88);
            this.txbServicoCaminhoCertificado.MaxLength = 100;
            this.txbServicoCaminhoCertificado.Name = "txbServicoCaminhoCertificado";
            this.txbServicoCaminhoCertificado.PasswordChar = '\0';
            this.txbServicoCaminhoCertificado.ReadOnly = true;
            this.txbServicoCaminhoCertificado.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbServicoCaminhoCertificado.SelectedText = "";
            this.txbServicoCaminhoCertificado.SelectionLength = 0;
            this.txbServicoCaminhoCertificado.SelectionStart = 0;
            this.txbServicoCaminhoCertificado.Size = new System.Drawing.Size(483, 23);
            this.txbServicoCaminhoCertificado.TabIndex = 88;
            this.txbServicoCaminhoCertificado.UseSelectable = true;
            this.txbServicoCaminhoCertificado.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.txbServicoCaminhoCertificado.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // metroLabel48
            // 
            this.metroLabel48.AutoSize = true;
            this.metroLabel48.Location = new System.Drawing.Point(15, 92);
            this.metroLabel48.Name = "metroLabel48";
            this.metroLabel48.Size = new System.Drawing.Size(130, 19);
            this.metroLabel48.TabIndex = 89;
            this.metroLabel48.Text = "Caminho Certificado";
            // 
            // txbCertificadoExpiracao
            // 
            // 
            // 
            // 
            this.txbCertificadoExpiracao.CustomButton.Image = null;
            this.txbCertificadoExpiracao.CustomButton.Location = new System.Drawing.Point(88, 1);
            this.txbCertificadoExpiracao.CustomButton.Name = "";
            this.txbCertificadoExpiracao.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbCertificadoExpiracao.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbCertificadoExpiracao.CustomButton.TabIndex = 1;
            this.txbCertificadoExpiracao.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbCertificadoExpiracao.CustomButton.UseSelectable = true;
            this.txbCertificadoExpiracao.CustomButton.Visible = false;
            this.txbCertificadoExpiracao.Enabled = false;
            this.txbCertificadoExpiracao.Lines = new string[0];
            this.txbCertificadoExpiracao.Location = new System.Drawing.Point(860, 126);
            this.txbCertificadoExpiracao.MaxLength = 10;
            this.txbCertificadoExpiracao.Name = "txbCertificadoExpiracao";
            this.txbCertificadoExpiracao.PasswordChar = '\0';
            this.txbCertificadoExpiracao.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbCertificadoExpiracao.SelectedText = "";
            this.txbCertificadoExpiracao.SelectionLength = 0;
            this.txbCertificadoExpiracao.SelectionStart = 0;
            this.txbCertificadoExpiracao.Size = new System.Drawing.Size(110, 23);
            this.txbCertificadoExpiracao.TabIndex = 87;
            this.txbCertificadoExpiracao.TabStop = false;
            this.txbCertificadoExpiracao.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txbCertificadoExpiracao.UseSelectable = true;
            this.txbCertificadoExpiracao.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.txbCertificadoExpiracao.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // metroLabel45
            // 
            this.metroLabel45.AutoSize = true;
            this.metroLabel45.Location = new System.Drawing.Point(725, 125);
            this.metroLabel45.Name = "metroLabel45";
            this.metroLabel45.Size = new System.Drawing.Size(66, 19);
            this.metroLabel45.TabIndex = 86;
            this.metroLabel45.Text = "Expiração";
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.Controls.Add(this.flpServicoNfe, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.flowLayoutPanel10, 0, 0);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(0, 594);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 1;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(976, 47);
            this.tableLayoutPanel5.TabIndex = 82;
            // 
            // flpServicoNfe
            // 
            this.flpServicoNfe.BackColor = System.Drawing.Color.Transparent;
            this.flpServicoNfe.Controls.Add(this.btnServicoSalvar);
            this.flpServicoNfe.Controls.Add(this.btnServicoCancelar);
            this.flpServicoNfe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpServicoNfe.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpServicoNfe.Location = new System.Drawing.Point(491, 3);
            this.flpServicoNfe.Name = "flpServicoNfe";
            this.flpServicoNfe.Size = new System.Drawing.Size(482, 41);
            this.flpServicoNfe.TabIndex = 85;
            // 
            // btnServicoSalvar
            // 
            this.btnServicoSalvar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnServicoSalvar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnServicoSalvar.Location = new System.Drawing.Point(352, 3);
            this.btnServicoSalvar.Name = "btnServicoSalvar";
            this.btnServicoSalvar.Size = new System.Drawing.Size(127, 37);
            this.btnServicoSalvar.TabIndex = 13;
            this.btnServicoSalvar.Text = "Salvar";
            this.btnServicoSalvar.UseSelectable = true;
            this.btnServicoSalvar.Click += new System.EventHandler(this.btnServicoSalvar_Click);
            // 
            // btnServicoCancelar
            // 
            this.btnServicoCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnServicoCancelar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnServicoCancelar.Location = new System.Drawing.Point(219, 3);
            this.btnServicoCancelar.Name = "btnServicoCancelar";
            this.btnServicoCancelar.Size = new System.Drawing.Size(127, 37);
            this.btnServicoCancelar.TabIndex = 14;
            this.btnServicoCancelar.Text = "Cancelar";
            this.btnServicoCancelar.UseSelectable = true;
            this.btnServicoCancelar.Click += new System.EventHandler(this.btnServicoCancelar_Click);
            // 
            // flowLayoutPanel10
            // 
            this.flowLayoutPanel10.Controls.Add(this.btnServicoTestarComunicacao);
            this.flowLayoutPanel10.Controls.Add(this.btnServicoCadastroUrl);
            this.flowLayoutPanel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel10.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanel10.Name = "flowLayoutPanel10";
            this.flowLayoutPanel10.Size = new System.Drawing.Size(482, 41);
            this.flowLayoutPanel10.TabIndex = 84;
            // 
            // btnServicoTestarComunicacao
            // 
            this.btnServicoTestarComunicacao.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnServicoTestarComunicacao.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnServicoTestarComunicacao.Location = new System.Drawing.Point(3, 3);
            this.btnServicoTestarComunicacao.Name = "btnServicoTestarComunicacao";
            this.btnServicoTestarComunicacao.Size = new System.Drawing.Size(127, 37);
            this.btnServicoTestarComunicacao.TabIndex = 16;
            this.btnServicoTestarComunicacao.Text = "Testar comunicação";
            this.btnServicoTestarComunicacao.UseSelectable = true;
            this.btnServicoTestarComunicacao.Click += new System.EventHandler(this.btnServicoTestarComunicacao_Click);
            // 
            // btnServicoCadastroUrl
            // 
            this.btnServicoCadastroUrl.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnServicoCadastroUrl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnServicoCadastroUrl.Location = new System.Drawing.Point(136, 3);
            this.btnServicoCadastroUrl.Name = "btnServicoCadastroUrl";
            this.btnServicoCadastroUrl.Size = new System.Drawing.Size(127, 37);
            this.btnServicoCadastroUrl.TabIndex = 17;
            this.btnServicoCadastroUrl.Text = "URLs";
            this.btnServicoCadastroUrl.UseSelectable = true;
            this.btnServicoCadastroUrl.Click += new System.EventHandler(this.btnServicoCadastroUrl_Click);
            // 
            // txbServicoToken
            // 
            // 
            // 
            // 
            this.txbServicoToken.CustomButton.Image = null;
            this.txbServicoToken.CustomButton.Location = new System.Drawing.Point(49, 1);
            this.txbServicoToken.CustomButton.Name = "";
            this.txbServicoToken.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbServicoToken.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbServicoToken.CustomButton.TabIndex = 1;
            this.txbServicoToken.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbServicoToken.CustomButton.UseSelectable = true;
            this.txbServicoToken.CustomButton.Visible = false;
            this.txbServicoToken.Lines = new string[0];
            this.txbServicoToken.Location = new System.Drawing.Point(155, 251);
            this.txbServicoToken.MaxLength = 6;
            this.txbServicoToken.Name = "txbServicoToken";
            this.txbServicoToken.PasswordChar = '\0';
            this.txbServicoToken.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbServicoToken.SelectedText = "";
            this.txbServicoToken.SelectionLength = 0;
            this.txbServicoToken.SelectionStart = 0;
            this.txbServicoToken.Size = new System.Drawing.Size(71, 23);
            this.txbServicoToken.TabIndex = 11;
            this.txbServicoToken.UseSelectable = true;
            this.txbServicoToken.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.txbServicoToken.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // lblToken
            // 
            this.lblToken.AutoSize = true;
            this.lblToken.Location = new System.Drawing.Point(15, 255);
            this.lblToken.Name = "lblToken";
            this.lblToken.Size = new System.Drawing.Size(44, 19);
            this.lblToken.TabIndex = 81;
            this.lblToken.Text = "Token";
            // 
            // txbServicoCSC
            // 
            // 
            // 
            // 
            this.txbServicoCSC.CustomButton.Image = null;
            this.txbServicoCSC.CustomButton.Location = new System.Drawing.Point(267, 1);
        }
    }
}
