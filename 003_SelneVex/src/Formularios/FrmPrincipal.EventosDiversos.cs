/*
 * Handles assorted events of the main form: switching the emission mode when manual contingency is
 * toggled, sorting the sales grid when a column header is clicked, filling the last-number boxes
 * when a document series is picked, and disposing the form's components. Grid sorting keeps state
 * across clicks in _previousIndex and _sortDirection. Each header click rebuilds
 * vendaBindingSource from a newly sorted list and binds it back to the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using SelneVex.Properties;
using DradaRen.Entidades;
using MetroFramework.Controls;
using MetroFramework.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

// ReSharper disable LocalizableElement

namespace SelneVex.Formularios
{
    public partial class FrmPrincipal : MetroForm
    {
        private void chkContigenciaManual_CheckStateChanged(object sender, EventArgs e)
        {
            // Checking the box forces index 1 and locks the combo, so the mode can't be changed
            // while contingency is on; unchecking unlocks it and resets it to index 0.
            if (chkContigenciaManual.Checked)
            {
                cbxFormaEmissao.SelectedIndex = 1; //OffLine
                cbxFormaEmissao.Enabled = false;
                Utils.Funcoes.ExibirMensagem(this, "ATENÇÃO: Contingência Manual da NFC-e ativada! O sistema entrará em modo de contingência por 4 horas, se o parâmetro não for desabilitado, após esse período ele tentará obter conexão com a SEFAZ e em caso de sucesso retornará ao modo Normal de emissão automaticamente.", MessageBoxIcon.Information , 200);
            }
            else
            {
                cbxFormaEmissao.Enabled = true;
                cbxFormaEmissao.SelectedIndex = 0;
            }
                
        }

        private void grdVendas_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only a repeat click on the same column flips the direction; a click on a different
            // column keeps the current direction. For example, clicking column 3 twice sorts it
            // one way and then the other.
            if (e.ColumnIndex == _previousIndex)
            {
                _sortDirection = !_sortDirection;
            }

            var binding = (BindingSource)grdVendas.DataSource;
            // The grid is re-bound to a freshly sorted copy of whatever list it shows (empty while
            // still bound to the type); the column's Name must match a Venda property, since
            // SortData looks it up by that name.
            vendaBindingSource.DataSource = SortData(binding.List.Cast<Venda>().ToList(), grdVendas.Columns[e.ColumnIndex].Name, _sortDirection);

            // Stored after sorting, so the next click is compared against this column.
            _previousIndex = e.ColumnIndex;

            grdVendas.DataSource = vendaBindingSource;
        }

        public List<Venda> SortData(List<Venda> list, string column, bool ascending)
        {
            // The property is looked up by name on each element's runtime type, so it must be
            // public. Its values go through the default comparer, so they must be mutually
            // comparable.
            return ascending
                ? list.OrderBy(e => e.GetType().GetProperty(column).GetValue(e, null)).ToList()
                : list.OrderByDescending(e => e.GetType().GetProperty(column).GetValue(e, null)).ToList();
        }

        private void chkEnviarResponsavelTecnico_CheckedChanged(object sender, EventArgs e)
        {
            ValidarEnvioDadosResponsavelTecnico();
        }

        private void metroLabel54_Click(object sender, EventArgs e)
        {

        }

        private void cbxPdvSerieSat_SelectedIndexChanged(object sender, EventArgs e)
        {
            var serieDocumento = cbxPdvSerieSat.SelectedItem as SerieDocumento;

            // An empty selection or a non-SerieDocumento item leaves the text box as it was.
            if (serieDocumento != null) txbPdvUltimoSat.Text = serieDocumento.numero.ToString();
        }

        private void cbxPdvSerieNfe_SelectedIndexChanged(object sender, EventArgs e)
        {
            var serieDocumento = cbxPdvSerieNfe.SelectedItem as SerieDocumento;

            if (serieDocumento != null) txbPdvUltimaNfe.Text = serieDocumento.numero.ToString();
        }

        private void txbAdquirenteNome_Click(object sender, EventArgs e)
        {

        }

        private void txbAdquirenteId_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on explicit disposal; the base class is
            // disposed in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
