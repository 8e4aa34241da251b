// Stand-in for Microsoft.Reporting.WinForms (Microsoft ReportViewer, a report renderer not served by any registry).
// Called members only: the ReportViewer control with LocalReport (data sources, parameters, Render) and ServerReport.
// Render("Pdf") writes the report's parameters and the data sources' rows into a PDF (the IDPdf stand-in's writer,
// linked); the fields are the report's DataField list when the .rdlc is embedded, else the rows' simple properties.
// RefreshReport shows the same lines in the control.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    public class ReportViewer : UserControl
    {
        private readonly TextBox visualizacao;

        public ReportViewer()
        {
            LocalReport = new LocalReport();
            ServerReport = new ServerReport();
            visualizacao = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill };
            Controls.Add(visualizacao);
        }

        public LocalReport LocalReport { get; private set; }

        public ServerReport ServerReport { get; private set; }

        /// <summary>
        /// This stub fills the text box at once with plain lines, unlike Microsoft's control, which
        /// processes the report layout in the background and then draws it.
        /// </summary>
        public void RefreshReport()
        {
            visualizacao.Lines = LocalReport.GerarLinhas().ToArray();
        }
    }

    public class ServerReport
    {
        public Uri ReportServerUrl { get; set; }
    }

    public class ReportDataSource
    {
        public string Name { get; set; }

        public object Value { get; set; }
    }

    public class ReportParameter
    {
        public ReportParameter(string name, string value)
        {
            Name = name;
            Values = new List<string> { value };
        }

        public string Name { get; set; }

        public IList<string> Values { get; private set; }
    }

    /// <summary>Only the type of Render's warnings; this renderer gives none.</summary>
    public class Warning
    {
    }

    public class LocalReport
    {
        private const int TamanhoMaximoCampo = 60;
        private readonly Dictionary<string, ReportParameter> parametros = new Dictionary<string, ReportParameter>();

        public LocalReport()
        {
            DataSources = new Collection<ReportDataSource>();
        }

        public string ReportEmbeddedResource { get; set; }

        public Collection<ReportDataSource> DataSources { get; private set; }

        /// <summary>
        /// This stub stores any name, where Microsoft's LocalReport throws for a parameter the
        /// report does not define.
        /// </summary>
        public void SetParameters(ReportParameter parameter)
        {
            parametros[parameter.Name] = parameter;
        }

        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding, out string fileNameExtension,
            out string[] streams, out Warning[] warnings)
        {
            // This stub accepts only PDF and ignores deviceInfo, unlike Microsoft's LocalReport,
            // which also renders Excel, Word and Image, among other formats.
            if (!"PDF".Equals(format, StringComparison.OrdinalIgnoreCase))
            {
                throw new NotSupportedException(string.Format("Formato de relatório não suportado: {0}", format));
            }
            mimeType = "application/pdf";
            encoding = null;
            fileNameExtension = "pdf";
            streams = new string[0];
            warnings = new Warning[0];
            return IDPdf.EscritorPdf.Gerar(GerarLinhas());
        }

        internal List<string> GerarLinhas()
        {
            XDocument definicao = CarregarDefinicao();
            List<string> linhas = new List<string> { ReportEmbeddedResource ?? string.Empty };
            foreach (ReportParameter parametro in parametros.Values)
            {
                linhas.Add(string.Format("{0}: {1}", parametro.Name, string.Join(", ", parametro.Values)));
            }
            foreach (ReportDataSource fonte in DataSources)
            {
                linhas.Add(string.Empty);
                linhas.Add(fonte.Name);
                List<string> campos = GetCampos(definicao, fonte.Name);
                bool cabecalho = false;
                foreach (object linha in Enumerar(fonte.Value))
                {
                    PropertyDescriptorCollection propriedades = TypeDescriptor.GetProperties(linha);
                    List<PropertyDescriptor> colunas = propriedades.Cast<PropertyDescriptor>()
                        .Where(p => campos != null ? campos.Contains(p.Name) : TipoSimples(p.PropertyType)).ToList();
                    if (!cabecalho)
                    {
                        linhas.Add(string.Join(" | ", colunas.Select(p => p.Name)));
                        cabecalho = true;
                    }
                    linhas.Add(string.Join(" | ", colunas.Select(p => Formatar(p.GetValue(linha)))));
                }
            }
            return linhas;
        }

        private static IEnumerable Enumerar(object valor)
        {
            if (valor is IListSource)
            {
                return ((IListSource)valor).GetList();
            }
            return valor as IEnumerable ?? new object[0];
        }

        private static bool TipoSimples(Type tipo)
        {
            tipo = Nullable.GetUnderlyingType(tipo) ?? tipo;
            return tipo.IsPrimitive || tipo.IsEnum || tipo == typeof(string) || tipo == typeof(decimal) || tipo == typeof(DateTime);
        }

        private static string Formatar(object valor)
        {
            string texto = valor is IFormattable ? ((IFormattable)valor).ToString(null, CultureInfo.CurrentCulture) : Convert.ToString(valor);
            texto = (texto ?? string.Empty).Replace("\r", " ").Replace("\n", " ");
            return texto.Length > TamanhoMaximoCampo ? texto.Substring(0, TamanhoMaximoCampo) : texto;
        }

        /// <summary>O .rdlc embutido em algum assembly carregado, quando existe.</summary>
        private XDocument CarregarDefinicao()
        {
            if (string.IsNullOrWhiteSpace(ReportEmbeddedResource))
            {
                return null;
            }
            foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly.IsDynamic)
                {
                    continue;
                }
                using (Stream recurso = assembly.GetManifestResourceStream(ReportEmbeddedResource))
                {
                    if (recurso != null)
                    {
                        return XDocument.Load(recurso);
                    }
                }
            }
            // Without a definition, this stub lists each row's simple properties, where
            // Microsoft's LocalReport fails to process a report whose definition it cannot find.
            return null;
        }

        /// <summary>Os DataField do DataSet de mesmo nome no .rdlc; null sem definição.</summary>
        private static List<string> GetCampos(XDocument definicao, string nomeDataSet)
        {
            XElement dataSet = definicao?.Descendants().FirstOrDefault(e => e.Name.LocalName == "DataSet" && (string)e.Attribute("Name") == nomeDataSet);
            if (dataSet == null)
            {
                return null;
            }
            return dataSet.Descendants().Where(e => e.Name.LocalName == "DataField").Select(e => e.Value.Trim()).ToList();
        }
    }
}
