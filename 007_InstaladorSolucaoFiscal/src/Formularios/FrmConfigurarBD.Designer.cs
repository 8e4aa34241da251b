namespace InstaladorSolucaoFiscal.Formularios
{
    partial class FrmConfigurarBD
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
        /// Método necessário para suporte do Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmConfigurarBD));
            this.btnSelecionarDiretorio = new MetroFramework.Controls.MetroButton();
            this.txbDiretorio = new MetroFramework.Controls.MetroTextBox();
            this.txbUsuario = new MetroFramework.Controls.MetroTextBox();
            this.txbSenha = new MetroFramework.Controls.MetroTextBox();
            this.txbPorta = new MetroFramework.Controls.MetroTextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.flpRodapeAcoes = new System.Windows.Forms.FlowLayoutPanel();
            this.btnConcluir = new MetroFramework.Controls.MetroButton();
            this.btnRestaurar = new MetroFramework.Controls.MetroButton();
            this.flpRodapeCancelar = new System.Windows.Forms.FlowLayoutPanel();
            this.btnValidarConexao = new MetroFramework.Controls.MetroButton();
            this.fbdDiretorio = new System.Windows.Forms.FolderBrowserDialog();
            this.metroLabel1 = new MetroFramework.Controls.MetroLabel();
            this.metroLabel2 = new MetroFramework.Controls.MetroLabel();
            this.metroLabel3 = new MetroFramework.Controls.MetroLabel();
            this.metroLabel4 = new MetroFramework.Controls.MetroLabel();
            this.btnCancelar = new MetroFramework.Controls.MetroButton();
            this.tableLayoutPanel1.SuspendLayout();
            this.flpRodapeAcoes.SuspendLayout();
            this.flpRodapeCancelar.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSelecionarDiretorio
            // 
            this.btnSelecionarDiretorio.BackgroundImage = InstaladorSolucaoFiscal.Properties.Resources.selecionarDiretorio;
            this.btnSelecionarDiretorio.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSelecionarDiretorio.Location = new System.Drawing.Point(566, 65);
            this.btnSelecionarDiretorio.Name = "btnSelecionarDiretorio";
            this.btnSelecionarDiretorio.Size = new System.Drawing.Size(24, 21);
            this.btnSelecionarDiretorio.TabIndex = 17;
            this.btnSelecionarDiretorio.UseSelectable = true;
            this.btnSelecionarDiretorio.Click += new System.EventHandler(this.btnSelecionarDiretorio_Click);
            // 
            // txbDiretorio
            // 
            // 
            // 
            // 
            this.txbDiretorio.CustomButton.Image = null;
            this.txbDiretorio.CustomButton.Location = new System.Drawing.Point(441, 1);
            this.txbDiretorio.CustomButton.Name = "";
            this.txbDiretorio.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbDiretorio.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbDiretorio.CustomButton.TabIndex = 1;
            this.txbDiretorio.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbDiretorio.CustomButton.UseSelectable = true;
            this.txbDiretorio.CustomButton.Visible = false;
            this.txbDiretorio.Enabled = false;
            this.txbDiretorio.Lines = new string[0];
            this.txbDiretorio.Location = new System.Drawing.Point(97, 63);
            this.txbDiretorio.MaxLength = 200;
            this.txbDiretorio.Name = "txbDiretorio";
            this.txbDiretorio.PasswordChar = '\0';
            this.txbDiretorio.ReadOnly = true;
            this.txbDiretorio.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbDiretorio.SelectedText = "";
            this.txbDiretorio.SelectionLength = 0;
            this.txbDiretorio.SelectionStart = 0;
            this.txbDiretorio.Size = new System.Drawing.Size(463, 23);
            this.txbDiretorio.TabIndex = 18;
            this.txbDiretorio.TabStop = false;
            this.txbDiretorio.UseSelectable = true;
            this.txbDiretorio.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.txbDiretorio.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // txbUsuario
            // 
            // 
            // 
            // 
            this.txbUsuario.CustomButton.Image = null;
            this.txbUsuario.CustomButton.Location = new System.Drawing.Point(107, 1);
            this.txbUsuario.CustomButton.Name = "";
            this.txbUsuario.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbUsuario.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbUsuario.CustomButton.TabIndex = 1;
            this.txbUsuario.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbUsuario.CustomButton.UseSelectable = true;
            this.txbUsuario.CustomButton.Visible = false;
            this.txbUsuario.Lines = new string[0];
            this.txbUsuario.Location = new System.Drawing.Point(97, 92);
            this.txbUsuario.MaxLength = 0;
            this.txbUsuario.Name = "txbUsuario";
            this.txbUsuario.PasswordChar = '\0';
            this.txbUsuario.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbUsuario.SelectedText = "";
            this.txbUsuario.SelectionLength = 0;
            this.txbUsuario.SelectionStart = 0;
            this.txbUsuario.Size = new System.Drawing.Size(129, 23);
            this.txbUsuario.TabIndex = 41;
            this.txbUsuario.TabStop = false;
            this.txbUsuario.UseSelectable = true;
            this.txbUsuario.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.txbUsuario.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // txbSenha
            // 
            // 
            // 
            // 
            this.txbSenha.CustomButton.Image = null;
            this.txbSenha.CustomButton.Location = new System.Drawing.Point(107, 1);
            this.txbSenha.CustomButton.Name = "";
            this.txbSenha.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbSenha.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbSenha.CustomButton.TabIndex = 1;
            this.txbSenha.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbSenha.CustomButton.UseSelectable = true;
            this.txbSenha.CustomButton.Visible = false;
            this.txbSenha.Lines = new string[0];
            this.txbSenha.Location = new System.Drawing.Point(97, 121);
            this.txbSenha.MaxLength = 200;
            this.txbSenha.Name = "txbSenha";
            this.txbSenha.PasswordChar = '●';
            this.txbSenha.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbSenha.SelectedText = "";
            this.txbSenha.SelectionLength = 0;
            this.txbSenha.SelectionStart = 0;
            this.txbSenha.Size = new System.Drawing.Size(129, 23);
            this.txbSenha.TabIndex = 43;
            this.txbSenha.TabStop = false;
            this.txbSenha.UseSelectable = true;
            this.txbSenha.UseSystemPasswordChar = true;
            this.txbSenha.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.txbSenha.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // txbPorta
            // 
            // 
            // 
            // 
            this.txbPorta.CustomButton.Image = null;
            this.txbPorta.CustomButton.Location = new System.Drawing.Point(107, 1);
            this.txbPorta.CustomButton.Name = "";
            this.txbPorta.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbPorta.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbPorta.CustomButton.TabIndex = 1;
            this.txbPorta.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbPorta.CustomButton.UseSelectable = true;
            this.txbPorta.CustomButton.Visible = false;
            this.txbPorta.Lines = new string[0];
            this.txbPorta.Location = new System.Drawing.Point(97, 150);
            this.txbPorta.MaxLength = 6;
            this.txbPorta.Name = "txbPorta";
            this.txbPorta.PasswordChar = '\0';
            this.txbPorta.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbPorta.SelectedText = "";
            this.txbPorta.SelectionLength = 0;
            this.txbPorta.SelectionStart = 0;
            this.txbPorta.Size = new System.Drawing.Size(129, 23);
            this.txbPorta.TabIndex = 45;
            this.txbPorta.TabStop = false;
            this.txbPorta.UseSelectable = true;
            this.txbPorta.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.txbPorta.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.txbPorta.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressNumerico);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 67F));
            this.tableLayoutPanel1.Controls.Add(this.flpRodapeAcoes, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.flpRodapeCancelar, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(20, 189);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(558, 41);
            this.tableLayoutPanel1.TabIndex = 47;
            // 
            // flpRodapeAcoes
            // 
            this.flpRodapeAcoes.Controls.Add(this.btnConcluir);
            this.flpRodapeAcoes.Controls.Add(this.btnRestaurar);
            this.flpRodapeAcoes.Controls.Add(this.btnCancelar);
            this.flpRodapeAcoes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpRodapeAcoes.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpRodapeAcoes.Location = new System.Drawing.Point(187, 3);
            this.flpRodapeAcoes.Name = "flpRodapeAcoes";
            this.flpRodapeAcoes.Size = new System.Drawing.Size(368, 35);
            this.flpRodapeAcoes.TabIndex = 8;
            // 
            // btnConcluir
            // 
            this.btnConcluir.Location = new System.Drawing.Point(265, 3);
            this.btnConcluir.Name = "btnConcluir";
            this.btnConcluir.Size = new System.Drawing.Size(100, 30);
            this.btnConcluir.TabIndex = 2;
            this.btnConcluir.Text = "Concluir";
            this.btnConcluir.UseSelectable = true;
            this.btnConcluir.Click += new System.EventHandler(this.btnConcluir_Click);
            // 
            // btnRestaurar
            // 
            this.btnRestaurar.Location = new System.Drawing.Point(159, 3);
            this.btnRestaurar.Name = "btnRestaurar";
            this.btnRestaurar.Size = new System.Drawing.Size(100, 30);
            this.btnRestaurar.TabIndex = 1;
            this.btnRestaurar.Text = "Restaurar";
            this.btnRestaurar.UseSelectable = true;
            this.btnRestaurar.Click += new System.EventHandler(this.btnRestaurar_Click);
            // 
            // flpRodapeCancelar
            // 
            this.flpRodapeCancelar.Controls.Add(this.btnValidarConexao);
            this.flpRodapeCancelar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpRodapeCancelar.Location = new System.Drawing.Point(3, 3);
            this.flpRodapeCancelar.Name = "flpRodapeCancelar";
            this.flpRodapeCancelar.Size = new System.Drawing.Size(178, 35);
            this.flpRodapeCancelar.TabIndex = 7;
            // 
            // btnValidarConexao
            // 
            this.btnValidarConexao.Location = new System.Drawing.Point(3, 3);
            this.btnValidarConexao.Name = "btnValidarConexao";
            this.btnValidarConexao.Size = new System.Drawing.Size(100, 30);
            this.btnValidarConexao.TabIndex = 0;
            this.btnValidarConexao.Text = "Validar conexão";
            this.btnValidarConexao.UseSelectable = true;
            this.btnValidarConexao.Click += new System.EventHandler(this.btnValidarConexao_Click);
            // 
            // metroLabel1
            // 
            this.metroLabel1.AutoSize = true;
            this.metroLabel1.Location = new System.Drawing.Point(30, 67);
            this.metroLabel1.Name = "metroLabel1";
            this.metroLabel1.Size = new System.Drawing.Size(61, 19);
            this.metroLabel1.TabIndex = 48;
            this.metroLabel1.Text = "Diretório";
            // 
            // metroLabel2
            // 
            this.metroLabel2.AutoSize = true;
            this.metroLabel2.Location = new System.Drawing.Point(30, 96);
            this.metroLabel2.Name = "metroLabel2";
            this.metroLabel2.Size = new System.Drawing.Size(53, 19);
            this.metroLabel2.TabIndex = 49;
            this.metroLabel2.Text = "Usuário";
            // 
            // metroLabel3
            // 
            this.metroLabel3.AutoSize = true;
            this.metroLabel3.Location = new System.Drawing.Point(30, 125);
            this.metroLabel3.Name = "metroLabel3";
            this.metroLabel3.Size = new System.Drawing.Size(44, 19);
            this.metroLabel3.TabIndex = 50;
            this.metroLabel3.Text = "Senha";
            // 
            // metroLabel4
            // 
            this.metroLabel4.AutoSize = true;
            this.metroLabel4.Location = new System.Drawing.Point(30, 154);
            this.metroLabel4.Name = "metroLabel4";
            this.metroLabel4.Size = new System.Drawing.Size(41, 19);
            this.metroLabel4.TabIndex = 51;
            this.metroLabel4.Text = "Porta";
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(53, 3);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(100, 30);
            this.btnCancelar.TabIndex = 3;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseSelectable = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // FrmConfigurarBD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = MetroFramework.Forms.MetroFormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(598, 250);
            this.ControlBox = false;
            this.Controls.Add(this.metroLabel4);
            this.Controls.Add(this.metroLabel3);
            this.Controls.Add(this.metroLabel2);
            this.Controls.Add(this.metroLabel1);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.txbPorta);
            this.Controls.Add(this.txbSenha);
            this.Controls.Add(this.txbUsuario);
            this.Controls.Add(this.btnSelecionarDiretorio);
            this.Controls.Add(this.txbDiretorio);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmConfigurarBD";
            this.Resizable = false;
            this.Style = MetroFramework.MetroColorStyle.Yellow;
            this.Text = "Local de instalação";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmConfigurarBD_FormClosing);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.flpRodapeAcoes.ResumeLayout(false);
            this.flpRodapeCancelar.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private MetroFramework.Controls.MetroButton btnSelecionarDiretorio;
        private MetroFramework.Controls.MetroTextBox txbDiretorio;
        private MetroFramework.Controls.MetroTextBox txbUsuario;
        private MetroFramework.Controls.MetroTextBox txbSenha;
        private MetroFramework.Controls.MetroTextBox txbPorta;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flpRodapeAcoes;
        private MetroFramework.Controls.MetroButton btnConcluir;
        private MetroFramework.Controls.MetroButton btnRestaurar;
        private System.Windows.Forms.FlowLayoutPanel flpRodapeCancelar;
        private MetroFramework.Controls.MetroButton btnValidarConexao;
        private System.Windows.Forms.FolderBrowserDialog fbdDiretorio;
        private MetroFramework.Controls.MetroLabel metroLabel1;
        private MetroFramework.Controls.MetroLabel metroLabel2;
        private MetroFramework.Controls.MetroLabel metroLabel3;
        private MetroFramework.Controls.MetroLabel metroLabel4;
        private MetroFramework.Controls.MetroButton btnCancelar;
    }
}
