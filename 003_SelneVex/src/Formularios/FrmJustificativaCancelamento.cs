/*
 * Modal dialog that collects the justification text for cancelling an NFCe. ConsultaJustificativa
 * fills the document number and key labels, blocks on ShowDialog, then returns whatever
 * btnConfirmar_Click or btnCancelar_Click stored. Confirming requires non-blank text whose cleaned
 * length is 15 to 255.
 */
using SelneVex.Utils;
using System;
using System.Windows.Forms;

namespace SelneVex.Formularios
{
    public partial class FrmJustificativaCancelamento : MetroFramework.Forms.MetroForm
    {
        private string justificativa { get; set; }

        public FrmJustificativaCancelamento()
        {
            InitializeComponent();
        }

        public string ConsultaJustificativa(string numeroDocumento, string chave)
        {
            lblNumeroDocumento.Text = numeroDocumento;
            lblChave.Text = "Chave: " + chave;
            this.ShowDialog();

            // If the window is closed without either button, justificativa stays null and the
            // caller gets an empty string.
            return justificativa ?? string.Empty;
        }

        private bool ValidarJustificativa(string justificativa)
        {
            try
            {
                // Bounds are inclusive: 14 characters is rejected, while 15 and 255 pass.
                if (justificativa.Length < 15 || justificativa.Length > 255)
                {
                    Funcoes.ExibirMensagem(this, "Justificativa deve conter entre 15 a 255 caracteres!",
                        MessageBoxIcon.Information, 200);
                    return false;
                }

                return true;
            }
            catch (Exception) { return false; }
        }

        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txbJustificativa.Text))
            {
                Funcoes.ExibirMensagem(this, "Justificativa não preenchida!",
                    MessageBoxIcon.Information, 200);
                return;
            }

            // The length is measured on the text cleaned with false, but the stored value is
            // cleaned with true.
            if (!ValidarJustificativa(MineTra.Funcoes.RemoveCaracteresEspeciais(txbJustificativa.Text, false))) { return; }

            justificativa = MineTra.Funcoes.RemoveCaracteresEspeciais(txbJustificativa.Text, true);
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Cancelling always hands the caller an empty string.
            justificativa = string.Empty;
            Close();
        }
    }
}
