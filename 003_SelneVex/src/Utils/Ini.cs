/*
 * Reads, edits and writes an INI file kept in memory as a map from section name to key-value map,
 * with case-insensitive lookups at both levels. The constructor loads the file if it exists.
 * GetValor and WriteString work only on this copy, and Salvar rewrites the whole file from it.
 * Comment and blank lines are stored as pseudo-keys so they are written back in place.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace SelneVex.Utils
{
    public class Ini
    {
        private string arquivo;
        private Dictionary<string, Dictionary<string, string>> ini = new Dictionary<string, Dictionary<string, string>>(StringComparer.InvariantCultureIgnoreCase);

        public Ini(string arquivo)
        {
            this.arquivo = arquivo;
            if (File.Exists(arquivo)) Carregar();
        }

        private void Carregar()
        {
            var linhas = File.ReadAllText(arquivo);

            Dictionary<string, string> secaoAtual = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
            // Lines before the first header go into an empty-named section, which Salvar skips, so
            // they are not written back.
            ini.Add("", secaoAtual);
            foreach (var item in linhas.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries).Select((text, idx) => new { idx, text = text.Trim() }))
            {
                var str = item.text;

                if (str.StartsWith(";") || string.IsNullOrWhiteSpace(str))
                {
                    // ";" plus the line index is unique for each line, so Add cannot collide.
                    // After splitting on "\n", blank lines remain as "\r", and trimming turns them
                    // into empty entries here.
                    secaoAtual.Add(";" + item.idx, str);
                }
                else if (str.StartsWith("[") && str.EndsWith("]"))
                {
                    secaoAtual = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
                    // A repeated header replaces the earlier section instead of merging with it.
                    ini[str.Substring(1, str.Length - 2)] = secaoAtual;
                }
                else
                {
                    // Splits at the first '=' without trimming either side, so "a=b=c" gives key
                    // "a" and value "b=c", and "a = b" gives key "a ". A line with no '=' becomes
                    // a key with an empty value. A repeated key keeps its last value.
                    int index = str.IndexOf("=");
                    if (index == -1)
                        secaoAtual[str] = "";
                    else
                        secaoAtual[str.Substring(0, index)] = str.Substring(index + 1);
                }
            }
        }

        public string GetValor(string chave, string secao = "", string valorDefault = "")
        {
            // chave is looked up as the section and secao as the key inside it; if either is
            // missing, valorDefault is returned.
            if (!ini.ContainsKey(chave)) return valorDefault;
            if (!ini[chave].ContainsKey(secao)) return valorDefault;

            return ini[chave][secao];

        }

        public void Salvar()
        {
            var sb = new StringBuilder();

            foreach (var item in ini)
            {
                if (!string.IsNullOrWhiteSpace(item.Key))
                {
                    sb.Append(string.Format("[{0}]", item.Key));
                    sb.AppendLine();
                    foreach (var item2 in item.Value)
                    {
                        if (item2.Key.StartsWith(";"))
                            sb.Append(item2.Value);
                        else
                            sb.Append(string.Format("{0}={1}", item2.Key, item2.Value));

                        sb.AppendLine();
                    }

                    // Adds a blank line after each section unless the text already ends in two
                    // CRLFs, for example when the section's last entry was a blank line.
                    if (!ValidarFimLinha(sb))
                        sb.AppendLine();
                }
            }

            File.WriteAllText(arquivo, sb.ToString());
        }

        private bool ValidarFimLinha(StringBuilder sb)
        {
            // Buffers shorter than 4 characters are checked only for a single trailing CRLF.
            if(sb.Length < 4)
                return sb[sb.Length - 2] == '\r' && sb[sb.Length - 1] == '\n';

            return sb[sb.Length - 4] == '\r' && sb[sb.Length - 3] == '\n' 
                && sb[sb.Length - 2] == '\r' && sb[sb.Length - 1] == '\n';
        }

        /// <summary>
        /// Argument roles match GetValor: chave names the section, which is created if absent, and
        /// secao the key, which is overwritten if present. Nothing is written to disk until Salvar
        /// runs.
        /// </summary>
        public void WriteString(string chave, string secao, string valor)
        {
            Dictionary<string, string> dict;
            if (!this.ini.TryGetValue(chave, out dict))
            {
                dict = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
                this.ini[chave] = dict;
            }
            dict[secao] = valor;

        }
    }
}
