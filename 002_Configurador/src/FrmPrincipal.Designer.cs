using Configurador.Utils;
namespace Configurador
{
    partial class FrmPrincipal
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPrincipal));
            this.tbcConfigurador = new System.Windows.Forms.TabControl();
            this.tbpLicenca = new System.Windows.Forms.TabPage();
            this.txbEmpresaUF = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.btnEmpresaPesquisarCidade = new System.Windows.Forms.Button();
            this.txbEmpresaCidade = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txbEmpresaComplemento = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.cbxEmpresaRegimeTributario = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnEmpresaGerarLicenca = new System.Windows.Forms.Button();
            this.btnEmpresaImportarLicenca = new System.Windows.Forms.Button();
            this.btnEmpresaAtualizarLicenca = new System.Windows.Forms.Button();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnEmpresaGravar = new System.Windows.Forms.Button();
            this.btnEmpresaCancelar = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.txbEmpresaSuframa = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txbEmpresaCNAE = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txbEmpresaEmail = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txbEmpresaTelefone = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txbEmpresaCodigoMunicipio = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txbEmpresaCEP = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txbEmpresaBairro = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txbEmpresaNumero = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txbEmpresaLogradouro = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txbEmpresaIESubstituto = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txbEmpresaIM = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txbEmpresaIE = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txbEmpresaNomeFantasia = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txbEmpresaRazaoSocial = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txbEmpresaCNPJ = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbpConfiguracoes = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnExcluirTabela = new System.Windows.Forms.Button();
            this.cbxTabelaPadrao = new System.Windows.Forms.ComboBox();
            this.label25 = new System.Windows.Forms.Label();
            this.dgvTabelasPreco = new System.Windows.Forms.DataGridView();
            this.descricaoDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabelaPrecoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.btnAdiconarTabela = new System.Windows.Forms.Button();
            this.txbTabelaPreco = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txbWsPorta = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.txbWsIp = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnTestarComunicacaoWs = new System.Windows.Forms.Button();
            this.flowLayoutPanel5 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnConfiguracoesGravar = new System.Windows.Forms.Button();
            this.btnConfiguracoesCancelar = new System.Windows.Forms.Button();
            this.cbxSkin = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkPermisaoParametrizarNfe = new System.Windows.Forms.CheckBox();
            this.chkPermissaoUsoGestao = new System.Windows.Forms.CheckBox();
            this.chkPermissaoUsoNfe = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label20 = new System.Windows.Forms.Label();
            this.chkGravarLog = new System.Windows.Forms.CheckBox();
            this.chkObrigatorioRefVinculada = new System.Windows.Forms.CheckBox();
            this.chkUtilizaDescontoPercentual = new System.Windows.Forms.CheckBox();
            this.chkUtilizaDescontoItem = new System.Windows.Forms.CheckBox();
            this.grpLabels = new System.Windows.Forms.GroupBox();
            this.txbLabelProdCompl3 = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txbLabelProdCompl2 = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.txbLabelProdCompl1 = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txbLabelProdCodigo = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.tbcConfigurador.SuspendLayout();
            this.tbpLicenca.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.tbpConfiguracoes.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTabelasPreco)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabelaPrecoBindingSource)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel4.SuspendLayout();
            this.flowLayoutPanel5.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.grpLabels.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbcConfigurador
            // 
            this.tbcConfigurador.Controls.Add(this.tbpLicenca);
            this.tbcConfigurador.Controls.Add(this.tbpConfiguracoes);
            this.tbcConfigurador.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcConfigurador.Location = new System.Drawing.Point(0, 0);
            this.tbcConfigurador.Name = "tbcConfigurador";
            this.tbcConfigurador.SelectedIndex = 0;
            this.tbcConfigurador.Size = new System.Drawing.Size(943, 533);
            this.tbcConfigurador.TabIndex = 0;
            // 
            // tbpLicenca
            // 
            this.tbpLicenca.Controls.Add(this.txbEmpresaUF);
            this.tbpLicenca.Controls.Add(this.label19);
            this.tbpLicenca.Controls.Add(this.btnEmpresaPesquisarCidade);
            this.tbpLicenca.Controls.Add(this.txbEmpresaCidade);
            this.tbpLicenca.Controls.Add(this.label18);
            this.tbpLicenca.Controls.Add(this.txbEmpresaComplemento);
            this.tbpLicenca.Controls.Add(this.label17);
            this.tbpLicenca.Controls.Add(this.cbxEmpresaRegimeTributario);
            this.tbpLicenca.Controls.Add(this.tableLayoutPanel1);
            this.tbpLicenca.Controls.Add(this.label16);
            this.tbpLicenca.Controls.Add(this.txbEmpresaSuframa);
            this.tbpLicenca.Controls.Add(this.label15);
            this.tbpLicenca.Controls.Add(this.txbEmpresaCNAE);
            this.tbpLicenca.Controls.Add(this.label14);
            this.tbpLicenca.Controls.Add(this.txbEmpresaEmail);
            this.tbpLicenca.Controls.Add(this.label13);
            this.tbpLicenca.Controls.Add(this.txbEmpresaTelefone);
            this.tbpLicenca.Controls.Add(this.label12);
            this.tbpLicenca.Controls.Add(this.txbEmpresaCodigoMunicipio);
            this.tbpLicenca.Controls.Add(this.label11);
            this.tbpLicenca.Controls.Add(this.txbEmpresaCEP);
            this.tbpLicenca.Controls.Add(this.label10);
            this.tbpLicenca.Controls.Add(this.txbEmpresaBairro);
            this.tbpLicenca.Controls.Add(this.label9);
            this.tbpLicenca.Controls.Add(this.txbEmpresaNumero);
            this.tbpLicenca.Controls.Add(this.label8);
            this.tbpLicenca.Controls.Add(this.txbEmpresaLogradouro);
            this.tbpLicenca.Controls.Add(this.label7);
            this.tbpLicenca.Controls.Add(this.txbEmpresaIESubstituto);
            this.tbpLicenca.Controls.Add(this.label6);
            this.tbpLicenca.Controls.Add(this.txbEmpresaIM);
            this.tbpLicenca.Controls.Add(this.label5);
            this.tbpLicenca.Controls.Add(this.txbEmpresaIE);
            this.tbpLicenca.Controls.Add(this.label4);
            this.tbpLicenca.Controls.Add(this.txbEmpresaNomeFantasia);
            this.tbpLicenca.Controls.Add(this.label3);
            this.tbpLicenca.Controls.Add(this.txbEmpresaRazaoSocial);
            this.tbpLicenca.Controls.Add(this.label2);
            this.tbpLicenca.Controls.Add(this.txbEmpresaCNPJ);
            this.tbpLicenca.Controls.Add(this.label1);
            this.tbpLicenca.Location = new System.Drawing.Point(4, 22);
            this.tbpLicenca.Name = "tbpLicenca";
            this.tbpLicenca.Padding = new System.Windows.Forms.Padding(3);
            this.tbpLicenca.Size = new System.Drawing.Size(935, 507);
            this.tbpLicenca.TabIndex = 0;
            this.tbpLicenca.Text = "Empresa - Licença";
            this.tbpLicenca.UseVisualStyleBackColor = true;
            // 
            // txbEmpresaUF
            // 
            this.txbEmpresaUF.Enabled = false;
            this.txbEmpresaUF.Location = new System.Drawing.Point(760, 296);
            this.txbEmpresaUF.Name = "txbEmpresaUF";
            this.txbEmpresaUF.Size = new System.Drawing.Size(32, 20);
            this.txbEmpresaUF.TabIndex = 14;
            this.txbEmpresaUF.TabStop = false;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(731, 299);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(26, 17);
            this.label19.TabIndex = 75;
            this.label19.Text = "UF";
            // 
            // btnEmpresaPesquisarCidade
            // 
            this.btnEmpresaPesquisarCidade.Location = new System.Drawing.Point(267, 295);
            this.btnEmpresaPesquisarCidade.Name = "btnEmpresaPesquisarCidade";
            this.btnEmpresaPesquisarCidade.Size = new System.Drawing.Size(24, 23);
            this.btnEmpresaPesquisarCidade.TabIndex = 12;
            this.btnEmpresaPesquisarCidade.TabStop = false;
            this.btnEmpresaPesquisarCidade.Text = "...";
            this.btnEmpresaPesquisarCidade.UseVisualStyleBackColor = true;
            this.btnEmpresaPesquisarCidade.Click += new System.EventHandler(this.btnEmpresaPesquisarCidade_Click);
            // 
            // txbEmpresaCidade
            // 
            this.txbEmpresaCidade.Enabled = false;
            this.txbEmpresaCidade.Location = new System.Drawing.Point(364, 296);
            this.txbEmpresaCidade.Name = "txbEmpresaCidade";
            this.txbEmpresaCidade.Size = new System.Drawing.Size(350, 20);
            this.txbEmpresaCidade.TabIndex = 13;
            this.txbEmpresaCidade.TabStop = false;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(306, 299);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(52, 17);
            this.label18.TabIndex = 72;
            this.label18.Text = "Cidade";
            // 
            // txbEmpresaComplemento
            // 
            this.txbEmpresaComplemento.Location = new System.Drawing.Point(164, 244);
            this.txbEmpresaComplemento.MaxLength = 100;
            this.txbEmpresaComplemento.Name = "txbEmpresaComplemento";
            this.txbEmpresaComplemento.Size = new System.Drawing.Size(350, 20);
            this.txbEmpresaComplemento.TabIndex = 9;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(8, 247);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(94, 17);
            this.label17.TabIndex = 70;
            this.label17.Text = "Complemento";
            // 
            // cbxEmpresaRegimeTributario
            // 
            this.cbxEmpresaRegimeTributario.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxEmpresaRegimeTributario.FormattingEnabled = true;
            this.cbxEmpresaRegimeTributario.Items.AddRange(new object[] {
            "Selecione o regime tributário ...",
            "Simples Nacional",
            "Simples Nacional - Excesso de sublimite de receita bruta",
            "Regime normal "});
            this.cbxEmpresaRegimeTributario.Location = new System.Drawing.Point(164, 429);
            this.cbxEmpresaRegimeTributario.Name = "cbxEmpresaRegimeTributario";
            this.cbxEmpresaRegimeTributario.Size = new System.Drawing.Size(350, 21);
            this.cbxEmpresaRegimeTributario.TabIndex = 19;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel3, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 464);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(929, 40);
            this.tableLayoutPanel1.TabIndex = 68;
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.Controls.Add(this.btnEmpresaGerarLicenca);
            this.flowLayoutPanel3.Controls.Add(this.btnEmpresaImportarLicenca);
            this.flowLayoutPanel3.Controls.Add(this.btnEmpresaAtualizarLicenca);
            this.flowLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel3.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Size = new System.Drawing.Size(458, 34);
            this.flowLayoutPanel3.TabIndex = 1;
            // 
            // btnEmpresaGerarLicenca
            // 
            this.btnEmpresaGerarLicenca.Location = new System.Drawing.Point(3, 3);
            this.btnEmpresaGerarLicenca.Name = "btnEmpresaGerarLicenca";
            this.btnEmpresaGerarLicenca.Size = new System.Drawing.Size(101, 28);
            this.btnEmpresaGerarLicenca.TabIndex = 2;
            this.btnEmpresaGerarLicenca.Text = "Gerar requisição";
            this.btnEmpresaGerarLicenca.UseVisualStyleBackColor = true;
            this.btnEmpresaGerarLicenca.Click += new System.EventHandler(this.btnEmpresaGerarLicenca_Click);
            // 
            // btnEmpresaImportarLicenca
            // 
            this.btnEmpresaImportarLicenca.Location = new System.Drawing.Point(110, 3);
            this.btnEmpresaImportarLicenca.Name = "btnEmpresaImportarLicenca";
            this.btnEmpresaImportarLicenca.Size = new System.Drawing.Size(101, 28);
            this.btnEmpresaImportarLicenca.TabIndex = 1;
            this.btnEmpresaImportarLicenca.Text = "Importar licença";
            this.btnEmpresaImportarLicenca.UseVisualStyleBackColor = true;
            this.btnEmpresaImportarLicenca.Click += new System.EventHandler(this.btnEmpresaImportarLicenca_Click);
            // 
            // btnEmpresaAtualizarLicenca
            // 
            this.btnEmpresaAtualizarLicenca.Location = new System.Drawing.Point(217, 3);
            this.btnEmpresaAtualizarLicenca.Name = "btnEmpresaAtualizarLicenca";
            this.btnEmpresaAtualizarLicenca.Size = new System.Drawing.Size(101, 28);
            this.btnEmpresaAtualizarLicenca.TabIndex = 3;
            this.btnEmpresaAtualizarLicenca.Text = "Atualizar licença";
            this.btnEmpresaAtualizarLicenca.UseVisualStyleBackColor = true;
            this.btnEmpresaAtualizarLicenca.Click += new System.EventHandler(this.btnEmpresaAtualizarLicenca_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.btnEmpresaGravar);
            this.flowLayoutPanel1.Controls.Add(this.btnEmpresaCancelar);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(467, 3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(459, 34);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // btnEmpresaGravar
            // 
            this.btnEmpresaGravar.Location = new System.Drawing.Point(355, 3);
            this.btnEmpresaGravar.Name = "btnEmpresaGravar";
            this.btnEmpresaGravar.Size = new System.Drawing.Size(101, 28);
            this.btnEmpresaGravar.TabIndex = 0;
            this.btnEmpresaGravar.Text = "Gravar";
            this.btnEmpresaGravar.UseVisualStyleBackColor = true;
            this.btnEmpresaGravar.Click += new System.EventHandler(this.btnEmpresaGravar_Click);
            // 
            // btnEmpresaCancelar
            // 
            this.btnEmpresaCancelar.Location = new System.Drawing.Point(248, 3);
            this.btnEmpresaCancelar.Name = "btnEmpresaCancelar";
            this.btnEmpresaCancelar.Size = new System.Drawing.Size(101, 28);
            this.btnEmpresaCancelar.TabIndex = 1;
            this.btnEmpresaCancelar.Text = "Cancelar";
            this.btnEmpresaCancelar.UseVisualStyleBackColor = true;
            this.btnEmpresaCancelar.Click += new System.EventHandler(this.btnEmpresaCancelar_Click);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(8, 429);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(121, 17);
            this.label16.TabIndex = 66;
            this.label16.Text = "Regime Tributário";
            // 
            // txbEmpresaSuframa
            // 
            this.txbEmpresaSuframa.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbEmpresaSuframa.Location = new System.Drawing.Point(164, 400);
            this.txbEmpresaSuframa.MaxLength = 14;
            this.txbEmpresaSuframa.Name = "txbEmpresaSuframa";
            this.txbEmpresaSuframa.Size = new System.Drawing.Size(100, 20);
            this.txbEmpresaSuframa.TabIndex = 18;
            this.txbEmpresaSuframa.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressAlfaNumerico);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(8, 403);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(74, 17);
            this.label15.TabIndex = 64;
            this.label15.Text = "SUFRAMA";
            // 
            // txbEmpresaCNAE
            // 
            this.txbEmpresaCNAE.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbEmpresaCNAE.Location = new System.Drawing.Point(164, 374);
            this.txbEmpresaCNAE.MaxLength = 14;
            this.txbEmpresaCNAE.Name = "txbEmpresaCNAE";
            this.txbEmpresaCNAE.Size = new System.Drawing.Size(100, 20);
            this.txbEmpresaCNAE.TabIndex = 17;
            this.txbEmpresaCNAE.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressAlfaNumerico);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(8, 377);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(45, 17);
            this.label14.TabIndex = 62;
            this.label14.Text = "CNAE";
            // 
            // txbEmpresaEmail
            // 
            this.txbEmpresaEmail.Location = new System.Drawing.Point(164, 348);
            this.txbEmpresaEmail.MaxLength = 100;
            this.txbEmpresaEmail.Name = "txbEmpresaEmail";
            this.txbEmpresaEmail.Size = new System.Drawing.Size(350, 20);
            this.txbEmpresaEmail.TabIndex = 16;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(8, 351);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(47, 17);
            this.label13.TabIndex = 60;
            this.label13.Text = "E-mail";
            // 
            // txbEmpresaTelefone
            // 
            this.txbEmpresaTelefone.Location = new System.Drawing.Point(164, 322);
            this.txbEmpresaTelefone.MaxLength = 14;
            this.txbEmpresaTelefone.Name = "txbEmpresaTelefone";
            this.txbEmpresaTelefone.Size = new System.Drawing.Size(100, 20);
            this.txbEmpresaTelefone.TabIndex = 15;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(8, 325);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(64, 17);
            this.label12.TabIndex = 58;
            this.label12.Text = "Telefone";
            // 
            // txbEmpresaCodigoMunicipio
            // 
            this.txbEmpresaCodigoMunicipio.Location = new System.Drawing.Point(164, 296);
            this.txbEmpresaCodigoMunicipio.MaxLength = 8;
            this.txbEmpresaCodigoMunicipio.Name = "txbEmpresaCodigoMunicipio";
            this.txbEmpresaCodigoMunicipio.Size = new System.Drawing.Size(100, 20);
            this.txbEmpresaCodigoMunicipio.TabIndex = 11;
            this.txbEmpresaCodigoMunicipio.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txbEmpresaCodigoMunicipio_KeyPress);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(8, 299);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(135, 17);
            this.label11.TabIndex = 56;
            this.label11.Text = "Código do município";
            // 
            // txbEmpresaCEP
            // 
            this.txbEmpresaCEP.Location = new System.Drawing.Point(164, 270);
            this.txbEmpresaCEP.MaxLength = 8;
            this.txbEmpresaCEP.Name = "txbEmpresaCEP";
            this.txbEmpresaCEP.Size = new System.Drawing.Size(100, 20);
            this.txbEmpresaCEP.TabIndex = 10;
            this.txbEmpresaCEP.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressNumerico);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(8, 273);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(35, 17);
            this.label10.TabIndex = 54;
            this.label10.Text = "CEP";
            // 
            // txbEmpresaBairro
            // 
            this.txbEmpresaBairro.Location = new System.Drawing.Point(164, 218);
            this.txbEmpresaBairro.MaxLength = 100;
            this.txbEmpresaBairro.Name = "txbEmpresaBairro";
            this.txbEmpresaBairro.Size = new System.Drawing.Size(350, 20);
            this.txbEmpresaBairro.TabIndex = 8;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(8, 221);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(46, 17);
            this.label9.TabIndex = 52;
            this.label9.Text = "Bairro";
            // 
            // txbEmpresaNumero
            // 
            this.txbEmpresaNumero.Location = new System.Drawing.Point(164, 192);
            this.txbEmpresaNumero.MaxLength = 10;
            this.txbEmpresaNumero.Name = "txbEmpresaNumero";
            this.txbEmpresaNumero.Size = new System.Drawing.Size(100, 20);
            this.txbEmpresaNumero.TabIndex = 7;
            this.txbEmpresaNumero.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressAlfaNumerico);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(8, 195);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(58, 17);
            this.label8.TabIndex = 50;
            this.label8.Text = "Número";
            // 
            // txbEmpresaLogradouro
            // 
            this.txbEmpresaLogradouro.Location = new System.Drawing.Point(164, 166);
            this.txbEmpresaLogradouro.MaxLength = 100;
            this.txbEmpresaLogradouro.Name = "txbEmpresaLogradouro";
            this.txbEmpresaLogradouro.Size = new System.Drawing.Size(350, 20);
            this.txbEmpresaLogradouro.TabIndex = 6;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(8, 169);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(82, 17);
            this.label7.TabIndex = 48;
            this.label7.Text = "Logradouro";
            // 
            // txbEmpresaIESubstituto
            // 
            this.txbEmpresaIESubstituto.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbEmpresaIESubstituto.Location = new System.Drawing.Point(164, 140);
            this.txbEmpresaIESubstituto.MaxLength = 14;
            this.txbEmpresaIESubstituto.Name = "txbEmpresaIESubstituto";
            this.txbEmpresaIESubstituto.Size = new System.Drawing.Size(100, 20);
            this.txbEmpresaIESubstituto.TabIndex = 5;
            this.txbEmpresaIESubstituto.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressAlfaNumerico);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(8, 143);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(125, 17);
            this.label6.TabIndex = 46;
            this.label6.Text = "IE substituto tribut.";
            // 
            // txbEmpresaIM
            // 
            this.txbEmpresaIM.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbEmpresaIM.Location = new System.Drawing.Point(164, 114);
            this.txbEmpresaIM.MaxLength = 14;
            this.txbEmpresaIM.Name = "txbEmpresaIM";
            this.txbEmpresaIM.Size = new System.Drawing.Size(100, 20);
            this.txbEmpresaIM.TabIndex = 4;
            this.txbEmpresaIM.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressAlfaNumerico);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(8, 117);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(127, 17);
            this.label5.TabIndex = 44;
            this.label5.Text = "Inscrição municipal";
            // 
            // txbEmpresaIE
            // 
            this.txbEmpresaIE.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbEmpresaIE.Location = new System.Drawing.Point(164, 88);
            this.txbEmpresaIE.MaxLength = 14;
            this.txbEmpresaIE.Name = "txbEmpresaIE";
            this.txbEmpresaIE.Size = new System.Drawing.Size(100, 20);
            this.txbEmpresaIE.TabIndex = 3;
            this.txbEmpresaIE.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressAlfaNumerico);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(8, 91);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(122, 17);
            this.label4.TabIndex = 42;
            this.label4.Text = "Inscrição estadual";
            // 
            // txbEmpresaNomeFantasia
            // 
            this.txbEmpresaNomeFantasia.Location = new System.Drawing.Point(164, 62);
            this.txbEmpresaNomeFantasia.MaxLength = 60;
            this.txbEmpresaNomeFantasia.Name = "txbEmpresaNomeFantasia";
            this.txbEmpresaNomeFantasia.Size = new System.Drawing.Size(350, 20);
            this.txbEmpresaNomeFantasia.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(8, 65);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(99, 17);
            this.label3.TabIndex = 40;
            this.label3.Text = "Nome fantasia";
            // 
            // txbEmpresaRazaoSocial
            // 
            this.txbEmpresaRazaoSocial.Location = new System.Drawing.Point(164, 36);
            this.txbEmpresaRazaoSocial.MaxLength = 60;
            this.txbEmpresaRazaoSocial.Name = "txbEmpresaRazaoSocial";
            this.txbEmpresaRazaoSocial.Size = new System.Drawing.Size(350, 20);
            this.txbEmpresaRazaoSocial.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(8, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 17);
            this.label2.TabIndex = 38;
            this.label2.Text = "Razão social";
            // 
            // txbEmpresaCNPJ
            // 
            this.txbEmpresaCNPJ.Location = new System.Drawing.Point(164, 10);
            this.txbEmpresaCNPJ.MaxLength = 14;
            this.txbEmpresaCNPJ.Name = "txbEmpresaCNPJ";
            this.txbEmpresaCNPJ.Size = new System.Drawing.Size(100, 20);
            this.txbEmpresaCNPJ.TabIndex = 0;
            this.txbEmpresaCNPJ.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressNumerico);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(8, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 17);
            this.label1.TabIndex = 36;
            this.label1.Text = "CNPJ";
            // 
            // tbpConfiguracoes
            // 
            this.tbpConfiguracoes.Controls.Add(this.groupBox4);
            this.tbpConfiguracoes.Controls.Add(this.groupBox3);
            this.tbpConfiguracoes.Controls.Add(this.tableLayoutPanel2);
            this.tbpConfiguracoes.Controls.Add(this.cbxSkin);
            this.tbpConfiguracoes.Controls.Add(this.groupBox2);
            this.tbpConfiguracoes.Controls.Add(this.groupBox1);
            this.tbpConfiguracoes.Controls.Add(this.grpLabels);
            this.tbpConfiguracoes.Location = new System.Drawing.Point(4, 22);
            this.tbpConfiguracoes.Name = "tbpConfiguracoes";
            this.tbpConfiguracoes.Padding = new System.Windows.Forms.Padding(3);
            this.tbpConfiguracoes.Size = new System.Drawing.Size(935, 507);
            this.tbpConfiguracoes.TabIndex = 1;
            this.tbpConfiguracoes.Text = "Configurações";
            this.tbpConfiguracoes.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btnExcluirTabela);
            this.groupBox4.Controls.Add(this.cbxTabelaPadrao);
            this.groupBox4.Controls.Add(this.label25);
            this.groupBox4.Controls.Add(this.dgvTabelasPreco);
            this.groupBox4.Controls.Add(this.btnAdiconarTabela);
            this.groupBox4.Controls.Add(this.txbTabelaPreco);
            this.groupBox4.Controls.Add(this.label30);
            this.groupBox4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox4.Location = new System.Drawing.Point(622, 6);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(292, 375);
            this.groupBox4.TabIndex = 74;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Tabelas de preço";
            // 
            // btnExcluirTabela
            // 
            this.btnExcluirTabela.Location = new System.Drawing.Point(203, 306);
            this.btnExcluirTabela.Name = "btnExcluirTabela";
            this.btnExcluirTabela.Size = new System.Drawing.Size(68, 25);
            this.btnExcluirTabela.TabIndex = 52;
            this.btnExcluirTabela.TabStop = false;
            this.btnExcluirTabela.Text = "Excluir";
            this.btnExcluirTabela.UseVisualStyleBackColor = true;
            this.btnExcluirTabela.Click += new System.EventHandler(this.btnExcluirTabela_Click);
            // 
            // cbxTabelaPadrao
            // 
            this.cbxTabelaPadrao.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxTabelaPadrao.FormattingEnabled = true;
            this.cbxTabelaPadrao.Location = new System.Drawing.Point(79, 337);
            this.cbxTabelaPadrao.Name = "cbxTabelaPadrao";
            this.cbxTabelaPadrao.Size = new System.Drawing.Size(192, 24);
            this.cbxTabelaPadrao.TabIndex = 51;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(19, 344);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(54, 17);
            this.label25.TabIndex = 50;
            this.label25.Text = "Padrão";
            // 
            // dgvTabelasPreco
            // 
            this.dgvTabelasPreco.AllowUserToAddRows = false;
            this.dgvTabelasPreco.AllowUserToDeleteRows = false;
            this.dgvTabelasPreco.AutoGenerateColumns = false;
            this.dgvTabelasPreco.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTabelasPreco.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.descricaoDataGridViewTextBoxColumn});
            this.dgvTabelasPreco.DataSource = this.tabelaPrecoBindingSource;
            this.dgvTabelasPreco.Location = new System.Drawing.Point(22, 52);
            this.dgvTabelasPreco.MultiSelect = false;
            this.dgvTabelasPreco.Name = "dgvTabelasPreco";
            this.dgvTabelasPreco.ReadOnly = true;
            this.dgvTabelasPreco.RowHeadersWidth = 18;
            this.dgvTabelasPreco.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTabelasPreco.Size = new System.Drawing.Size(249, 248);
            this.dgvTabelasPreco.TabIndex = 49;
            // 
            // descricaoDataGridViewTextBoxColumn
            // 
            this.descricaoDataGridViewTextBoxColumn.DataPropertyName = "descricao";
            this.descricaoDataGridViewTextBoxColumn.HeaderText = "Descrição";
            this.descricaoDataGridViewTextBoxColumn.Name = "descricaoDataGridViewTextBoxColumn";
            this.descricaoDataGridViewTextBoxColumn.ReadOnly = true;
            this.descricaoDataGridViewTextBoxColumn.Width = 210;
            // 
            // tabelaPrecoBindingSource
            // 
            this.tabelaPrecoBindingSource.DataSource = typeof(Configurador.Classes.TabelaPreco);
            // 
            // btnAdiconarTabela
            // 
            this.btnAdiconarTabela.Location = new System.Drawing.Point(249, 21);
            this.btnAdiconarTabela.Name = "btnAdiconarTabela";
            this.btnAdiconarTabela.Size = new System.Drawing.Size(22, 25);
            this.btnAdiconarTabela.TabIndex = 48;
            this.btnAdiconarTabela.TabStop = false;
            this.btnAdiconarTabela.Text = "+";
            this.btnAdiconarTabela.UseVisualStyleBackColor = true;
            this.btnAdiconarTabela.Click += new System.EventHandler(this.btnAdiconarTabela_Click);
            // 
            // txbTabelaPreco
            // 
            this.txbTabelaPreco.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbTabelaPreco.Location = new System.Drawing.Point(96, 22);
            this.txbTabelaPreco.MaxLength = 15;
            this.txbTabelaPreco.Name = "txbTabelaPreco";
            this.txbTabelaPreco.Size = new System.Drawing.Size(153, 23);
            this.txbTabelaPreco.TabIndex = 43;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label30.Location = new System.Drawing.Point(19, 28);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(71, 17);
            this.label30.TabIndex = 47;
            this.label30.Text = "Descrição";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txbWsPorta);
            this.groupBox3.Controls.Add(this.label27);
            this.groupBox3.Controls.Add(this.txbWsIp);
            this.groupBox3.Controls.Add(this.label28);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(315, 162);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(301, 94);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "WS Licença";
            // 
            // txbWsPorta
            // 
            this.txbWsPorta.Location = new System.Drawing.Point(126, 45);
            this.txbWsPorta.MaxLength = 20;
            this.txbWsPorta.Name = "txbWsPorta";
            this.txbWsPorta.Size = new System.Drawing.Size(153, 23);
            this.txbWsPorta.TabIndex = 44;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label27.Location = new System.Drawing.Point(14, 49);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(42, 17);
            this.label27.TabIndex = 48;
            this.label27.Text = "Porta";
            // 
            // txbWsIp
            // 
            this.txbWsIp.Location = new System.Drawing.Point(126, 16);
            this.txbWsIp.MaxLength = 20;
            this.txbWsIp.Name = "txbWsIp";
            this.txbWsIp.Size = new System.Drawing.Size(153, 23);
            this.txbWsIp.TabIndex = 43;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label28.Location = new System.Drawing.Point(14, 22);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(20, 17);
            this.label28.TabIndex = 47;
            this.label28.Text = "IP";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel4, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel5, 1, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 464);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(929, 40);
            this.tableLayoutPanel2.TabIndex = 73;
            // 
            // flowLayoutPanel4
            // 
            this.flowLayoutPanel4.Controls.Add(this.btnTestarComunicacaoWs);
            this.flowLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel4.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanel4.Name = "flowLayoutPanel4";
            this.flowLayoutPanel4.Size = new System.Drawing.Size(458, 34);
            this.flowLayoutPanel4.TabIndex = 1;
            // 
            // btnTestarComunicacaoWs
            // 
            this.btnTestarComunicacaoWs.Location = new System.Drawing.Point(3, 3);
            this.btnTestarComunicacaoWs.Name = "btnTestarComunicacaoWs";
            this.btnTestarComunicacaoWs.Size = new System.Drawing.Size(145, 28);
            this.btnTestarComunicacaoWs.TabIndex = 2;
            this.btnTestarComunicacaoWs.Text = "Testar comunicação WS";
            this.btnTestarComunicacaoWs.UseVisualStyleBackColor = true;
            this.btnTestarComunicacaoWs.Click += new System.EventHandler(this.btnTestarComunicacaoWs_Click);
            // 
            // flowLayoutPanel5
            // 
            this.flowLayoutPanel5.Controls.Add(this.btnConfiguracoesGravar);
            this.flowLayoutPanel5.Controls.Add(this.btnConfiguracoesCancelar);
            this.flowLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel5.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel5.Location = new System.Drawing.Point(467, 3);
            this.flowLayoutPanel5.Name = "flowLayoutPanel5";
            this.flowLayoutPanel5.Size = new System.Drawing.Size(459, 34);
            this.flowLayoutPanel5.TabIndex = 0;
            // 
            // btnConfiguracoesGravar
            // 
            this.btnConfiguracoesGravar.Location = new System.Drawing.Point(355, 3);
            this.btnConfiguracoesGravar.Name = "btnConfiguracoesGravar";
            this.btnConfiguracoesGravar.Size = new System.Drawing.Size(101, 28);
            this.btnConfiguracoesGravar.TabIndex = 0;
            this.btnConfiguracoesGravar.Text = "Gravar";
            this.btnConfiguracoesGravar.UseVisualStyleBackColor = true;
            this.btnConfiguracoesGravar.Click += new System.EventHandler(this.btnConfiguracoesGravar_Click);
            // 
            // btnConfiguracoesCancelar
            // 
            this.btnConfiguracoesCancelar.Location = new System.Drawing.Point(248, 3);
            this.btnConfiguracoesCancelar.Name = "btnConfiguracoesCancelar";
            this.btnConfiguracoesCancelar.Size = new System.Drawing.Size(101, 28);
            this.btnConfiguracoesCancelar.TabIndex = 1;
            this.btnConfiguracoesCancelar.Text = "Cancelar";
            this.btnConfiguracoesCancelar.UseVisualStyleBackColor = true;
            this.btnConfiguracoesCancelar.Click += new System.EventHandler(this.btnConfiguracoesCancelar_Click);
            // 
            // cbxSkin
            // 
            this.cbxSkin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSkin.FormattingEnabled = true;
            this.cbxSkin.Location = new System.Drawing.Point(61, 122);
            this.cbxSkin.Name = "cbxSkin";
            this.cbxSkin.Size = new System.Drawing.Size(226, 21);
            this.cbxSkin.TabIndex = 20;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkPermisaoParametrizarNfe);
            this.groupBox2.Controls.Add(this.chkPermissaoUsoGestao);
            this.groupBox2.Controls.Add(this.chkPermissaoUsoNfe);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.groupBox2.Location = new System.Drawing.Point(8, 162);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(301, 94);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Permissões";
            // 
            // chkPermisaoParametrizarNfe
            // 
            this.chkPermisaoParametrizarNfe.AutoSize = true;
            this.chkPermisaoParametrizarNfe.Location = new System.Drawing.Point(15, 67);
            this.chkPermisaoParametrizarNfe.Name = "chkPermisaoParametrizarNfe";
            this.chkPermisaoParametrizarNfe.Size = new System.Drawing.Size(138, 21);
            this.chkPermisaoParametrizarNfe.TabIndex = 2;
            this.chkPermisaoParametrizarNfe.Text = "Parametrizar NFe";
            this.chkPermisaoParametrizarNfe.UseVisualStyleBackColor = true;
            // 
            // chkPermissaoUsoGestao
            // 
            this.chkPermissaoUsoGestao.AutoSize = true;
            this.chkPermissaoUsoGestao.Location = new System.Drawing.Point(15, 44);
            this.chkPermissaoUsoGestao.Name = "chkPermissaoUsoGestao";
            this.chkPermissaoUsoGestao.Size = new System.Drawing.Size(131, 21);
            this.chkPermissaoUsoGestao.TabIndex = 1;
            this.chkPermissaoUsoGestao.Text = "Utilizar OGestao";
            this.chkPermissaoUsoGestao.UseVisualStyleBackColor = true;
            // 
            // chkPermissaoUsoNfe
            // 
            this.chkPermissaoUsoNfe.AutoSize = true;
            this.chkPermissaoUsoNfe.Location = new System.Drawing.Point(15, 21);
            this.chkPermissaoUsoNfe.Name = "chkPermissaoUsoNfe";
            this.chkPermissaoUsoNfe.Size = new System.Drawing.Size(100, 21);
            this.chkPermissaoUsoNfe.TabIndex = 0;
            this.chkPermissaoUsoNfe.Text = "Utilizar NFe";
            this.chkPermissaoUsoNfe.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Controls.Add(this.chkGravarLog);
            this.groupBox1.Controls.Add(this.chkObrigatorioRefVinculada);
            this.groupBox1.Controls.Add(this.chkUtilizaDescontoPercentual);
            this.groupBox1.Controls.Add(this.chkUtilizaDescontoItem);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.groupBox1.Location = new System.Drawing.Point(8, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(301, 150);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Geral";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(12, 120);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(35, 17);
            this.label20.TabIndex = 6;
            this.label20.Text = "Skin";
            // 
            // chkGravarLog
            // 
            this.chkGravarLog.AutoSize = true;
            this.chkGravarLog.Location = new System.Drawing.Point(15, 90);
            this.chkGravarLog.Name = "chkGravarLog";
            this.chkGravarLog.Size = new System.Drawing.Size(99, 21);
            this.chkGravarLog.TabIndex = 3;
            this.chkGravarLog.Text = "Gravar Log";
            this.chkGravarLog.UseVisualStyleBackColor = true;
            // 
            // chkObrigatorioRefVinculada
            // 
            this.chkObrigatorioRefVinculada.AutoSize = true;
            this.chkObrigatorioRefVinculada.Location = new System.Drawing.Point(15, 67);
            this.chkObrigatorioRefVinculada.Name = "chkObrigatorioRefVinculada";
            this.chkObrigatorioRefVinculada.Size = new System.Drawing.Size(264, 21);
            this.chkObrigatorioRefVinculada.TabIndex = 2;
            this.chkObrigatorioRefVinculada.Text = "Obrigatório uso de refência vinculada";
            this.chkObrigatorioRefVinculada.UseVisualStyleBackColor = true;
            // 
            // chkUtilizaDescontoPercentual
            // 
            this.chkUtilizaDescontoPercentual.AutoSize = true;
            this.chkUtilizaDescontoPercentual.Location = new System.Drawing.Point(15, 44);
            this.chkUtilizaDescontoPercentual.Name = "chkUtilizaDescontoPercentual";
            this.chkUtilizaDescontoPercentual.Size = new System.Drawing.Size(198, 21);
            this.chkUtilizaDescontoPercentual.TabIndex = 1;
            this.chkUtilizaDescontoPercentual.Text = "Utiliza desconto percentual";
            this.chkUtilizaDescontoPercentual.UseVisualStyleBackColor = true;
            // 
            // chkUtilizaDescontoItem
            // 
            this.chkUtilizaDescontoItem.AutoSize = true;
            this.chkUtilizaDescontoItem.Location = new System.Drawing.Point(15, 21);
            this.chkUtilizaDescontoItem.Name = "chkUtilizaDescontoItem";
            this.chkUtilizaDescontoItem.Size = new System.Drawing.Size(157, 21);
            this.chkUtilizaDescontoItem.TabIndex = 0;
            this.chkUtilizaDescontoItem.Text = "Utiliza desconto item";
            this.chkUtilizaDescontoItem.UseVisualStyleBackColor = true;
            // 
            // grpLabels
            // 
            this.grpLabels.Controls.Add(this.txbLabelProdCompl3);
            this.grpLabels.Controls.Add(this.label24);
            this.grpLabels.Controls.Add(this.txbLabelProdCompl2);
            this.grpLabels.Controls.Add(this.label21);
            this.grpLabels.Controls.Add(this.txbLabelProdCompl1);
            this.grpLabels.Controls.Add(this.label22);
            this.grpLabels.Controls.Add(this.txbLabelProdCodigo);
            this.grpLabels.Controls.Add(this.label23);
            this.grpLabels.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpLabels.Location = new System.Drawing.Point(315, 6);
            this.grpLabels.Name = "grpLabels";
            this.grpLabels.Size = new System.Drawing.Size(301, 150);
            this.grpLabels.TabIndex = 1;
            this.grpLabels.TabStop = false;
            this.grpLabels.Text = "Labels produto";
            // 
            // txbLabelProdCompl3
            // 
            this.txbLabelProdCompl3.Location = new System.Drawing.Point(126, 103);
            this.txbLabelProdCompl3.MaxLength = 20;
            this.txbLabelProdCompl3.Name = "txbLabelProdCompl3";
            this.txbLabelProdCompl3.Size = new System.Drawing.Size(153, 23);
            this.txbLabelProdCompl3.TabIndex = 50;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label24.Location = new System.Drawing.Point(14, 107);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(106, 17);
            this.label24.TabIndex = 51;
            this.label24.Text = "Complemento 3";
            // 
            // txbLabelProdCompl2
            // 
            this.txbLabelProdCompl2.Location = new System.Drawing.Point(126, 74);
            this.txbLabelProdCompl2.MaxLength = 20;
            this.txbLabelProdCompl2.Name = "txbLabelProdCompl2";
            this.txbLabelProdCompl2.Size = new System.Drawing.Size(153, 23);
            this.txbLabelProdCompl2.TabIndex = 45;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.Location = new System.Drawing.Point(14, 78);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(106, 17);
            this.label21.TabIndex = 49;
            this.label21.Text = "Complemento 2";
            // 
            // txbLabelProdCompl1
            // 
            this.txbLabelProdCompl1.Location = new System.Drawing.Point(126, 45);
            this.txbLabelProdCompl1.MaxLength = 20;
            this.txbLabelProdCompl1.Name = "txbLabelProdCompl1";
            this.txbLabelProdCompl1.Size = new System.Drawing.Size(153, 23);
            this.txbLabelProdCompl1.TabIndex = 44;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.Location = new System.Drawing.Point(14, 49);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(106, 17);
            this.label22.TabIndex = 48;
            this.label22.Text = "Complemento 1";
            // 
            // txbLabelProdCodigo
            // 
            this.txbLabelProdCodigo.Location = new System.Drawing.Point(126, 16);
            this.txbLabelProdCodigo.MaxLength = 20;
            this.txbLabelProdCodigo.Name = "txbLabelProdCodigo";
            this.txbLabelProdCodigo.Size = new System.Drawing.Size(153, 23);
            this.txbLabelProdCodigo.TabIndex = 43;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.Location = new System.Drawing.Point(14, 22);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(52, 17);
            this.label23.TabIndex = 47;
            this.label23.Text = "Código";
            // 
            // FrmPrincipal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(943, 533);
            this.Controls.Add(this.tbcConfigurador);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FrmPrincipal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configurador";
            this.tbcConfigurador.ResumeLayout(false);
            this.tbpLicenca.ResumeLayout(false);
            this.tbpLicenca.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.tbpConfiguracoes.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTabelasPreco)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabelaPrecoBindingSource)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel4.ResumeLayout(false);
            this.flowLayoutPanel5.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.grpLabels.ResumeLayout(false);
            this.grpLabels.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tbcConfigurador;
        private System.Windows.Forms.TabPage tbpLicenca;
        private System.Windows.Forms.TabPage tbpConfiguracoes;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txbEmpresaSuframa;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txbEmpresaCNAE;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txbEmpresaEmail;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txbEmpresaTelefone;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txbEmpresaCodigoMunicipio;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txbEmpresaCEP;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txbEmpresaBairro;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txbEmpresaNumero;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txbEmpresaLogradouro;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txbEmpresaIESubstituto;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txbEmpresaIM;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txbEmpresaIE;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txbEmpresaNomeFantasia;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txbEmpresaRazaoSocial;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txbEmpresaCNPJ;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button btnEmpresaGravar;
        private System.Windows.Forms.Button btnEmpresaCancelar;
        private System.Windows.Forms.Button btnEmpresaImportarLicenca;
        private System.Windows.Forms.Button btnEmpresaGerarLicenca;
        private System.Windows.Forms.Button btnEmpresaAtualizarLicenca;
        private System.Windows.Forms.TextBox txbEmpresaComplemento;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cbxEmpresaRegimeTributario;
        private System.Windows.Forms.TextBox txbEmpresaUF;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Button btnEmpresaPesquisarCidade;
        private System.Windows.Forms.TextBox txbEmpresaCidade;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.GroupBox grpLabels;
        private System.Windows.Forms.TextBox txbLabelProdCompl2;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txbLabelProdCompl1;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txbLabelProdCodigo;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkUtilizaDescontoItem;
        private System.Windows.Forms.CheckBox chkUtilizaDescontoPercentual;
        private System.Windows.Forms.CheckBox chkObrigatorioRefVinculada;
        private System.Windows.Forms.CheckBox chkGravarLog;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox chkPermisaoParametrizarNfe;
        private System.Windows.Forms.CheckBox chkPermissaoUsoGestao;
        private System.Windows.Forms.CheckBox chkPermissaoUsoNfe;
        private System.Windows.Forms.ComboBox cbxSkin;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel5;
        private System.Windows.Forms.Button btnConfiguracoesGravar;
        private System.Windows.Forms.Button btnConfiguracoesCancelar;
        private System.Windows.Forms.TextBox txbLabelProdCompl3;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox txbWsPorta;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txbWsIp;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Button btnTestarComunicacaoWs;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox txbTabelaPreco;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Button btnAdiconarTabela;
        private System.Windows.Forms.DataGridView dgvTabelasPreco;
        private System.Windows.Forms.BindingSource tabelaPrecoBindingSource;
        private System.Windows.Forms.ComboBox cbxTabelaPadrao;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.DataGridViewTextBoxColumn descricaoDataGridViewTextBoxColumn;
        private System.Windows.Forms.Button btnExcluirTabela;
    }
}
