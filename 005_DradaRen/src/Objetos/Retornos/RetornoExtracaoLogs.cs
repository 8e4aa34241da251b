/*
 * Parses a log-extraction reply: after the five common fields, the next field is passed through
 * Funcoes.DescriptografarBase64. The resulting text is regrouped into conteudo with one line per
 * log entry, where an entry starts at a 14-character numeric token.
 */
using MineTra;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DradaRen.Objetos.Retornos
{
    public class RetornoExtracaoLogs : RetornoSat
    {
        private const int TAMANHO_DATA_HORA = 14; 

        public string logCriptografado { get; set; }
        public StringBuilder conteudo { get; set; }

        public RetornoExtracaoLogs(string retorno) : base(ref retorno)
        {
            logCriptografado = ObterUltimoAtributo(ref retorno);

            var descriptografado = Funcoes.DescriptografarBase64(logCriptografado);
            // Newlines become pipes so line breaks and in-line separators split the same way; only
            // the Environment.NewLine sequence is replaced.
            descriptografado = descriptografado.Replace(Environment.NewLine, "|");

            FormatarConteudoLog(descriptografado.Split('|').ToList());
        }

        private void FormatarConteudoLog(List<string> linhas)
        {
            conteudo = new StringBuilder();
            var linha = "";

            // A start token flushes the current line and opens a new one; other tokens are
            // appended after a pipe, e.g. tokens "12345678901234","X","Y" give
            // "12345678901234|X|Y". Tokens before the first start token collect into a line that
            // begins with a pipe.
            foreach(var palavra in linhas)
            {
                if (ValidarInicioLinha(palavra))
                {
                    if (! string.IsNullOrWhiteSpace(linha))
                    {
                        conteudo.AppendLine(linha);
                    }

                    linha = palavra;
                }
                else
                {
                    linha += $"|{palavra}";
                }
            }

            if (!string.IsNullOrWhiteSpace(linha))
            {
                conteudo.AppendLine(linha);
            }
        }

        private bool ValidarInicioLinha(string conteudo)
        {
            conteudo = conteudo ?? "";

            if (Funcoes.StringNumerica(conteudo, true))
            {
                // A token opens an entry only if it passes the numeric check and is exactly 14
                // characters long.
                return TAMANHO_DATA_HORA.Equals(conteudo.Length);
            }

            return false;
        }

        public override bool ValidarSucesso()
        {
            return "15000".Equals(codigoRetorno);
        }
    }
}
