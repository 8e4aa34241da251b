namespace SelneVex.Formularios
{
    partial class FrmJustificativaCancelamento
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
            this.flpConsultaVenda = new System.Windows.Forms.FlowLayoutPanel();
            this.btnConfirmar = new MetroFramework.Controls.MetroButton();
            this.btnCancelar = new MetroFramework.Controls.MetroButton();
            this.txbJustificativa = new MetroFramework.Controls.MetroTextBox();
            this.lblJustificativa = new MetroFramework.Controls.MetroLabel();
            this.metroLabel1 = new MetroFramework.Controls.MetroLabel();
            this.lblNumeroDocumento = new MetroFramework.Controls.MetroLabel();
            this.lblChave = new MetroFramework.Controls.MetroLabel();
            this.flpConsultaVenda.SuspendLayout();
            this.SuspendLayout();
            // 
            // flpConsultaVenda
            // 
            this.flpConsultaVenda.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.flpConsultaVenda.BackColor = System.Drawing.Color.Transparent;
            this.flpConsultaVenda.Controls.Add(this.btnConfirmar);
            this.flpConsultaVenda.Controls.Add(this.btnCancelar);
            this.flpConsultaVenda.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpConsultaVenda.Location = new System.Drawing.Point(26, 200);
            this.flpConsultaVenda.Name = "flpConsultaVenda";
            this.flpConsultaVenda.Size = new System.Drawing.Size(610, 47);
            this.flpConsultaVenda.TabIndex = 46;
            // 
            // btnConfirmar
            // 
            this.btnConfirmar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfirmar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnConfirmar.Location = new System.Drawing.Point(480, 3);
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
            this.btnCancelar.Location = new System.Drawing.Point(347, 3);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(127, 37);
            this.btnCancelar.TabIndex = 11;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseSelectable = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // txbJustificativa
            // 
            this.txbJustificativa.CustomButton.Image = null;
            this.txbJustificativa.CustomButton.Location = new System.Drawing.Point(526, 2);
            this.txbJustificativa.CustomButton.Name = "";
            this.txbJustificativa.CustomButton.Size = new System.Drawing.Size(81, 81);
            this.txbJustificativa.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbJustificativa.CustomButton.TabIndex = 1;
            this.txbJustificativa.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbJustificativa.CustomButton.UseSelectable = true;
            this.txbJustificativa.CustomButton.Visible = false;
            this.txbJustificativa.Lines = new string[0];
            this.txbJustificativa.Location = new System.Drawing.Point(27, 108);
            this.txbJustificativa.MaxLength = 255;
            this.txbJustificativa.Multiline = true;
            this.txbJustificativa.Name = "txbJustificativa";
            this.txbJustificativa.PasswordChar = '\0';
            this.txbJustificativa.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbJustificativa.SelectedText = "";
            this.txbJustificativa.SelectionLength = 0;
            this.txbJustificativa.SelectionStart = 0;
            this.txbJustificativa.Size = new System.Drawing.Size(610, 86);
            this.txbJustificativa.Style = MetroFramework.MetroColorStyle.Green;
            this.txbJustificativa.TabIndex = 4;
            this.txbJustificativa.UseSelectable = true;
            this.txbJustificativa.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.txbJustificativa.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // lblJustificativa
            // 
            this.lblJustificativa.AutoSize = true;
            this.lblJustificativa.Location = new System.Drawing.Point(27, 86);
            this.lblJustificativa.Name = "lblJustificativa";
            this.lblJustificativa.Size = new System.Drawing.Size(76, 19);
            this.lblJustificativa.TabIndex = 52;
            this.lblJustificativa.Text = "Justificativa:";
            // 
            // metroLabel1
            // 
            this.metroLabel1.AutoSize = true;
            this.metroLabel1.FontSize = MetroFramework.MetroLabelSize.Tall;
            this.metroLabel1.Location = new System.Drawing.Point(27, 22);
            this.metroLabel1.Name = "metroLabel1";
            this.metroLabel1.Size = new System.Drawing.Size(208, 25);
            this.metroLabel1.TabIndex = 53;
            this.metroLabel1.Text = "Cancelamento de NFCe - ";
            // 
            // lblNumeroDocumento
            // 
            this.lblNumeroDocumento.AutoSize = true;
            this.lblNumeroDocumento.FontSize = MetroFramework.MetroLabelSize.Tall;
            this.lblNumeroDocumento.Location = new System.Drawing.Point(231, 22);
            this.lblNumeroDocumento.Name = "lblNumeroDocumento";
            this.lblNumeroDocumento.Size = new System.Drawing.Size(48, 25);
            this.lblNumeroDocumento.TabIndex = 54;
            this.lblNumeroDocumento.Text = "9999";
            // 
            // lblChave
            // 
            this.lblChave.AutoSize = true;
            this.lblChave.Location = new System.Drawing.Point(27, 60);
            this.lblChave.Name = "lblChave";
            this.lblChave.Size = new System.Drawing.Size(45, 19);
            this.lblChave.TabIndex = 55;
            this.lblChave.Text = "Chave";
            // 
            // FrmJustificativaCancelamento
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(659, 290);
            this.Controls.Add(this.lblChave);
            this.Controls.Add(this.lblNumeroDocumento);
            this.Controls.Add(this.metroLabel1);
            this.Controls.Add(this.lblJustificativa);
            this.Controls.Add(this.txbJustificativa);
            this.Controls.Add(this.flpConsultaVenda);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmJustificativaCancelamento";
            this.Resizable = false;
            this.Style = MetroFramework.MetroColorStyle.Green;
            this.flpConsultaVenda.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.FlowLayoutPanel flpConsultaVenda;
        private MetroFramework.Controls.MetroButton btnConfirmar;
        private MetroFramework.Controls.MetroButton btnCancelar;
        private MetroFramework.Controls.MetroTextBox txbJustificativa;
        private MetroFramework.Controls.MetroLabel lblJustificativa;
        private MetroFramework.Controls.MetroLabel metroLabel1;
        private MetroFramework.Controls.MetroLabel lblNumeroDocumento;
        private MetroFramework.Controls.MetroLabel lblChave;
    }
}
