/*
 * Asks the user for a sale e-mail in a modal dialog. ConsultaEmail opens the form with ShowDialog
 * and, once it closes, returns whatever the button handlers stored. That is the typed address
 * after Confirmar passes validation, or an empty string after Cancelar. It is null if the window
 * is closed without either button, since the property is never initialized.
 */
namespace SelneVex.Formularios
{
    using SelneVex.Utils;
    using MetroFramework;
    using MetroFramework.Controls;
    using MetroFramework.Forms;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class FrmEmailVenda : MetroForm
    {
        private IContainer components;
        private FlowLayoutPanel flpConsultaVenda;
        private MetroButton btnConfirmar;
        private MetroButton btnCancelar;
        private MetroLabel lblEmail;
        private MetroTextBox txbEmail;
        private MetroLabel lblTitulo;

        private string email { get; set; }

        public FrmEmailVenda()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Método que retorna consulta de email para venda
        /// </summary>
        public string ConsultaEmail()
        {
            // Blocks until Close is called from a handler or the user closes the window.
            ShowDialog();

            return email;
        }

        #region Actions

        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            if (!MineTra.Funcoes.ValidarEmail(txbEmail.Text))
            {
                Funcoes.ExibirMensagemComFoco(
                    this,
                    "E-mail inválido",
                    this.txbEmail,
                    MessageBoxIcon.Information,
                    200);

                // Returning without Close keeps the dialog open so the address can be corrected
                // and confirmed again.
                return;
            }

            // Stored before Close so that ConsultaEmail, resuming after ShowDialog, returns this
            // value.
            email = txbEmail.Text;
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            email = string.Empty;

            Close();
        }
        #endregion Actions

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.flpConsultaVenda = new FlowLayoutPanel();
            this.btnConfirmar = new MetroButton();
            this.btnCancelar = new MetroButton();
            this.lblEmail = new MetroLabel();
            this.txbEmail = new MetroTextBox();
            this.lblTitulo = new MetroLabel();
            this.flpConsultaVenda.SuspendLayout();
            this.SuspendLayout();
            // 
            // flpConsultaVenda
            // 
            this.flpConsultaVenda.Anchor = AnchorStyles.Top;
            this.flpConsultaVenda.BackColor = Color.Transparent;
            this.flpConsultaVenda.Controls.Add(this.btnConfirmar);
            this.flpConsultaVenda.Controls.Add(this.btnCancelar);
            this.flpConsultaVenda.FlowDirection = FlowDirection.RightToLeft;
            this.flpConsultaVenda.Location = new Point(218, 92);
            this.flpConsultaVenda.Name = "flpConsultaVenda";
            this.flpConsultaVenda.Size = new Size(292, 46);
            this.flpConsultaVenda.TabIndex = 46;
            // 
            // btnConfirmar
            // 
            this.btnConfirmar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnConfirmar.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnConfirmar.Location = new Point(162, 3);
            this.btnConfirmar.Name = "btnConfirmar";
            this.btnConfirmar.Size = new Size(127, 37);
            this.btnConfirmar.TabIndex = 10;
            this.btnConfirmar.Text = "Confirmar";
            this.btnConfirmar.UseSelectable = true;
            this.btnConfirmar.Click += new EventHandler(this.btnConfirmar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancelar.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnCancelar.Location = new Point(29, 3);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(127, 37);
            this.btnCancelar.TabIndex = 11;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseSelectable = true;
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new Point(23, 67);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new Size(41, 19);
            this.lblEmail.TabIndex = 50;
            this.lblEmail.Text = "Email";
            // 
            // txbEmail
            // 
            this.txbEmail.CustomButton.Image = null;
            this.txbEmail.CustomButton.Location = new Point(418, 1);
            this.txbEmail.CustomButton.Name = "";
            this.txbEmail.CustomButton.Size = new Size(21, 21);
            this.txbEmail.CustomButton.Style = MetroColorStyle.Blue;
            this.txbEmail.CustomButton.TabIndex = 1;
            this.txbEmail.CustomButton.Theme = MetroThemeStyle.Light;
            this.txbEmail.CustomButton.UseSelectable = true;
            this.txbEmail.CustomButton.Visible = false;
            this.txbEmail.Lines = new string[0];
            this.txbEmail.Location = new Point(70, 63);
            this.txbEmail.MaxLength = 0;
            this.txbEmail.Name = "txbEmail";
            this.txbEmail.PasswordChar = '\0';
            this.txbEmail.ScrollBars = ScrollBars.None;
            this.txbEmail.SelectedText = "";
            this.txbEmail.SelectionLength = 0;
            this.txbEmail.SelectionStart = 0;
            this.txbEmail.Size = new Size(440, 23);
            this.txbEmail.Style = MetroColorStyle.Green;
            this.txbEmail.TabIndex = 51;
            this.txbEmail.UseSelectable = true;
            this.txbEmail.WaterMarkColor = Color.FromArgb(109, 109, 109);
            this.txbEmail.WaterMarkFont = new Font("Segoe UI", 12F, FontStyle.Italic, GraphicsUnit.Pixel);
            // 
            // lblTitulo
            // 
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Location = new Point(23, 36);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new Size(141, 19);
            this.lblTitulo.TabIndex = 52;
            this.lblTitulo.Text = "Digite um email válido";
            // 
            // FrmEmailVenda
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(529, 155);
            this.Controls.Add(this.lblTitulo);
            this.Controls.Add(this.txbEmail);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.flpConsultaVenda);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmEmailVenda";
            this.Resizable = false;
            this.Style = MetroColorStyle.Green;
            this.flpConsultaVenda.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
