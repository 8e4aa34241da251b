namespace SelneVex.Formularios
{
    partial class FrmAutenticacao
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblUsuario = new MetroFramework.Controls.MetroLabel();
            this.txbUsuario = new MetroFramework.Controls.MetroTextBox();
            this.txbSenha = new MetroFramework.Controls.MetroTextBox();
            this.lblSenha = new MetroFramework.Controls.MetroLabel();
            this.txbAutenticar = new MetroFramework.Controls.MetroButton();
            this.btnCancelar = new MetroFramework.Controls.MetroButton();
            this.SuspendLayout();
            // 
            // lblUsuario
            // 
            this.lblUsuario.AutoSize = true;
            this.lblUsuario.Location = new System.Drawing.Point(33, 83);
            this.lblUsuario.Name = "lblUsuario";
            this.lblUsuario.Size = new System.Drawing.Size(53, 19);
            this.lblUsuario.TabIndex = 0;
            this.lblUsuario.Text = "Usuário";
            // 
            // txbUsuario
            // 
            this.txbUsuario.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbUsuario.CustomButton.Image = null;
            this.txbUsuario.CustomButton.Location = new System.Drawing.Point(210, 1);
            this.txbUsuario.CustomButton.Name = "";
            this.txbUsuario.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbUsuario.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbUsuario.CustomButton.TabIndex = 1;
            this.txbUsuario.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbUsuario.CustomButton.UseSelectable = true;
            this.txbUsuario.CustomButton.Visible = false;
            this.txbUsuario.Lines = new string[0];
            this.txbUsuario.Location = new System.Drawing.Point(92, 79);
            this.txbUsuario.MaxLength = 15;
            this.txbUsuario.Name = "txbUsuario";
            this.txbUsuario.PasswordChar = '\0';
            this.txbUsuario.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbUsuario.SelectedText = "";
            this.txbUsuario.SelectionLength = 0;
            this.txbUsuario.SelectionStart = 0;
            this.txbUsuario.Size = new System.Drawing.Size(232, 23);
            this.txbUsuario.TabIndex = 1;
            this.txbUsuario.UseSelectable = true;
            this.txbUsuario.WaterMarkColor = System.Drawing.Color.FromArgb(109, 109, 109);
            this.txbUsuario.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.txbUsuario.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txbUsuario_KeyUp);
            // 
            // txbSenha
            // 
            this.txbSenha.CustomButton.Image = null;
            this.txbSenha.CustomButton.Location = new System.Drawing.Point(210, 1);
            this.txbSenha.CustomButton.Name = "";
            this.txbSenha.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbSenha.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbSenha.CustomButton.TabIndex = 1;
            this.txbSenha.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbSenha.CustomButton.UseSelectable = true;
            this.txbSenha.CustomButton.Visible = false;
            this.txbSenha.Lines = new string[0];
            this.txbSenha.Location = new System.Drawing.Point(92, 118);
            this.txbSenha.MaxLength = 15;
            this.txbSenha.Name = "txbSenha";
            this.txbSenha.PasswordChar = '●';
            this.txbSenha.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbSenha.SelectedText = "";
            this.txbSenha.SelectionLength = 0;
            this.txbSenha.SelectionStart = 0;
            this.txbSenha.Size = new System.Drawing.Size(232, 23);
            this.txbSenha.TabIndex = 3;
            this.txbSenha.UseSelectable = true;
            this.txbSenha.UseSystemPasswordChar = true;
            this.txbSenha.WaterMarkColor = System.Drawing.Color.FromArgb(109, 109, 109);
            this.txbSenha.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.txbSenha.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txbSenha_KeyUp);
            // 
            // lblSenha
            // 
            this.lblSenha.AutoSize = true;
            this.lblSenha.Location = new System.Drawing.Point(33, 122);
            this.lblSenha.Name = "lblSenha";
            this.lblSenha.Size = new System.Drawing.Size(44, 19);
            this.lblSenha.TabIndex = 2;
            this.lblSenha.Text = "Senha";
            // 
            // txbAutenticar
            // 
            this.txbAutenticar.Location = new System.Drawing.Point(249, 156);
            this.txbAutenticar.Name = "txbAutenticar";
            this.txbAutenticar.Size = new System.Drawing.Size(75, 23);
            this.txbAutenticar.TabIndex = 4;
            this.txbAutenticar.Text = "Ok";
            this.txbAutenticar.UseSelectable = true;
            this.txbAutenticar.Click += new System.EventHandler(this.txbAutenticar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(168, 156);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(75, 23);
            this.btnCancelar.TabIndex = 7;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseSelectable = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // FrmAutenticacao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(353, 197);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.txbAutenticar);
            this.Controls.Add(this.txbSenha);
            this.Controls.Add(this.lblSenha);
            this.Controls.Add(this.txbUsuario);
            this.Controls.Add(this.lblUsuario);
            this.Name = "FrmAutenticacao";
            this.Resizable = false;
            this.Text = "SelneVex";
            this.Shown += new System.EventHandler(this.FrmAutenticacao_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private MetroFramework.Controls.MetroLabel lblUsuario;
        private MetroFramework.Controls.MetroTextBox txbUsuario;
        private MetroFramework.Controls.MetroTextBox txbSenha;
        private MetroFramework.Controls.MetroLabel lblSenha;
        private MetroFramework.Controls.MetroButton txbAutenticar;
        private MetroFramework.Controls.MetroButton btnCancelar;
    }
}
