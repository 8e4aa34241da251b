/*
 * Shows a sales report for a date range and register, and can export it as a PDF file. The
 * constructor loads the sales into the binding source that the designer links to the report's
 * DataSet1. It then sets the header parameters and refreshes the viewer. GerarPDF reuses that
 * loaded data, resets the same parameters from its own arguments and writes the rendered bytes
 * into the configured folder. Calling GerarPDF therefore needs a constructed form, and its data
 * follow the constructor's range, not GerarPDF's arguments.
 */
using DradaRen.Entidades;
using DradaRen.Objetos;
using DradaRen.Persistencia.Servicos;
using System;
using MetroFramework.Forms;
using Microsoft.Reporting.WinForms;
using System.IO;
using System.Drawing.Printing;

namespace SelneVex.Formularios
{
    public partial class FrmRelatorio : MetroForm
    {
        private string razaoSocialEmpresa;
        private DateTime dataInicial;
        private DateTime dataFinal;

        public FrmRelatorio(string razaoSocialEmpresa, DateTime dataInicial, DateTime dataFinal, Pdv pdv)
        {
            InitializeComponent();
            this.razaoSocialEmpresa = razaoSocialEmpresa;
            this.dataInicial = dataInicial;
            this.dataFinal = dataFinal;
            // Only the date parts are passed, so any time of day in either bound is dropped before
            // the query.
            var vendaLista = new VendaService().Listar(dataInicial.Date, dataFinal.Date, pdv, "", false);
            VendaBindingSource.DataSource = vendaLista;
            rltVendas.LocalReport.ReportEmbeddedResource = "SelneVex.Formularios.RelatorioVendas.rdlc";
            rltVendas.LocalReport.SetParameters(new ReportParameter("empresa", razaoSocialEmpresa));
            rltVendas.LocalReport.SetParameters(new ReportParameter("dataInicial", dataInicial.ToString("dd/MM/yyyy")));
            rltVendas.LocalReport.SetParameters(new ReportParameter("dataFinal", dataFinal.ToString("dd/MM/yyyy")));
            rltVendas.RefreshReport();
        }

        public string GerarPDF(string razaoSocialEmpresa, DateTime dataInicial, DateTime dataFinal, Pdv pdv)
        {
            rltVendas.LocalReport.ReportEmbeddedResource = "SelneVex.Formularios.RelatorioVendas.rdlc";
            rltVendas.LocalReport.SetParameters(new ReportParameter("empresa", razaoSocialEmpresa));
            rltVendas.LocalReport.SetParameters(new ReportParameter("dataInicial", dataInicial.ToString("dd/MM/yyyy")));
            rltVendas.LocalReport.SetParameters(new ReportParameter("dataFinal", dataFinal.ToString("dd/MM/yyyy")));
            Warning[] warnings;
            string[] streamids;
            string mimeType;
            string encoding;
            string filenameExtension;

            // Null device info renders with the default PDF settings, and only the returned bytes
            // are used afterwards.
            byte[] bytes = rltVendas.LocalReport.Render(
                "Pdf", null, out mimeType, out encoding, out filenameExtension,
                out streamids, out warnings);
            // Parameter 2 holds the output folder.
            var caminhoRelatorio = new ParametroService().Obter(2, true).valor;
            // The folder may be stored without its closing separator; the file goes inside it.
            MineTra.Funcoes.ValidarContraBarraDiretorio(ref caminhoRelatorio);
            // A slash would be read as a folder separator, so the dates use dots here. A register
            // with id 5 adds "-PDV5", while a null register or id 0 adds nothing.
            string nomeArquivo = caminhoRelatorio + dataInicial.ToString("dd.MM.yyyy") + "-" + dataFinal.ToString("dd.MM.yyyy") + (pdv?.id > 0 ? "-PDV" + pdv.id : "") + ".pdf";
            // Overwrites an earlier export for the same date range and register.
            FileStream fs = new FileStream(nomeArquivo, FileMode.Create);
            fs.Write(bytes, 0, bytes.Length);
            fs.Close();
            return nomeArquivo;
        }

        private void FrmRelatorio_Load(object sender, EventArgs e)
        {

        }
    }
}
