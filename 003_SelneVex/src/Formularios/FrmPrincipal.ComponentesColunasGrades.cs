/*
 * Sets up grid columns, typed binding sources and the inutilization buttons for the main form,
 * then resumes layout and ends grid initialization.
 */
using log4net;
using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Forms;
using MetroFramework.Interfaces;
using Microsoft.Reporting.WinForms;

namespace SelneVex.Formularios
{
    using System;
    using System.ComponentModel;
    using System.Dynamic;
    using System.Windows.Forms;

    public partial class FrmPrincipal : MetroForm
    {
        /// <summary>
        /// The closing EndInit and ResumeLayout calls must stay after every property assignment
        /// above, so the layout is applied once all settings are in place.
        /// </summary>
        private void InitializeComponentPart11()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle30 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle31 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle32 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle33 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle34 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle35 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle36 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle37 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle38 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle39 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle40 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle41 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle42 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle43 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle44 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle45 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelneVex.Formularios.FrmPrincipal));


            this.tlpInutilizacao.Controls.Add(this.flowLayoutPanel11, 0, 0);
            this.tlpInutilizacao.Controls.Add(this.flowLayoutPanel12, 0, 0);
            this.tlpInutilizacao.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tlpInutilizacao.Location = new System.Drawing.Point(0, 594);
            this.tlpInutilizacao.Name = "tlpInutilizacao";
            this.tlpInutilizacao.RowCount = 1;
            this.tlpInutilizacao.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpInutilizacao.Size = new System.Drawing.Size(976, 47);
            this.tlpInutilizacao.TabIndex = 91;
            // 
            // flowLayoutPanel11
            // 
            this.flowLayoutPanel11.Controls.Add(this.btnInutilizacaoCancelar);
            this.flowLayoutPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel11.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel11.Location = new System.Drawing.Point(491, 3);
            this.flowLayoutPanel11.Name = "flowLayoutPanel11";
            this.flowLayoutPanel11.Size = new System.Drawing.Size(482, 41);
            this.flowLayoutPanel11.TabIndex = 93;
            // 
            // btnInutilizacaoCancelar
            // 
            this.btnInutilizacaoCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnInutilizacaoCancelar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnInutilizacaoCancelar.Location = new System.Drawing.Point(352, 3);
            this.btnInutilizacaoCancelar.Name = "btnInutilizacaoCancelar";
            this.btnInutilizacaoCancelar.Size = new System.Drawing.Size(127, 37);
            this.btnInutilizacaoCancelar.TabIndex = 93;
            this.btnInutilizacaoCancelar.Text = "Cancelar";
            this.btnInutilizacaoCancelar.UseSelectable = true;
            this.btnInutilizacaoCancelar.Click += new System.EventHandler(this.btnInutilizacaoCancelar_Click);
            // 
            // flowLayoutPanel12
            // 
            this.flowLayoutPanel12.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanel12.Controls.Add(this.btnInutilizacaoExecutar);
            this.flowLayoutPanel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel12.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanel12.Name = "flowLayoutPanel12";
            this.flowLayoutPanel12.Size = new System.Drawing.Size(482, 41);
            this.flowLayoutPanel12.TabIndex = 92;
            // 
            // btnInutilizacaoExecutar
            // 
            this.btnInutilizacaoExecutar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnInutilizacaoExecutar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnInutilizacaoExecutar.Location = new System.Drawing.Point(3, 3);
            this.btnInutilizacaoExecutar.Name = "btnInutilizacaoExecutar";
            this.btnInutilizacaoExecutar.Size = new System.Drawing.Size(127, 37);
            this.btnInutilizacaoExecutar.TabIndex = 95;
            this.btnInutilizacaoExecutar.Text = "Inutilizar";
            this.btnInutilizacaoExecutar.UseSelectable = true;
            this.btnInutilizacaoExecutar.Click += new System.EventHandler(this.btnInutilizacaoExecutar_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "serieNota";
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle20;
            this.dataGridViewTextBoxColumn1.HeaderText = "Série nota";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "equipamento";
            this.dataGridViewTextBoxColumn2.HeaderText = "Equipamento";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 250;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "serieNota";
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle21;
            this.dataGridViewTextBoxColumn3.HeaderText = "Série nota";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // metroToolTip1
            // 
            this.metroToolTip1.Style = MetroFramework.MetroColorStyle.Blue;
            this.metroToolTip1.StyleManager = null;
            this.metroToolTip1.Theme = MetroFramework.MetroThemeStyle.Light;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "equipamento";
            this.dataGridViewTextBoxColumn4.HeaderText = "Equipamento";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.Width = 250;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.DataPropertyName = "serieNota";
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn5.DefaultCellStyle = dataGridViewCellStyle22;
            this.dataGridViewTextBoxColumn5.HeaderText = "Série nota";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.DataPropertyName = "equipamento";
            this.dataGridViewTextBoxColumn6.HeaderText = "Equipamento";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Width = 250;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.DataPropertyName = "serieNota";
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn7.DefaultCellStyle = dataGridViewCellStyle23;
            this.dataGridViewTextBoxColumn7.HeaderText = "Série nota";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.DataPropertyName = "equipamento";
            this.dataGridViewTextBoxColumn8.HeaderText = "Equipamento";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            this.dataGridViewTextBoxColumn8.Width = 250;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.DataPropertyName = "serieNota";
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn9.DefaultCellStyle = dataGridViewCellStyle24;
            this.dataGridViewTextBoxColumn9.HeaderText = "Série nota";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.DataPropertyName = "equipamento";
            this.dataGridViewTextBoxColumn10.HeaderText = "Equipamento";
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            this.dataGridViewTextBoxColumn10.Width = 250;
            // 
            // dataGridViewTextBoxColumn11
            // 
            this.dataGridViewTextBoxColumn11.DataPropertyName = "serieNota";
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn11.DefaultCellStyle = dataGridViewCellStyle25;
            this.dataGridViewTextBoxColumn11.HeaderText = "Série nota";
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.ReadOnly = true;
            // 
            // itensBindingSource
            // 
            this.itensBindingSource.DataMember = "itens";
            this.itensBindingSource.DataSource = this.vendaBindingSource;
            // 
            // idDataGridViewTextBoxColumn3
            // 
            this.idDataGridViewTextBoxColumn3.DataPropertyName = "id";
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.idDataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle26;
            this.idDataGridViewTextBoxColumn3.HeaderText = "Código";
            this.idDataGridViewTextBoxColumn3.Name = "idDataGridViewTextBoxColumn3";
            this.idDataGridViewTextBoxColumn3.ReadOnly = true;
            this.idDataGridViewTextBoxColumn3.Width = 50;
            // 
            // fabricanteDataGridViewTextBoxColumn
            // 
            this.fabricanteDataGridViewTextBoxColumn.DataPropertyName = "fabricante";
            this.fabricanteDataGridViewTextBoxColumn.HeaderText = "Fabricante";
            this.fabricanteDataGridViewTextBoxColumn.Name = "fabricanteDataGridViewTextBoxColumn";
            this.fabricanteDataGridViewTextBoxColumn.ReadOnly = true;
            this.fabricanteDataGridViewTextBoxColumn.Width = 110;
            // 
            // modeloDataGridViewTextBoxColumn1
            // 
            this.modeloDataGridViewTextBoxColumn1.DataPropertyName = "modelo";
            this.modeloDataGridViewTextBoxColumn1.HeaderText = "Modelo";
            this.modeloDataGridViewTextBoxColumn1.Name = "modeloDataGridViewTextBoxColumn1";
            this.modeloDataGridViewTextBoxColumn1.ReadOnly = true;
            this.modeloDataGridViewTextBoxColumn1.Width = 140;
            // 
            // ipDataGridViewTextBoxColumn
            // 
            this.ipDataGridViewTextBoxColumn.DataPropertyName = "ip";
            this.ipDataGridViewTextBoxColumn.HeaderText = "IP";
            this.ipDataGridViewTextBoxColumn.Name = "ipDataGridViewTextBoxColumn";
            this.ipDataGridViewTextBoxColumn.ReadOnly = true;
            this.ipDataGridViewTextBoxColumn.Width = 110;
            // 
            // portaDataGridViewTextBoxColumn
            // 
            this.portaDataGridViewTextBoxColumn.DataPropertyName = "porta";
            this.portaDataGridViewTextBoxColumn.HeaderText = "Porta COM";
            this.portaDataGridViewTextBoxColumn.Name = "portaDataGridViewTextBoxColumn";
            this.portaDataGridViewTextBoxColumn.ReadOnly = true;
            this.portaDataGridViewTextBoxColumn.Width = 60;
            // 
            // impressoraxBindingSource
            // 
            this.impressoraxBindingSource.DataSource = typeof(DradaRen.Entidades.Impressora);
            // 
            // idDataGridViewTextBoxColumn
            // 
            this.idDataGridViewTextBoxColumn.DataPropertyName = "id";
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.idDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle27;
            this.idDataGridViewTextBoxColumn.HeaderText = "Código";
            this.idDataGridViewTextBoxColumn.Name = "idDataGridViewTextBoxColumn";
            this.idDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // modeloDataGridViewTextBoxColumn
            // 
            this.modeloDataGridViewTextBoxColumn.DataPropertyName = "modelo";
            this.modeloDataGridViewTextBoxColumn.HeaderText = "Modelo";
            this.modeloDataGridViewTextBoxColumn.Name = "modeloDataGridViewTextBoxColumn";
            this.modeloDataGridViewTextBoxColumn.ReadOnly = true;
            this.modeloDataGridViewTextBoxColumn.Width = 260;
            // 
            // equipamentoBindingSource
            // 
            this.equipamentoBindingSource.DataSource = typeof(DradaRen.Entidades.Equipamento);
            // 
            // idDataGridViewTextBoxColumn4
            // 
            this.idDataGridViewTextBoxColumn4.DataPropertyName = "id";
            dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle28.Padding = new System.Windows.Forms.Padding(0, 0, 35, 0);
            this.idDataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle28;
            this.idDataGridViewTextBoxColumn4.HeaderText = "Código";
            this.idDataGridViewTextBoxColumn4.Name = "idDataGridViewTextBoxColumn4";
            this.idDataGridViewTextBoxColumn4.ReadOnly = true;
            this.idDataGridViewTextBoxColumn4.Width = 80;
            // 
            // serieDataGridViewTextBoxColumn
            // 
            this.serieDataGridViewTextBoxColumn.DataPropertyName = "serie";
            dataGridViewCellStyle29.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle29.Padding = new System.Windows.Forms.Padding(0, 0, 50, 0);
            this.serieDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle29;
            this.serieDataGridViewTextBoxColumn.HeaderText = "Série";
            this.serieDataGridViewTextBoxColumn.Name = "serieDataGridViewTextBoxColumn";
            this.serieDataGridViewTextBoxColumn.ReadOnly = true;
            this.serieDataGridViewTextBoxColumn.Width = 80;
            // 
            // numeroDataGridViewTextBoxColumn
            // 
            this.numeroDataGridViewTextBoxColumn.DataPropertyName = "numero";
            dataGridViewCellStyle30.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle30.Padding = new System.Windows.Forms.Padding(0, 0, 290, 0);
            this.numeroDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle30;
            this.numeroDataGridViewTextBoxColumn.HeaderText = "Número";
            this.numeroDataGridViewTextBoxColumn.Name = "numeroDataGridViewTextBoxColumn";
            this.numeroDataGridViewTextBoxColumn.ReadOnly = true;
            this.numeroDataGridViewTextBoxColumn.Width = 400;
            // 
            // seriedDocumentoBindingSource
            // 
            this.seriedDocumentoBindingSource.DataSource = typeof(DradaRen.Entidades.SerieDocumento);
            // 
            // dataHoraEmissao
            // 
            this.dataHoraEmissao.DataPropertyName = "dataHoraEmissao";
            dataGridViewCellStyle31.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataHoraEmissao.DefaultCellStyle = dataGridViewCellStyle31;
            this.dataHoraEmissao.HeaderText = "Emissão";
            this.dataHoraEmissao.Name = "dataHoraEmissao";
            this.dataHoraEmissao.ReadOnly = true;
            // 
            // valorAcrescimo
            // 
            this.valorAcrescimo.DataPropertyName = "valorAcrescimo";
            dataGridViewCellStyle32.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.valorAcrescimo.DefaultCellStyle = dataGridViewCellStyle32;
            this.valorAcrescimo.HeaderText = "Acréscimo";
            this.valorAcrescimo.Name = "valorAcrescimo";
            this.valorAcrescimo.ReadOnly = true;
            this.valorAcrescimo.Width = 73;
            // 
            // valorDesconto
            // 
            this.valorDesconto.DataPropertyName = "valorDesconto";
            dataGridViewCellStyle33.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.valorDesconto.DefaultCellStyle = dataGridViewCellStyle33;
            this.valorDesconto.HeaderText = "Desconto";
            this.valorDesconto.Name = "valorDesconto";
            this.valorDesconto.ReadOnly = true;
            this.valorDesconto.Width = 73;
            // 
            // vendaBindingSource
            // 
            this.vendaBindingSource.DataSource = typeof(DradaRen.Entidades.Venda);
            // 
            // idDataGridViewTextBoxColumn1
            // 
            this.idDataGridViewTextBoxColumn1.DataPropertyName = "id";
            dataGridViewCellStyle34.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle34.NullValue = null;
            this.idDataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle34;
            this.idDataGridViewTextBoxColumn1.HeaderText = "Número";
            this.idDataGridViewTextBoxColumn1.Name = "idDataGridViewTextBoxColumn1";
            this.idDataGridViewTextBoxColumn1.ReadOnly = true;
            this.idDataGridViewTextBoxColumn1.Width = 50;
            // 
            // tipoForma
            // 
            this.tipoForma.DataPropertyName = "equipamento";
            dataGridViewCellStyle35.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.tipoForma.DefaultCellStyle = dataGridViewCellStyle35;
            this.tipoForma.HeaderText = "Equipamento";
            this.tipoForma.Name = "tipoForma";
            this.tipoForma.ReadOnly = true;
            this.tipoForma.Width = 150;
            // 
            // serieNfce
            // 
            this.serieNfce.DataPropertyName = "serieNfce";
            dataGridViewCellStyle36.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle36.Padding = new System.Windows.Forms.Padding(0, 0, 25, 0);
            this.serieNfce.DefaultCellStyle = dataGridViewCellStyle36;
            this.serieNfce.HeaderText = "Série NFC-e";
            this.serieNfce.Name = "serieNfce";
            this.serieNfce.ReadOnly = true;
            this.serieNfce.Width = 90;
            // 
            // serieNfe
            // 
            this.serieNfe.DataPropertyName = "serieNfe";
            dataGridViewCellStyle37.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle37.Padding = new System.Windows.Forms.Padding(0, 0, 25, 0);
            this.serieNfe.DefaultCellStyle = dataGridViewCellStyle37;
            this.serieNfe.HeaderText = "Série NF-e";
            this.serieNfe.Name = "serieNfe";
            this.serieNfe.ReadOnly = true;
            this.serieNfe.Width = 90;
            // 
            // serieSat
            // 
            this.serieSat.DataPropertyName = "serieSat";
            dataGridViewCellStyle38.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle38.Padding = new System.Windows.Forms.Padding(0, 0, 25, 0);
            this.serieSat.DefaultCellStyle = dataGridViewCellStyle38;
            this.serieSat.HeaderText = "Série SAT";
            this.serieSat.Name = "serieSat";
            this.serieSat.ReadOnly = true;
            this.serieSat.Width = 90;
            // 
            // cooDataGridViewTextBoxColumn
            // 
            this.cooDataGridViewTextBoxColumn.DataPropertyName = "coo";
            dataGridViewCellStyle39.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.cooDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle39;
            this.cooDataGridViewTextBoxColumn.HeaderText = "COO";
            this.cooDataGridViewTextBoxColumn.Name = "cooDataGridViewTextBoxColumn";
            this.cooDataGridViewTextBoxColumn.ReadOnly = true;
            this.cooDataGridViewTextBoxColumn.Width = 55;
            // 
            // pdvBindingSource
            // 
            this.pdvBindingSource.DataSource = typeof(DradaRen.Objetos.Pdv);
            // 
            // idDataGridViewTextBoxColumn5
            // 
            this.idDataGridViewTextBoxColumn5.DataPropertyName = "id";
            this.idDataGridViewTextBoxColumn5.HeaderText = "Código";
            this.idDataGridViewTextBoxColumn5.Name = "idDataGridViewTextBoxColumn5";
            this.idDataGridViewTextBoxColumn5.ReadOnly = true;
            this.idDataGridViewTextBoxColumn5.Width = 60;
            // 
            // nomeDataGridViewTextBoxColumn
            // 
            this.nomeDataGridViewTextBoxColumn.DataPropertyName = "nome";
            this.nomeDataGridViewTextBoxColumn.HeaderText = "Nome";
            this.nomeDataGridViewTextBoxColumn.Name = "nomeDataGridViewTextBoxColumn";
            this.nomeDataGridViewTextBoxColumn.ReadOnly = true;
            this.nomeDataGridViewTextBoxColumn.Width = 120;
            // 
            // codigoEstabelecimentoDataGridViewTextBoxColumn
            // 
            this.codigoEstabelecimentoDataGridViewTextBoxColumn.DataPropertyName = "codigoEstabelecimento";
            this.codigoEstabelecimentoDataGridViewTextBoxColumn.HeaderText = "Código estabelecimento";
            this.codigoEstabelecimentoDataGridViewTextBoxColumn.Name = "codigoEstabelecimentoDataGridViewTextBoxColumn";
            this.codigoEstabelecimentoDataGridViewTextBoxColumn.ReadOnly = true;
            this.codigoEstabelecimentoDataGridViewTextBoxColumn.Width = 170;
            // 
            // chaveRequisicaoDataGridViewTextBoxColumn
            // 
            this.chaveRequisicaoDataGridViewTextBoxColumn.DataPropertyName = "chaveRequisicao";
            this.chaveRequisicaoDataGridViewTextBoxColumn.HeaderText = "Chave requisição";
            this.chaveRequisicaoDataGridViewTextBoxColumn.Name = "chaveRequisicaoDataGridViewTextBoxColumn";
            this.chaveRequisicaoDataGridViewTextBoxColumn.ReadOnly = true;
            this.chaveRequisicaoDataGridViewTextBoxColumn.Width = 280;
            // 
            // adquirenteBindingSource
            // 
            this.adquirenteBindingSource.DataSource = typeof(DradaRen.Entidades.Adquirente);
            // 
            // idDataGridViewTextBoxColumn6
            // 
            this.idDataGridViewTextBoxColumn6.DataPropertyName = "id";
            this.idDataGridViewTextBoxColumn6.HeaderText = "Código";
            this.idDataGridViewTextBoxColumn6.Name = "idDataGridViewTextBoxColumn6";
            this.idDataGridViewTextBoxColumn6.ReadOnly = true;
            // 
            // loginDataGridViewTextBoxColumn
            // 
            this.loginDataGridViewTextBoxColumn.DataPropertyName = "login";
            this.loginDataGridViewTextBoxColumn.HeaderText = "Usuário";
            this.loginDataGridViewTextBoxColumn.Name = "loginDataGridViewTextBoxColumn";
            this.loginDataGridViewTextBoxColumn.ReadOnly = true;
            this.loginDataGridViewTextBoxColumn.Width = 200;
            // 
            // usuarioBindingSource
            // 
            this.usuarioBindingSource.DataSource = typeof(DradaRen.Entidades.Usuario);
            // 
            // dataGridViewTextBoxColumn19
            // 
            this.dataGridViewTextBoxColumn19.DataPropertyName = "id";
            this.dataGridViewTextBoxColumn19.HeaderText = "Código";
            this.dataGridViewTextBoxColumn19.Name = "dataGridViewTextBoxColumn19";
            this.dataGridViewTextBoxColumn19.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn20
            // 
            this.dataGridViewTextBoxColumn20.DataPropertyName = "descricao";
            this.dataGridViewTextBoxColumn20.HeaderText = "Descrição";
            this.dataGridViewTextBoxColumn20.Name = "dataGridViewTextBoxColumn20";
            this.dataGridViewTextBoxColumn20.ReadOnly = true;
            this.dataGridViewTextBoxColumn20.Width = 200;
            // 
            // adquirente
            // 
            this.adquirente.DataPropertyName = "adquirente";
            this.adquirente.HeaderText = "Adquirente";
            this.adquirente.Name = "adquirente";
            this.adquirente.ReadOnly = true;
            // 
            // posBindingSource
            // 
            this.posBindingSource.DataSource = typeof(DradaRen.Entidades.Pos);
            // 
            // idDataGridViewTextBoxColumn2
            // 
            this.idDataGridViewTextBoxColumn2.DataPropertyName = "id";
            this.idDataGridViewTextBoxColumn2.HeaderText = "Código";
            this.idDataGridViewTextBoxColumn2.Name = "idDataGridViewTextBoxColumn2";
            this.idDataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // descricaoDataGridViewTextBoxColumn
            // 
            this.descricaoDataGridViewTextBoxColumn.DataPropertyName = "descricao";
            this.descricaoDataGridViewTextBoxColumn.HeaderText = "Descrição";
            this.descricaoDataGridViewTextBoxColumn.Name = "descricaoDataGridViewTextBoxColumn";
            this.descricaoDataGridViewTextBoxColumn.ReadOnly = true;
            this.descricaoDataGridViewTextBoxColumn.Width = 200;
            // 
            // permiteCVDataGridViewCheckBoxColumn
            // 
            this.permiteCVDataGridViewCheckBoxColumn.DataPropertyName = "permiteCV";
            this.permiteCVDataGridViewCheckBoxColumn.HeaderText = "Permite C.V.";
            this.permiteCVDataGridViewCheckBoxColumn.Name = "permiteCVDataGridViewCheckBoxColumn";
            this.permiteCVDataGridViewCheckBoxColumn.ReadOnly = true;
            // 
            // tipo
            // 
            this.tipo.DataPropertyName = "tipo";
            this.tipo.HeaderText = "Tipo";
            this.tipo.Name = "tipo";
            this.tipo.ReadOnly = true;
            this.tipo.Width = 170;
            // 
            // formaPagamentoBindingSource
            // 
            this.formaPagamentoBindingSource.DataSource = typeof(DradaRen.Entidades.FormaPagamento);
            // 
            // servicoDataGridViewCheckBoxColumn
            // 
            this.servicoDataGridViewCheckBoxColumn.DataPropertyName = "servico";
            this.servicoDataGridViewCheckBoxColumn.HeaderText = "Serviço";
            this.servicoDataGridViewCheckBoxColumn.Name = "servicoDataGridViewCheckBoxColumn";
            this.servicoDataGridViewCheckBoxColumn.ReadOnly = true;
            this.servicoDataGridViewCheckBoxColumn.Width = 220;
            // 
            // aliquotaBindingSource
            // 
            this.aliquotaBindingSource.DataSource = typeof(DradaRen.Entidades.Aliquota);
            // 
            // dataGridViewTextBoxColumn22
            // 
            this.dataGridViewTextBoxColumn22.DataPropertyName = "dataHoraEmissao";
            dataGridViewCellStyle40.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn22.DefaultCellStyle = dataGridViewCellStyle40;
            this.dataGridViewTextBoxColumn22.HeaderText = "Emissão";
            this.dataGridViewTextBoxColumn22.Name = "dataGridViewTextBoxColumn22";
            this.dataGridViewTextBoxColumn22.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn25
            // 
            this.dataGridViewTextBoxColumn25.DataPropertyName = "valorAcrescimo";
            dataGridViewCellStyle41.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn25.DefaultCellStyle = dataGridViewCellStyle41;
            this.dataGridViewTextBoxColumn25.HeaderText = "Acréscimo";
            this.dataGridViewTextBoxColumn25.Name = "dataGridViewTextBoxColumn25";
            this.dataGridViewTextBoxColumn25.ReadOnly = true;
            this.dataGridViewTextBoxColumn25.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn25.Width = 90;
            // 
            // dataGridViewTextBoxColumn26
            // 
            this.dataGridViewTextBoxColumn26.DataPropertyName = "valorDesconto";
            dataGridViewCellStyle42.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn26.DefaultCellStyle = dataGridViewCellStyle42;
            this.dataGridViewTextBoxColumn26.HeaderText = "Desconto";
            this.dataGridViewTextBoxColumn26.Name = "dataGridViewTextBoxColumn26";
            this.dataGridViewTextBoxColumn26.ReadOnly = true;
            this.dataGridViewTextBoxColumn26.Width = 90;
            // 
            // ConfPagamentoVendasbindingSource
            // 
            this.ConfPagamentoVendasbindingSource.DataSource = typeof(DradaRen.Entidades.Venda);
            // 
            // dataGridViewTextBoxColumn13
            // 
            this.dataGridViewTextBoxColumn13.DataPropertyName = "dataHoraEmissao";
            dataGridViewCellStyle43.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn13.DefaultCellStyle = dataGridViewCellStyle43;
            this.dataGridViewTextBoxColumn13.HeaderText = "Emissão";
            this.dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
            this.dataGridViewTextBoxColumn13.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn16
            // 
            this.dataGridViewTextBoxColumn16.DataPropertyName = "valorAcrescimo";
            dataGridViewCellStyle44.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn16.DefaultCellStyle = dataGridViewCellStyle44;
            this.dataGridViewTextBoxColumn16.HeaderText = "Acréscimo";
            this.dataGridViewTextBoxColumn16.Name = "dataGridViewTextBoxColumn16";
            this.dataGridViewTextBoxColumn16.ReadOnly = true;
            this.dataGridViewTextBoxColumn16.Width = 75;
            // 
            // dataGridViewTextBoxColumn17
            // 
            this.dataGridViewTextBoxColumn17.DataPropertyName = "valorDesconto";
            dataGridViewCellStyle45.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn17.DefaultCellStyle = dataGridViewCellStyle45;
            this.dataGridViewTextBoxColumn17.HeaderText = "Desconto";
            this.dataGridViewTextBoxColumn17.Name = "dataGridViewTextBoxColumn17";
            this.dataGridViewTextBoxColumn17.ReadOnly = true;
            this.dataGridViewTextBoxColumn17.Width = 75;
            // 
            // inutilizacaoBindingSource
            // 
            this.inutilizacaoBindingSource.DataSource = typeof(DradaRen.Entidades.Venda);
            // 
            // FrmPrincipal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = MetroFramework.Forms.MetroFormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(1024, 763);
            this.Controls.Add(this.tbcManager);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmPrincipal";
            this.Text = "SelneVex";
            this.Theme = MetroFramework.MetroThemeStyle.Default;
            this.Load += new System.EventHandler(this.FrmPrincipal_Load);
            this.tbcManager.ResumeLayout(false);
            this.tpgContabilista.ResumeLayout(false);
            this.tpgContabilista.PerformLayout();
            this.tlpContabilista.ResumeLayout(false);
            this.flowLayoutPanel13.ResumeLayout(false);
            this.flowLayoutPanel14.ResumeLayout(false);
            this.tpgConfiguracao.ResumeLayout(false);
            this.tpgConfiguracao.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.flpConfiguracoes.ResumeLayout(false);
            this.flowLayoutPanel8.ResumeLayout(false);
            this.tpgEquipamento.ResumeLayout(false);
            this.tpgEquipamento.PerformLayout();
            this.PanelLayoutEquipamentos.ResumeLayout(false);
            this.flpEquipamentos.ResumeLayout(false);
            this.flowLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdEquipamento)).EndInit();
            this.tpgSerieDocumento.ResumeLayout(false);
            this.tpgSerieDocumento.PerformLayout();
            this.flpSerieNfe.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdSerieNFCe)).EndInit();
            this.tpgConsultaVendas.ResumeLayout(false);
            this.tpgConsultaVendas.PerformLayout();
            this.tableLayoutPanel9.ResumeLayout(false);
            this.tblVendasRodape.ResumeLayout(false);
            this.flpCancelarVendas.ResumeLayout(false);
            this.flpAcoesVenda.ResumeLayout(false);
            this.tlpRodapeVendas.ResumeLayout(false);
            this.tlpRodapeVendas.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdVendas)).EndInit();
            this.tpgPdv.ResumeLayout(false);
            this.tpgPdv.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.flpPdv.ResumeLayout(false);
            this.flowLayoutPanel7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdPdv)).EndInit();
            this.tpgServicoNfce.ResumeLayout(false);
            this.tpgServicoNfce.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.flpServicoNfe.ResumeLayout(false);
            this.flowLayoutPanel10.ResumeLayout(false);
            this.tpgConsultaMovimentacao.ResumeLayout(false);
            this.tpgConsultaMovimentacao.PerformLayout();
            this.flpMovimentacoes.ResumeLayout(false);
            this.tpgEmpresa.ResumeLayout(false);
            this.tpgEmpresa.PerformLayout();
            this.flpEmpresa.ResumeLayout(false);
            this.tpgImpressora.ResumeLayout(false);
            this.tpgImpressora.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdImpressoras)).EndInit();
            this.tpgAdquirente.ResumeLayout(false);
            this.tpgAdquirente.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAdquirente)).EndInit();
            this.flowLayoutPanel16.ResumeLayout(false);
            this.tpgUsuario.ResumeLayout(false);
            this.tpgUsuario.PerformLayout();
            this.flowLayoutPanel17.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdUsuarios)).EndInit();
            this.tpgEmail.ResumeLayout(false);
            this.tpgEmail.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel6.ResumeLayout(false);
            this.tpgCadastroPos.ResumeLayout(false);
            this.tpgCadastroPos.PerformLayout();
            this.flowLayoutPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdPos)).EndInit();
            this.tpgFormaPagamento.ResumeLayout(false);
            this.tpgFormaPagamento.PerformLayout();
            this.flpFormaPagamento.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdFormasPagamento)).EndInit();
            this.tpgAliquota.ResumeLayout(false);
            this.tpgAliquota.PerformLayout();
            this.flpAiquota.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdAliquotas)).EndInit();
            this.tpgConfirmacaoPagamento.ResumeLayout(false);
            this.tpgConfirmacaoPagamento.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdConfPagamentoVendas)).EndInit();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.flowLayoutPanel5.ResumeLayout(false);
            this.flowLayoutPanel15.ResumeLayout(false);
            this.tpgInutilizacao.ResumeLayout(false);
            this.tpgInutilizacao.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdInutilizacao)).EndInit();
            this.tlpInutilizacao.ResumeLayout(false);
            this.flowLayoutPanel11.ResumeLayout(false);
            this.flowLayoutPanel12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.itensBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.impressoraxBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.equipamentoBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seriedDocumentoBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vendaBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pdvBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.adquirenteBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.usuarioBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.posBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.formaPagamentoBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aliquotaBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConfPagamentoVendasbindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inutilizacaoBindingSource)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
