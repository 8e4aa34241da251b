/*
 * Modal lookup screen for an authorized NFCe by its 44-digit key. A caller passes a key to
 * RealizarConsultaChave, which fills the key box and blocks until the form closes. Confirming
 * checks the length, then runs ConsultarNotaAutorizada on TipoSolucaoNFCe(0) while a progress
 * screen is shown. A successful result is shown as indented XML in the read-only box. A failure is
 * shown as a message.
 */
using SelneVex.Utils;
using DradaRen.Solucao;
using MineTra.Objetos;
using System;
using System.Windows.Forms;

namespace SelneVex.Formularios
{
    public partial class FrmConsultaChave : MetroFramework.Forms.MetroForm
    {
        private int numeroPdv { get; set; }

        private Retorno retorno { get; set; }
        public FrmConsultaChave()
        {
            InitializeComponent();
        }

        public void RealizarConsultaChave(string chave)
        {
            txbChave.Text = chave;
            // The prefilled key can still be edited before Confirmar is pressed.
            ShowDialog();
        }

        private void KeyPressNumerico(object sender, KeyPressEventArgs e)
        {
            // Only digits and backspace (char 8) are let through; every other typed key is marked
            // handled and dropped.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != (char)8) { e.Handled = true; }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            string chave = Funcoes.GetTexto(txbChave);

            // Only the length is checked here, so a 43-character key shows the error and returns
            // before any query.
            if (!44.Equals(chave.Length))
            {
                Funcoes.ExibirMensagem(this, "Chave inválida. A chave deve possuir 44 caracteres númericos!",
                   MessageBoxIcon.Error, 150);

                return;
            }

            FrmProgresso tela = new FrmProgresso();

            try
            {
                tela.Exibir();

                txbRetorno.Clear();

                retorno = new TipoSolucaoNFCe(0).ConsultarNotaAutorizada(chave);

                if (retorno.ValidarSucessoRetorno())
                {
                    // XDocument.Parse re-indents the returned XML; if it throws, the catch below
                    // disposes the progress screen and returns silently.
                    txbRetorno.Text = System.Xml.Linq.XDocument.Parse(retorno.valor).ToString();
                    tela.Dispose();
                    return;
                }
                else
                {
                    tela.Dispose();

                    Funcoes.ExibirMensagem(this, string.Format("Não foi possível realizar a consulta! {0}", retorno.mensagem),
                      MessageBoxIcon.Error, 200);
                }
            }
            catch { tela.Dispose(); return; }
        }
    }
}
