namespace InstaladorSolucaoFiscal.Formularios
{
    partial class FrmInformacao : MetroFramework.Forms.MetroForm
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmInformacao));
            this.tbcAplicacao = new MetroFramework.Controls.MetroTabControl();
            this.tbpInformacao = new MetroFramework.Controls.MetroTabPage();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tbpSistemas = new MetroFramework.Controls.MetroTabPage();
            this.label23 = new System.Windows.Forms.Label();
            this.btnConfSelecionarDiretorio = new MetroFramework.Controls.MetroButton();
            this.txbDiretorioAplicacao = new MetroFramework.Controls.MetroTextBox();
            this.btnModulos = new MetroFramework.Controls.MetroButton();
            this.label16 = new System.Windows.Forms.Label();
            this.chkCriarAtalhos = new MetroFramework.Controls.MetroToggle();
            this.label15 = new System.Windows.Forms.Label();
            this.chkInstalarPrinter = new MetroFramework.Controls.MetroToggle();
            this.label14 = new System.Windows.Forms.Label();
            this.chkInstalarManager = new MetroFramework.Controls.MetroToggle();
            this.label13 = new System.Windows.Forms.Label();
            this.chkInstalarOPaf = new MetroFramework.Controls.MetroToggle();
            this.label12 = new System.Windows.Forms.Label();
            this.metroTabPage1 = new MetroFramework.Controls.MetroTabPage();
            this.btnPostgreAlterar = new MetroFramework.Controls.MetroButton();
            this.btnFirebirdAlterar = new MetroFramework.Controls.MetroButton();
            this.label18 = new System.Windows.Forms.Label();
            this.chkPostgreSQL = new MetroFramework.Controls.MetroToggle();
            this.label20 = new System.Windows.Forms.Label();
            this.chkFirebird = new MetroFramework.Controls.MetroToggle();
            this.label21 = new System.Windows.Forms.Label();
            this.metroTabPage2 = new MetroFramework.Controls.MetroTabPage();
            this.txbLog = new System.Windows.Forms.TextBox();
            this.pgProgresso = new MetroFramework.Controls.MetroProgressBar();
            this.lblStatusGeral = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.flpRodapeAcoes = new System.Windows.Forms.FlowLayoutPanel();
            this.btnConcluir = new MetroFramework.Controls.MetroButton();
            this.btnAvancar = new MetroFramework.Controls.MetroButton();
            this.btnVoltar = new MetroFramework.Controls.MetroButton();
            this.flpRodapeCancelar = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCancelar = new MetroFramework.Controls.MetroButton();
            this.fbdDiretorio = new System.Windows.Forms.FolderBrowserDialog();
            this.tbcAplicacao.SuspendLayout();
            this.tbpInformacao.SuspendLayout();
            this.tbpSistemas.SuspendLayout();
            this.metroTabPage1.SuspendLayout();
            this.metroTabPage2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.flpRodapeAcoes.SuspendLayout();
            this.flpRodapeCancelar.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbcAplicacao
            // 
            this.tbcAplicacao.Controls.Add(this.tbpInformacao);
            this.tbcAplicacao.Controls.Add(this.tbpSistemas);
            this.tbcAplicacao.Controls.Add(this.metroTabPage1);
            this.tbcAplicacao.Controls.Add(this.metroTabPage2);
            this.tbcAplicacao.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcAplicacao.Location = new System.Drawing.Point(20, 60);
            this.tbcAplicacao.Name = "tbcAplicacao";
            this.tbcAplicacao.SelectedIndex = 1;
            this.tbcAplicacao.Size = new System.Drawing.Size(840, 441);
            this.tbcAplicacao.Style = MetroFramework.MetroColorStyle.Teal;
            this.tbcAplicacao.TabIndex = 0;
            this.tbcAplicacao.UseSelectable = true;
            this.tbcAplicacao.SelectedIndexChanged += new System.EventHandler(this.tbcAplicacao_SelectedIndexChanged);
            // 
            // tbpInformacao
            // 
            this.tbpInformacao.Controls.Add(this.label10);
            this.tbpInformacao.Controls.Add(this.label11);
            this.tbpInformacao.Controls.Add(this.label6);
            this.tbpInformacao.Controls.Add(this.label9);
            this.tbpInformacao.Controls.Add(this.label7);
            this.tbpInformacao.Controls.Add(this.label8);
            this.tbpInformacao.Controls.Add(this.label5);
            this.tbpInformacao.Controls.Add(this.label4);
            this.tbpInformacao.Controls.Add(this.label2);
            this.tbpInformacao.Controls.Add(this.label3);
            this.tbpInformacao.Controls.Add(this.label1);
            this.tbpInformacao.HorizontalScrollbarBarColor = true;
            this.tbpInformacao.HorizontalScrollbarHighlightOnWheel = false;
            this.tbpInformacao.HorizontalScrollbarSize = 10;
            this.tbpInformacao.Location = new System.Drawing.Point(4, 38);
            this.tbpInformacao.Name = "tbpInformacao";
            this.tbpInformacao.Size = new System.Drawing.Size(832, 399);
            this.tbpInformacao.Style = MetroFramework.MetroColorStyle.Teal;
            this.tbpInformacao.TabIndex = 0;
            this.tbpInformacao.Text = "Informações";
            this.tbpInformacao.VerticalScrollbarBarColor = true;
            this.tbpInformacao.VerticalScrollbarHighlightOnWheel = false;
            this.tbpInformacao.VerticalScrollbarSize = 10;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label10.Location = new System.Drawing.Point(3, 319);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(472, 20);
            this.label10.TabIndex = 26;
            this.label10.Text = " * Para gerenciar a impressão de vendas em impressora não fiscal";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = System.Drawing.Color.LightSeaGreen;
            this.label11.Location = new System.Drawing.Point(3, 299);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(151, 20);
            this.label11.TabIndex = 25;
            this.label11.Text = "Sistema DrabeTo";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label6.Location = new System.Drawing.Point(3, 253);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(694, 20);
            this.label6.TabIndex = 24;
            this.label6.Text = " * Para configuração de dados da empresa e gerenciamento de envio de vendas (XML)" +
    " a  SEFAZ";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.LightSeaGreen;
            this.label9.Location = new System.Drawing.Point(3, 233);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(168, 20);
            this.label9.TabIndex = 23;
            this.label9.Text = "Sistema SelneVex";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label7.Location = new System.Drawing.Point(3, 195);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(620, 20);
            this.label7.TabIndex = 22;
            this.label7.Text = " * Para lançamento de dados de venda (Cliente, Produtos, Formas de pagamento, etc" +
    ").";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.LightSeaGreen;
            this.label8.Location = new System.Drawing.Point(3, 175);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(119, 20);
            this.label8.TabIndex = 21;
            this.label8.Text = "Sistema OPaf";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label5.Location = new System.Drawing.Point(3, 136);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(446, 20);
            this.label5.TabIndex = 20;
            this.label5.Text = " precisa ser instalado para que o OPaf funcione corretamente.";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Location = new System.Drawing.Point(3, 116);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(729, 20);
            this.label4.TabIndex = 19;
            this.label4.Text = " * Para verificar se o sistema operacional do seu computador está atualizado ou s" +
    "e algum componente";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.LightSeaGreen;
            this.label2.Location = new System.Drawing.Point(3, 96);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(196, 20);
            this.label2.TabIndex = 18;
            this.label2.Text = "Componentes Windows";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(3, 63);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(267, 20);
            this.label3.TabIndex = 17;
            this.label3.Text = "Esse instalador é composto por:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(3, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(680, 24);
            this.label1.TabIndex = 16;
            this.label1.Text = "Olá! Você está instalando o sistema OPaf para emissão de NF-e, NFC-e ou SAT";
            // 
            // tbpSistemas
            // 
            this.tbpSistemas.Controls.Add(this.label23);
            this.tbpSistemas.Controls.Add(this.btnConfSelecionarDiretorio);
            this.tbpSistemas.Controls.Add(this.txbDiretorioAplicacao);
            this.tbpSistemas.Controls.Add(this.btnModulos);
            this.tbpSistemas.Controls.Add(this.label16);
            this.tbpSistemas.Controls.Add(this.chkCriarAtalhos);
            this.tbpSistemas.Controls.Add(this.label15);
            this.tbpSistemas.Controls.Add(this.chkInstalarPrinter);
            this.tbpSistemas.Controls.Add(this.label14);
            this.tbpSistemas.Controls.Add(this.chkInstalarManager);
            this.tbpSistemas.Controls.Add(this.label13);
            this.tbpSistemas.Controls.Add(this.chkInstalarOPaf);
            this.tbpSistemas.Controls.Add(this.label12);
            this.tbpSistemas.HorizontalScrollbarBarColor = true;
            this.tbpSistemas.HorizontalScrollbarHighlightOnWheel = false;
            this.tbpSistemas.HorizontalScrollbarSize = 10;
            this.tbpSistemas.Location = new System.Drawing.Point(4, 38);
            this.tbpSistemas.Name = "tbpSistemas";
            this.tbpSistemas.Size = new System.Drawing.Size(832, 399);
            this.tbpSistemas.Style = MetroFramework.MetroColorStyle.Teal;
            this.tbpSistemas.TabIndex = 1;
            this.tbpSistemas.Text = "Sistemas";
            this.tbpSistemas.VerticalScrollbarBarColor = true;
            this.tbpSistemas.VerticalScrollbarHighlightOnWheel = false;
            this.tbpSistemas.VerticalScrollbarSize = 10;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label23.Location = new System.Drawing.Point(7, 172);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(69, 20);
            this.label23.TabIndex = 40;
            this.label23.Text = "Diretório";
            // 
            // btnConfSelecionarDiretorio
            // 
            this.btnConfSelecionarDiretorio.BackgroundImage = global::InstaladorSolucaoFiscal.Properties.Resources.selecionarDiretorio;
            this.btnConfSelecionarDiretorio.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnConfSelecionarDiretorio.Location = new System.Drawing.Point(429, 172);
            this.btnConfSelecionarDiretorio.Name = "btnConfSelecionarDiretorio";
            this.btnConfSelecionarDiretorio.Size = new System.Drawing.Size(24, 21);
            this.btnConfSelecionarDiretorio.TabIndex = 38;
            this.btnConfSelecionarDiretorio.UseSelectable = true;
            this.btnConfSelecionarDiretorio.Click += new System.EventHandler(this.btnConfSelecionarDiretorio_Click);
            // 
            // txbDiretorioAplicacao
            // 
            // 
            // 
            // 
            this.txbDiretorioAplicacao.CustomButton.Image = null;
            this.txbDiretorioAplicacao.CustomButton.Location = new System.Drawing.Point(304, 1);
            this.txbDiretorioAplicacao.CustomButton.Name = "";
            this.txbDiretorioAplicacao.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbDiretorioAplicacao.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbDiretorioAplicacao.CustomButton.TabIndex = 1;
            this.txbDiretorioAplicacao.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbDiretorioAplicacao.CustomButton.UseSelectable = true;
            this.txbDiretorioAplicacao.CustomButton.Visible = false;
            this.txbDiretorioAplicacao.Enabled = false;
            this.txbDiretorioAplicacao.Lines = new string[] {
        "C:\\"};
            this.txbDiretorioAplicacao.Location = new System.Drawing.Point(97, 169);
            this.txbDiretorioAplicacao.MaxLength = 200;
            this.txbDiretorioAplicacao.Name = "txbDiretorioAplicacao";
            this.txbDiretorioAplicacao.PasswordChar = '\0';
            this.txbDiretorioAplicacao.ReadOnly = true;
            this.txbDiretorioAplicacao.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbDiretorioAplicacao.SelectedText = "";
            this.txbDiretorioAplicacao.SelectionLength = 0;
            this.txbDiretorioAplicacao.SelectionStart = 0;
            this.txbDiretorioAplicacao.Size = new System.Drawing.Size(326, 23);
            this.txbDiretorioAplicacao.TabIndex = 39;
            this.txbDiretorioAplicacao.TabStop = false;
            this.txbDiretorioAplicacao.Text = "C:\\";
            this.txbDiretorioAplicacao.UseSelectable = true;
            this.txbDiretorioAplicacao.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.txbDiretorioAplicacao.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // btnModulos
            // 
            this.btnModulos.Location = new System.Drawing.Point(323, 49);
            this.btnModulos.Name = "btnModulos";
            this.btnModulos.Size = new System.Drawing.Size(100, 23);
            this.btnModulos.TabIndex = 34;
            this.btnModulos.Text = "Módulos";
            this.btnModulos.UseSelectable = true;
            this.btnModulos.Click += new System.EventHandler(this.btnModulos_Click);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label16.Location = new System.Drawing.Point(93, 137);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(234, 20);
            this.label16.TabIndex = 33;
            this.label16.Text = "Criar ícones na aréa de trabalho";
            // 
            // chkCriarAtalhos
            // 
            this.chkCriarAtalhos.AutoSize = true;
            this.chkCriarAtalhos.Checked = true;
            this.chkCriarAtalhos.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCriarAtalhos.Location = new System.Drawing.Point(7, 140);
            this.chkCriarAtalhos.Name = "chkCriarAtalhos";
            this.chkCriarAtalhos.Size = new System.Drawing.Size(80, 17);
            this.chkCriarAtalhos.Style = MetroFramework.MetroColorStyle.Teal;
            this.chkCriarAtalhos.TabIndex = 32;
            this.chkCriarAtalhos.Text = "Sim";
            this.chkCriarAtalhos.UseSelectable = true;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label15.Location = new System.Drawing.Point(93, 108);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(72, 20);
            this.label15.TabIndex = 31;
            this.label15.Text = "DrabeTo";
            // 
            // chkInstalarPrinter
            // 
            this.chkInstalarPrinter.AutoSize = true;
            this.chkInstalarPrinter.Checked = true;
            this.chkInstalarPrinter.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkInstalarPrinter.Location = new System.Drawing.Point(7, 111);
            this.chkInstalarPrinter.Name = "chkInstalarPrinter";
            this.chkInstalarPrinter.Size = new System.Drawing.Size(80, 17);
            this.chkInstalarPrinter.Style = MetroFramework.MetroColorStyle.Teal;
            this.chkInstalarPrinter.TabIndex = 30;
            this.chkInstalarPrinter.Text = "Sim";
            this.chkInstalarPrinter.UseSelectable = true;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label14.Location = new System.Drawing.Point(93, 79);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(89, 20);
            this.label14.TabIndex = 29;
            this.label14.Text = "SelneVex";
            // 
            // chkInstalarManager
            // 
            this.chkInstalarManager.AutoSize = true;
            this.chkInstalarManager.Checked = true;
            this.chkInstalarManager.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkInstalarManager.Location = new System.Drawing.Point(7, 82);
            this.chkInstalarManager.Name = "chkInstalarManager";
            this.chkInstalarManager.Size = new System.Drawing.Size(80, 17);
            this.chkInstalarManager.Style = MetroFramework.MetroColorStyle.Teal;
            this.chkInstalarManager.TabIndex = 28;
            this.chkInstalarManager.Text = "Sim";
            this.chkInstalarManager.UseSelectable = true;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label13.Location = new System.Drawing.Point(93, 52);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(148, 20);
            this.label13.TabIndex = 27;
            this.label13.Text = "OPaf (NFC-e / SAT)";
            // 
            // chkInstalarOPaf
            // 
            this.chkInstalarOPaf.AutoSize = true;
            this.chkInstalarOPaf.Checked = true;
            this.chkInstalarOPaf.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkInstalarOPaf.Location = new System.Drawing.Point(7, 55);
            this.chkInstalarOPaf.Name = "chkInstalarOPaf";
            this.chkInstalarOPaf.Size = new System.Drawing.Size(80, 17);
            this.chkInstalarOPaf.Style = MetroFramework.MetroColorStyle.Teal;
            this.chkInstalarOPaf.TabIndex = 19;
            this.chkInstalarOPaf.Text = "Sim";
            this.chkInstalarOPaf.UseSelectable = true;
            this.chkInstalarOPaf.Click += new System.EventHandler(this.chkInstalarOPaf_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label12.Location = new System.Drawing.Point(3, 16);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(332, 24);
            this.label12.TabIndex = 17;
            this.label12.Text = "Ative as aplicações que deseja instalar";
            // 
            // metroTabPage1
            // 
            this.metroTabPage1.Controls.Add(this.btnPostgreAlterar);
            this.metroTabPage1.Controls.Add(this.btnFirebirdAlterar);
            this.metroTabPage1.Controls.Add(this.label18);
            this.metroTabPage1.Controls.Add(this.chkPostgreSQL);
            this.metroTabPage1.Controls.Add(this.label20);
            this.metroTabPage1.Controls.Add(this.chkFirebird);
            this.metroTabPage1.Controls.Add(this.label21);
            this.metroTabPage1.HorizontalScrollbarBarColor = true;
            this.metroTabPage1.HorizontalScrollbarHighlightOnWheel = false;
            this.metroTabPage1.HorizontalScrollbarSize = 10;
            this.metroTabPage1.Location = new System.Drawing.Point(4, 38);
            this.metroTabPage1.Name = "metroTabPage1";
            this.metroTabPage1.Size = new System.Drawing.Size(832, 399);
            this.metroTabPage1.TabIndex = 2;
            this.metroTabPage1.Text = "Componentes";
            this.metroTabPage1.VerticalScrollbarBarColor = true;
            this.metroTabPage1.VerticalScrollbarHighlightOnWheel = false;
            this.metroTabPage1.VerticalScrollbarSize = 10;
            // 
            // btnPostgreAlterar
            // 
            this.btnPostgreAlterar.Location = new System.Drawing.Point(195, 78);
            this.btnPostgreAlterar.Name = "btnPostgreAlterar";
            this.btnPostgreAlterar.Size = new System.Drawing.Size(124, 23);
            this.btnPostgreAlterar.TabIndex = 46;
            this.btnPostgreAlterar.Text = "Alterar informações";
            this.btnPostgreAlterar.UseSelectable = true;
            this.btnPostgreAlterar.Click += new System.EventHandler(this.btnPostgreAlterar_Click);
            // 
            // btnFirebirdAlterar
            // 
            this.btnFirebirdAlterar.Location = new System.Drawing.Point(195, 49);
            this.btnFirebirdAlterar.Name = "btnFirebirdAlterar";
            this.btnFirebirdAlterar.Size = new System.Drawing.Size(124, 23);
            this.btnFirebirdAlterar.TabIndex = 45;
            this.btnFirebirdAlterar.Text = "Alterar informações";
            this.btnFirebirdAlterar.UseSelectable = true;
            this.btnFirebirdAlterar.Click += new System.EventHandler(this.btnFirebirdAlterar_Click);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.BackColor = System.Drawing.Color.Transparent;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label18.Location = new System.Drawing.Point(93, 81);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(96, 20);
            this.label18.TabIndex = 40;
            this.label18.Text = "PostgreSQL";
            // 
            // chkPostgreSQL
            // 
            this.chkPostgreSQL.AutoSize = true;
            this.chkPostgreSQL.Enabled = false;
            this.chkPostgreSQL.Location = new System.Drawing.Point(7, 84);
            this.chkPostgreSQL.Name = "chkPostgreSQL";
            this.chkPostgreSQL.Size = new System.Drawing.Size(80, 17);
            this.chkPostgreSQL.Style = MetroFramework.MetroColorStyle.Teal;
            this.chkPostgreSQL.TabIndex = 39;
            this.chkPostgreSQL.Text = "Não";
            this.chkPostgreSQL.UseSelectable = true;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.BackColor = System.Drawing.Color.Transparent;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label20.Location = new System.Drawing.Point(93, 52);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(62, 20);
            this.label20.TabIndex = 36;
            this.label20.Text = "Firebird";
            // 
            // chkFirebird
            // 
            this.chkFirebird.AutoSize = true;
            this.chkFirebird.Enabled = false;
            this.chkFirebird.Location = new System.Drawing.Point(7, 55);
            this.chkFirebird.Name = "chkFirebird";
            this.chkFirebird.Size = new System.Drawing.Size(80, 17);
            this.chkFirebird.Style = MetroFramework.MetroColorStyle.Teal;
            this.chkFirebird.TabIndex = 35;
            this.chkFirebird.Text = "Não";
            this.chkFirebird.UseSelectable = true;
            this.chkFirebird.Click += new System.EventHandler(this.chkFirebird_Click);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.BackColor = System.Drawing.Color.Transparent;
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label21.Location = new System.Drawing.Point(3, 16);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(307, 24);
            this.label21.TabIndex = 34;
            this.label21.Text = "Componentes que serão instalados";
            // 
            // metroTabPage2
            // 
            this.metroTabPage2.Controls.Add(this.txbLog);
            this.metroTabPage2.Controls.Add(this.pgProgresso);
            this.metroTabPage2.Controls.Add(this.lblStatusGeral);
            this.metroTabPage2.HorizontalScrollbarBarColor = true;
            this.metroTabPage2.HorizontalScrollbarHighlightOnWheel = false;
            this.metroTabPage2.HorizontalScrollbarSize = 10;
            this.metroTabPage2.Location = new System.Drawing.Point(4, 38);
            this.metroTabPage2.Name = "metroTabPage2";
            this.metroTabPage2.Size = new System.Drawing.Size(832, 399);
            this.metroTabPage2.TabIndex = 3;
            this.metroTabPage2.Text = "Processamento";
            this.metroTabPage2.VerticalScrollbarBarColor = true;
            this.metroTabPage2.VerticalScrollbarHighlightOnWheel = false;
            this.metroTabPage2.VerticalScrollbarSize = 10;
            // 
            // txbLog
            // 
            this.txbLog.Location = new System.Drawing.Point(4, 75);
            this.txbLog.Multiline = true;
            this.txbLog.Name = "txbLog";
            this.txbLog.ReadOnly = true;
            this.txbLog.Size = new System.Drawing.Size(825, 281);
            this.txbLog.TabIndex = 92;
            // 
            // pgProgresso
            // 
            this.pgProgresso.Location = new System.Drawing.Point(4, 39);
            this.pgProgresso.Name = "pgProgresso";
            this.pgProgresso.Size = new System.Drawing.Size(826, 30);
            this.pgProgresso.Style = MetroFramework.MetroColorStyle.Teal;
            this.pgProgresso.TabIndex = 91;
            // 
            // lblStatusGeral
            // 
            this.lblStatusGeral.AutoSize = true;
            this.lblStatusGeral.BackColor = System.Drawing.Color.White;
            this.lblStatusGeral.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lblStatusGeral.Location = new System.Drawing.Point(0, 16);
            this.lblStatusGeral.Name = "lblStatusGeral";
            this.lblStatusGeral.Size = new System.Drawing.Size(452, 20);
            this.lblStatusGeral.TabIndex = 90;
            this.lblStatusGeral.Text = "Aguarde  alguns instantes enquanto o sistemas são instalados";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 67F));
            this.tableLayoutPanel1.Controls.Add(this.flpRodapeAcoes, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.flpRodapeCancelar, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(20, 460);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(840, 41);
            this.tableLayoutPanel1.TabIndex = 5;
            // 
            // flpRodapeAcoes
            // 
            this.flpRodapeAcoes.Controls.Add(this.btnConcluir);
            this.flpRodapeAcoes.Controls.Add(this.btnAvancar);
            this.flpRodapeAcoes.Controls.Add(this.btnVoltar);
            this.flpRodapeAcoes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpRodapeAcoes.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpRodapeAcoes.Location = new System.Drawing.Point(280, 3);
            this.flpRodapeAcoes.Name = "flpRodapeAcoes";
            this.flpRodapeAcoes.Size = new System.Drawing.Size(557, 35);
            this.flpRodapeAcoes.TabIndex = 8;
            // 
            // btnConcluir
            // 
            this.btnConcluir.Location = new System.Drawing.Point(454, 3);
            this.btnConcluir.Name = "btnConcluir";
            this.btnConcluir.Size = new System.Drawing.Size(100, 30);
            this.btnConcluir.TabIndex = 2;
            this.btnConcluir.Text = "Concluir";
            this.btnConcluir.UseSelectable = true;
            this.btnConcluir.Click += new System.EventHandler(this.btnConcluir_Click);
            // 
            // btnAvancar
            // 
            this.btnAvancar.Location = new System.Drawing.Point(348, 3);
            this.btnAvancar.Name = "btnAvancar";
            this.btnAvancar.Size = new System.Drawing.Size(100, 30);
            this.btnAvancar.TabIndex = 1;
            this.btnAvancar.Text = "Avançar";
            this.btnAvancar.UseSelectable = true;
            this.btnAvancar.Click += new System.EventHandler(this.btnAvancar_Click);
            // 
            // btnVoltar
            // 
            this.btnVoltar.Location = new System.Drawing.Point(242, 3);
            this.btnVoltar.Name = "btnVoltar";
            this.btnVoltar.Size = new System.Drawing.Size(100, 30);
            this.btnVoltar.TabIndex = 0;
            this.btnVoltar.Text = "Voltar";
            this.btnVoltar.UseSelectable = true;
            this.btnVoltar.Click += new System.EventHandler(this.btnVoltar_Click);
            // 
            // flpRodapeCancelar
            // 
            this.flpRodapeCancelar.Controls.Add(this.btnCancelar);
            this.flpRodapeCancelar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpRodapeCancelar.Location = new System.Drawing.Point(3, 3);
            this.flpRodapeCancelar.Name = "flpRodapeCancelar";
            this.flpRodapeCancelar.Size = new System.Drawing.Size(271, 35);
            this.flpRodapeCancelar.TabIndex = 7;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(3, 3);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(100, 30);
            this.btnCancelar.TabIndex = 0;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseSelectable = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // FrmInformacao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(880, 521);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.tbcAplicacao);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmInformacao";
            this.Resizable = false;
            this.Style = MetroFramework.MetroColorStyle.Teal;
            this.Text = "Bem vindo ao assistente de instalação OPaf (NFCe / SAT)";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmInformacao_FormClosing);
            this.tbcAplicacao.ResumeLayout(false);
            this.tbpInformacao.ResumeLayout(false);
            this.tbpInformacao.PerformLayout();
            this.tbpSistemas.ResumeLayout(false);
            this.tbpSistemas.PerformLayout();
            this.metroTabPage1.ResumeLayout(false);
            this.metroTabPage1.PerformLayout();
            this.metroTabPage2.ResumeLayout(false);
            this.metroTabPage2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.flpRodapeAcoes.ResumeLayout(false);
            this.flpRodapeCancelar.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private MetroFramework.Controls.MetroTabControl tbcAplicacao;
        private MetroFramework.Controls.MetroTabPage tbpInformacao;
        private MetroFramework.Controls.MetroTabPage tbpSistemas;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label12;
        private MetroFramework.Controls.MetroToggle chkInstalarOPaf;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label15;
        private MetroFramework.Controls.MetroToggle chkInstalarPrinter;
        private System.Windows.Forms.Label label14;
        private MetroFramework.Controls.MetroToggle chkInstalarManager;
        private System.Windows.Forms.Label label16;
        private MetroFramework.Controls.MetroToggle chkCriarAtalhos;
        private MetroFramework.Controls.MetroButton btnModulos;
        private MetroFramework.Controls.MetroTabPage metroTabPage1;
        private System.Windows.Forms.Label label18;
        private MetroFramework.Controls.MetroToggle chkPostgreSQL;
        private System.Windows.Forms.Label label20;
        private MetroFramework.Controls.MetroToggle chkFirebird;
        private System.Windows.Forms.Label label21;
        private MetroFramework.Controls.MetroButton btnPostgreAlterar;
        private MetroFramework.Controls.MetroButton btnFirebirdAlterar;
        private MetroFramework.Controls.MetroTabPage metroTabPage2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flpRodapeAcoes;
        private MetroFramework.Controls.MetroButton btnAvancar;
        private MetroFramework.Controls.MetroButton btnVoltar;
        private System.Windows.Forms.FlowLayoutPanel flpRodapeCancelar;
        private MetroFramework.Controls.MetroButton btnCancelar;
        private MetroFramework.Controls.MetroButton btnConcluir;
        private System.Windows.Forms.Label label23;
        private MetroFramework.Controls.MetroButton btnConfSelecionarDiretorio;
        private MetroFramework.Controls.MetroTextBox txbDiretorioAplicacao;
        private System.Windows.Forms.FolderBrowserDialog fbdDiretorio;
        private MetroFramework.Controls.MetroProgressBar pgProgresso;
        private System.Windows.Forms.Label lblStatusGeral;
        private System.Windows.Forms.TextBox txbLog;
    }
}
