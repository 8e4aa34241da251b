namespace SelneVex.Formularios
{
    partial class FrmConsultaChave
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmConsultaChave));
            this.flpConsultaVenda = new System.Windows.Forms.FlowLayoutPanel();
            this.btnConfirmar = new MetroFramework.Controls.MetroButton();
            this.btnCancelar = new MetroFramework.Controls.MetroButton();
            this.txbRetorno = new MetroFramework.Controls.MetroTextBox();
            this.lblNumeroInicial = new MetroFramework.Controls.MetroLabel();
            this.txbChave = new MetroFramework.Controls.MetroTextBox();
            this.flpConsultaVenda.SuspendLayout();
            this.SuspendLayout();
            // 
            // flpConsultaVenda
            // 
            this.flpConsultaVenda.BackColor = System.Drawing.Color.Transparent;
            this.flpConsultaVenda.Controls.Add(this.btnConfirmar);
            this.flpConsultaVenda.Controls.Add(this.btnCancelar);
            this.flpConsultaVenda.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flpConsultaVenda.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpConsultaVenda.Location = new System.Drawing.Point(20, 468);
            this.flpConsultaVenda.Name = "flpConsultaVenda";
            this.flpConsultaVenda.Size = new System.Drawing.Size(616, 47);
            this.flpConsultaVenda.TabIndex = 46;
            // 
            // btnConfirmar
            // 
            this.btnConfirmar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfirmar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnConfirmar.Location = new System.Drawing.Point(486, 3);
            this.btnConfirmar.Name = "btnConfirmar";
            this.btnConfirmar.Size = new System.Drawing.Size(127, 37);
            this.btnConfirmar.TabIndex = 10;
            this.btnConfirmar.Text = "Confirmar";
            this.btnConfirmar.UseSelectable = true;
            this.btnConfirmar.Click += new System.EventHandler(this.btnConfirmar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCancelar.Location = new System.Drawing.Point(353, 3);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(127, 37);
            this.btnCancelar.TabIndex = 11;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseSelectable = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // txbRetorno
            // 
            this.txbRetorno.CustomButton.Image = null;
            this.txbRetorno.CustomButton.Location = new System.Drawing.Point(280, 2);
            this.txbRetorno.CustomButton.Name = "";
            this.txbRetorno.CustomButton.Size = new System.Drawing.Size(331, 331);
            this.txbRetorno.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbRetorno.CustomButton.TabIndex = 1;
            this.txbRetorno.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbRetorno.CustomButton.UseSelectable = true;
            this.txbRetorno.CustomButton.Visible = false;
            this.txbRetorno.Lines = new string[0];
            this.txbRetorno.Location = new System.Drawing.Point(19, 120);
            this.txbRetorno.MaxLength = 255;
            this.txbRetorno.Multiline = true;
            this.txbRetorno.Name = "txbRetorno";
            this.txbRetorno.PasswordChar = '\0';
            this.txbRetorno.ReadOnly = true;
            this.txbRetorno.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbRetorno.SelectedText = "";
            this.txbRetorno.SelectionLength = 0;
            this.txbRetorno.SelectionStart = 0;
            this.txbRetorno.Size = new System.Drawing.Size(614, 336);
            this.txbRetorno.Style = MetroFramework.MetroColorStyle.Green;
            this.txbRetorno.TabIndex = 4;
            this.txbRetorno.UseSelectable = true;
            this.txbRetorno.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.txbRetorno.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // lblNumeroInicial
            // 
            this.lblNumeroInicial.AutoSize = true;
            this.lblNumeroInicial.Location = new System.Drawing.Point(19, 87);
            this.lblNumeroInicial.Name = "lblNumeroInicial";
            this.lblNumeroInicial.Size = new System.Drawing.Size(48, 19);
            this.lblNumeroInicial.TabIndex = 48;
            this.lblNumeroInicial.Text = "Chave:";
            // 
            // txbChave
            // 
            this.txbChave.CustomButton.Image = null;
            this.txbChave.CustomButton.Location = new System.Drawing.Point(538, 1);
            this.txbChave.CustomButton.Name = "";
            this.txbChave.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbChave.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbChave.CustomButton.TabIndex = 1;
            this.txbChave.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbChave.CustomButton.UseSelectable = true;
            this.txbChave.CustomButton.Visible = false;
            this.txbChave.Lines = new string[0];
            this.txbChave.Location = new System.Drawing.Point(73, 85);
            this.txbChave.MaxLength = 44;
            this.txbChave.Name = "txbChave";
            this.txbChave.PasswordChar = '\0';
            this.txbChave.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbChave.SelectedText = "";
            this.txbChave.SelectionLength = 0;
            this.txbChave.SelectionStart = 0;
            this.txbChave.Size = new System.Drawing.Size(560, 23);
            this.txbChave.Style = MetroFramework.MetroColorStyle.Green;
            this.txbChave.TabIndex = 2;
            this.txbChave.UseSelectable = true;
            this.txbChave.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.txbChave.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.txbChave.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressNumerico);
            // 
            // FrmConsultaChave
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(656, 535);
            this.Controls.Add(this.txbRetorno);
            this.Controls.Add(this.txbChave);
            this.Controls.Add(this.lblNumeroInicial);
            this.Controls.Add(this.flpConsultaVenda);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmConsultaChave";
            this.Resizable = false;
            this.Style = MetroFramework.MetroColorStyle.Green;
            this.Text = "Consulta chave de autorização";
            this.flpConsultaVenda.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.FlowLayoutPanel flpConsultaVenda;
        private MetroFramework.Controls.MetroButton btnConfirmar;
        private MetroFramework.Controls.MetroButton btnCancelar;
        private MetroFramework.Controls.MetroTextBox txbRetorno;
        private MetroFramework.Controls.MetroLabel lblNumeroInicial;
        private MetroFramework.Controls.MetroTextBox txbChave;
    }
}
