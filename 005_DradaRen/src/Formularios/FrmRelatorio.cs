/*
 * Builds the sales report for a date range as a PDF file. GerarPDF loads the sales through
 * VendaService and puts them in the binding source that the designer attached to the report as
 * DataSet1. It then sets the company and date parameters, renders the report to bytes, and writes
 * them under a CONTABILISTA folder inside the directory held by parameter 2. It returns the file's
 * path.
 */
using DradaRen.Entidades;
using DradaRen.Objetos;
using DradaRen.Persistencia.Servicos;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace DradaRen.Formularios
{
    public partial class FrmRelatorio : MetroFramework.Forms.MetroForm
    {
        public FrmRelatorio()
        {
            InitializeComponent();
        }

        public string GerarPDF(string razaoSocialEmpresa, DateTime dataInicial, DateTime dataFinal, Pdv pdv)
        {
            Microsoft.Reporting.WinForms.Warning[] warnings;
            string[] streamIds;
            string mimeType;
            string encoding;
            string extension;

            var vendaService = new VendaService();
            // Both dates are cut to their date part, so any time of day on them plays no part in
            // the query.
            List<Venda> listaVendas = vendaService.Listar(dataInicial.Date, dataFinal.Date, pdv, "", false);
            VendaBindingSource.DataSource = listaVendas;

            // This replaces the resource name set in the designer, so rendering uses the DradaRen
            // report.
            rltVendas.LocalReport.ReportEmbeddedResource =
             "DradaRen.Formularios.RelatorioVendas.rdlc";

            rltVendas.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("empresa", razaoSocialEmpresa));
            // Report dates are shown as dd/MM/yyyy, while the file name below uses dots, because
            // slashes are not allowed in file names.
            rltVendas.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("dataInicial", dataInicial.ToString("dd/MM/yyyy")));
            rltVendas.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("dataFinal", dataFinal.ToString("dd/MM/yyyy")));

            // The out values are filled by Render but never read. Only the PDF bytes are used.
            byte[] bytes = rltVendas.LocalReport.Render(
                "Pdf", null, out mimeType, out encoding, out extension,
                  out streamIds, out warnings);

            // FileMode.Create makes the file but not its folder. If the CONTABILISTA folder under
            // this directory is missing, the FileStream call throws.
            string endereco = new ParametroService().Obter(2, true).valor + "\\CONTABILISTA\\";

            // The name holds the two dates and, when one register is chosen, its number, as
            // dd.MM.yyyy-dd.MM.yyyy[-PDVn].pdf. FileMode.Create replaces an earlier file for the same period and register.
            var caminho = string.Format("{0}{1}-{2}{3}.pdf", endereco, dataInicial.ToString("dd.MM.yyyy"), dataFinal.ToString("dd.MM.yyyy"), pdv?.id > 0 ? "-PDV" + pdv.id : "");
            var stream = new FileStream(caminho, FileMode.Create);
            stream.Write(bytes, 0, bytes.Length);
            stream.Close();

            return caminho;
        }

        private void FrmRelatorio_Load(object sender, EventArgs e)
        {
        }
    }
}
