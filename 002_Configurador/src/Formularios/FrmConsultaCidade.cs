/*
 * Lets a user search cities by name and state and pick one from a grid. ConsultarCidade first
 * tries a direct lookup by IBGE code and opens the dialog only when that fails; searching fills
 * the grid from CidadeService, and a double-click or Enter on a row stores that row's city in the
 * shared cidade field and closes the form, which ends ShowDialog and returns it.
 */
using Configurador.BD.Servicos;
using Configurador.Classes;
using Configurador.Excecoes;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Configurador.Formularios
{
    public partial class FrmConsultaCidade : Form
    {

        private Cidade cidade;

        public FrmConsultaCidade()
        {
            InitializeComponent();
            // Non-null default returned when the dialog closes without a selection.
            cidade = new Cidade();
        }

        public Cidade ConsultarCidade(int codigoIbge)
        {
            if(codigoIbge > 0)
            {
                try
                {
                    // An unknown code falls through to the dialog; other exceptions propagate.
                    return new CidadeService().Obter(codigoIbge);
                }
                catch (InexistenteException) { }
            }

            ShowDialog();
            return cidade;
        }

        private void ConsultarCidades()
        {
            var cidades = new List<Cidade>();
            try
            {
                cidades = new CidadeService().Listar(txbCidadeNome.Text.Trim(), cbxCidadeUf.Text);
            }
            catch (Exception e)
            {
                // On failure the grid is still rebound, to an empty list.
                MessageBox.Show(string.Format("Não foi possível consultar as cidades cadastradas. {0}", e.Message));
            }

            grdCidades.DataSource = cidades;
            grdCidades.Focus();
        }

        private void SelecionarCidade()
        {
            if(grdCidades.CurrentRow != null)
            {
                cidade = grdCidades.CurrentRow.DataBoundItem as Cidade;
                Close();
            }
        }

        #region Controles

        private void grdCidades_DoubleClick(object sender, EventArgs e)
        {
            SelecionarCidade();
        }

        private void grdCidades_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Enter)
            {
                SelecionarCidade();
            }
        }

        private void btnCidadeConsultar_Click(object sender, EventArgs e)
        {
            ConsultarCidades();
        }

        private void txbCidadeNome_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char) Keys.Enter)
            {
                ConsultarCidades();
            }
        }
        #endregion

    }
}
