// Stand-in: part of the IDPdf stand-in for the maker's PDF renderer (IDPdf, also named QuadeNo), not served by any
// registry. A minimal PDF 1.4 writer: text lines in Helvetica 9 pt on A4 pages. Also compiled (linked, internal)
// into the ReportViewer stand-in.
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace IDPdf
{
    internal static class EscritorPdf
    {
        private const int LinhasPorPagina = 68;
        private const int ColunasPorLinha = 100;

        /// <summary>Gera o PDF com as linhas informadas; linhas longas são quebradas em 100 colunas.</summary>
        public static byte[] Gerar(IEnumerable<string> linhas)
        {
            List<string> quebradas = new List<string>();
            foreach (string linha in linhas)
            {
                string resto = (linha ?? string.Empty).Replace("\t", "    ");
                do
                {
                    int tamanho = resto.Length > ColunasPorLinha ? ColunasPorLinha : resto.Length;
                    quebradas.Add(resto.Substring(0, tamanho));
                    resto = resto.Substring(tamanho);
                } while (resto.Length > 0);
            }

            List<string> objetos = new List<string>();
            objetos.Add("<< /Type /Catalog /Pages 2 0 R >>");
            objetos.Add(null); // Pages, preenchido ao final
            objetos.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
            List<string> paginas = new List<string>();
            for (int inicio = 0; inicio == 0 || inicio < quebradas.Count; inicio += LinhasPorPagina)
            {
                StringBuilder conteudo = new StringBuilder("BT /F1 9 Tf 11 TL 40 802 Td\n");
                for (int i = inicio; i < quebradas.Count && i < inicio + LinhasPorPagina; i++)
                {
                    conteudo.Append('(').Append(Escapar(quebradas[i])).Append(") Tj T*\n");
                }
                conteudo.Append("ET");
                objetos.Add(string.Format(CultureInfo.InvariantCulture, "<< /Length {0} >>\nstream\n{1}\nendstream", conteudo.Length, conteudo));
                objetos.Add(string.Format("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents {0} 0 R >>", objetos.Count));
                paginas.Add(objetos.Count + " 0 R");
            }
            objetos[1] = string.Format("<< /Type /Pages /Kids [{0}] /Count {1} >>", string.Join(" ", paginas), paginas.Count);

            StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
            List<int> posicoes = new List<int>();
            for (int i = 0; i < objetos.Count; i++)
            {
                posicoes.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objetos[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objetos.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (int posicao in posicoes)
            {
                pdf.Append(posicao.ToString("D10")).Append(" 00000 n \n");
            }
            pdf.Append("trailer\n<< /Size ").Append(objetos.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }

        /// <summary>Texto em WinAnsi (Latin-1) com escapes octais, para o arquivo ficar só em ASCII.</summary>
        private static string Escapar(string texto)
        {
            StringBuilder saida = new StringBuilder();
            foreach (char c in texto)
            {
                if (c == '\\' || c == '(' || c == ')')
                    saida.Append('\\').Append(c);
                else if (c >= 32 && c < 127)
                    saida.Append(c);
                else if (c >= 160 && c <= 255)
                    saida.Append('\\').Append(System.Convert.ToString(c, 8));
                else
                    saida.Append('?');
            }
            return saida.ToString();
        }
    }
}
