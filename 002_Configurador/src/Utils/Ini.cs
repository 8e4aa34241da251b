/*
 * Keeps an INI file in memory as a case-insensitive map from section name to a map of entries;
 * Carregar runs only when the file exists, the getters read, WriteString edits and Salvar rewrites
 * the whole file. Lines before the first header go into the unnamed section "", and comment or
 * blank lines are kept as entries so they are written back in place.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Configurador.Utils
{
    public class Ini
    {

        private string arquivo;
        private Dictionary<string, Dictionary<string, string>> ini = 
            new Dictionary<string, Dictionary<string, string>>(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// Section last used by WriteString, reused when criarChave is false.
        /// </summary>
        private Dictionary<string, string> currentSection;

        public Ini(string arquivo)
        {
            this.arquivo = arquivo;
            if (File.Exists(arquivo))
                Carregar();
        }

        private void Carregar()
        {
            string conteudo = File.ReadAllText(this.arquivo);
            var sec = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
            this.ini[""] = sec;

            //Linhas
            var linhas = conteudo.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries).Select((t, i) => new { text = t.Trim(), idx = i });
            foreach (var linha in linhas)
            {
                string _texto = linha.text;
                if (_texto.StartsWith(";") || string.IsNullOrWhiteSpace(_texto))
                {                    
                    // Stored under ";" plus the line's position, which is unique per load so Add
                    // never meets a duplicate, and Salvar writes the raw text back.
                    sec.Add(";" + linha.idx.ToString(), _texto);
                    continue;
                }

                if (_texto.StartsWith("[") && _texto.EndsWith("]"))
                {
                    sec = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
                    this.ini[_texto.Substring(1, _texto.Length - 2)] = sec;
                    continue;
                }

                // The first = splits key from value with no trimming around it, so "a = b" stores
                // key "a " and value " b"; a line with no = becomes a key with an empty value.
                int index = _texto.IndexOf("=");
                if (index == -1)
                {
                    sec[_texto] = "";
                    continue;
                }

                sec[_texto.Substring(0, index)] = _texto.Substring(index + 1);
            }
        }

        /// <summary>
        /// The first argument names the section and the second the entry; either missing gives
        /// valorDefault.
        /// </summary>
        public string GetValor(string chave, string secao = "", string valorDefault = "")
        {
            if (!this.ini.ContainsKey(chave))
                return valorDefault;

            if (!this.ini[chave].ContainsKey(secao))
                return valorDefault;

            return this.ini[chave][secao];
        }

        public int GetValorInteiro(string chave, string secao = "", int valorDefault = 0)
        {
            string valor = GetValor(chave, secao);
            int resultado = 0;
            if (!int.TryParse(valor, out resultado))
                return valorDefault;
            return resultado;
        }

        public void Salvar()
        {
            var sb = new StringBuilder();
            foreach (var item in this.ini)
            {
                // The unnamed section is skipped, so entries read before the first header are not
                // written back.
                if (string.IsNullOrWhiteSpace(item.Key))
                {
                    continue;
                }

                sb.Append(string.Format("[{0}]", item.Key));
                sb.AppendLine();

                foreach (var item2 in item.Value)
                {
                    if (item2.Key.StartsWith(";"))
                    {
                        sb.Append(item2.Value);
                    }
                    else
                    {
                        sb.Append(string.Format("{0}={1}", item2.Key, item2.Value));
                    }

                    sb.AppendLine();
                }

                // Adds a blank line after each section unless the text already ends with two line
                // breaks.
                if(!ValidarFimLinha(sb))
                {
                    sb.AppendLine();
                }
            }

            File.WriteAllText(arquivo, sb.ToString());
        }

        private bool ValidarFimLinha(StringBuilder sb)
        {
            if(sb.Length < 4)
            {
                return sb[sb.Length - 2] == '\r' && sb[sb.Length - 1] == '\n';
            }
            return sb[sb.Length - 4] == '\r' && sb[sb.Length - 3] == '\n' && sb[sb.Length - 2] == '\r' && sb[sb.Length - 1] == '\n';
        }

        public void WriteString(string chave, string secao, string valor, bool criarChave = true)
        {
            // With criarChave true, or on the first call, the section named chave is looked up and
            // created if missing, using the default case-sensitive comparer; with criarChave false
            // the previous section is reused and then stored under chave too. Nothing reaches the
            // file until Salvar.
            if (criarChave || currentSection == null)
            {
                if (!this.ini.TryGetValue(chave, out currentSection))
                    currentSection = new Dictionary<string, string>();                
            }
            currentSection[secao] = valor;
            this.ini[chave] = currentSection;
        }
    }
}
