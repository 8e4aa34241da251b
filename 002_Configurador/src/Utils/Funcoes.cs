/*
 * Static helpers shared by the forms: reading and validating text boxes, showing messages,
 * checking CPF and CNPJ check digits, building directory and licence file names, and writing
 * files. The Abortar methods show a message and then throw, so a validation routine stops at the
 * first failure and the exception travels up to whichever caller catches it.
 */
using Configurador.Formularios;
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace Configurador.Utils
{
    public static class Funcoes
    {

        public static string GetTexto(TextBox campo)
        {
            return campo.Text.ToString().Trim();
        }

        /// <summary>
        /// Trims the text and returns valorDefault when it is empty or not a whole number.
        /// </summary>
        public static int GetTextoNumerico(TextBox campo, int valorDefault = 0)
        {
            int numero;
            if (!int.TryParse(GetTexto(campo), out numero))
                return valorDefault;
            else
                return numero;
        }

        public static void ExibirMensagem(string mensagem)
        {
            MessageBox.Show(mensagem);
        }

        public static void ExibirMensagemComFoco(string mensagem, TextBox campo)
        {
            MessageBox.Show(mensagem);
            campo.Focus();
        }

        public static void ExibirMensagemComFoco(string mensagem, ComboBox campo)
        {
            MessageBox.Show(mensagem);
            campo.Focus();
        }

        /// <summary>
        /// Zero-pads the PDV to four digits and the CNPJ to fourteen, e.g. 7 and "123" give
        /// "ID000700000000000123".
        /// </summary>
        public static string GetNumeroSerieFormatado(int numeroPdv, string cnpj)
        {
           return "ID" + numeroPdv.ToString("0000") + cnpj.PadLeft(14, '0');
        }        

        /// <summary>
        /// Exibe uma mensagem de alerta e encerra a rotina atual
        /// </summary>
        public static void AbortarComMensagem(string mensagem)
        {
            Funcoes.ExibirMensagem(mensagem);
            // Throwing stops the current routine; the exception carries the same text.
            throw new Exception(mensagem);
        }

        /// <summary>
        ///  Exibe uma mensagem de alerta e encerra a rotina atual
        /// </summary>
        public static void AbortarComMensagemFoco(string mensagem, ComboBox campo)
        {
            Funcoes.ExibirMensagemComFoco(mensagem, campo);
            throw new Exception(mensagem);
        }

        public static void AbortarComMensagemFoco(string mensagem, TextBox campo)
        {
            Funcoes.ExibirMensagemComFoco(mensagem, campo);
            throw new Exception(mensagem);
        }

        public static void ValidarPreenchimentoCampo(TextBox campo)
        {
            // Whitespace-only text counts as empty, and the throw from AbortarComMensagemFoco ends
            // the caller after focusing the field.
            if(string.IsNullOrWhiteSpace(GetTexto(campo)))
            {
                Funcoes.AbortarComMensagemFoco("Campo não preenchido!", campo);
            }
        }

        public static bool ValidarCpfCnpj(string cpfCnpj)
        {
            // Null is treated as empty; exactly 11 characters goes to the CPF check, and any other
            // length to the CNPJ check, which rejects anything but 14.
            cpfCnpj = cpfCnpj ?? string.Empty;

            if(cpfCnpj.Length == 11) { 
                return Funcoes.ValidarCpf(cpfCnpj);
            }

            return Funcoes.ValidarCnpj(cpfCnpj);
        }

        public static bool ValidarCpf(string cpf)
        {
            if(string.IsNullOrWhiteSpace(cpf) || cpf.Length != 11)
            {
                return false;
            }

            string digitosVerificadores = string.Empty;

            // Validar primeiro e o segundo dígito verificador do CPF
            for (int j = 0; j < 2; j++)
            {
                int somatoria = 0;
                for (int i = 0; i < (9 + j); i++)
                {
                    // Any non-digit among the first ten characters makes the CPF invalid.
                    if (cpf[i] < '0' || cpf[i] > '9')
                        return false;
                    somatoria += int.Parse(cpf[i].ToString()) * ((10 + j) - i);
                }

                int resto = (somatoria % 11);
                // Weights run from 10 (or 11 for the second digit) down to 2; remainder 0 or 1
                // gives digit 0, otherwise 11 minus the remainder, e.g. a sum of 295 leaves 9, so
                // the digit is 2.
                digitosVerificadores += (resto == 0 || resto == 1) ? 0 : 11 - resto; // Adiciona o dígito gerado aos dígitos verificadores
            }

            //  Comparar os digitos verificadores gerados no for
            return digitosVerificadores[0] == cpf[9] && digitosVerificadores[1] == cpf[10];
        }

        public static bool ValidarCnpj(string cnpj)
        {
            if (string.IsNullOrWhiteSpace(cnpj) || cnpj.Length != 14)
                return false;

            // Strings of one repeated digit are rejected before any arithmetic.
            switch (cnpj)
            {
                case "00000000000000": return false;
                case "11111111111111": return false;
                case "22222222222222": return false;
                case "33333333333333": return false;
                case "44444444444444": return false;
                case "55555555555555": return false;
                case "66666666666666": return false;
                case "77777777777777": return false;
                case "88888888888888": return false;
                case "99999999999999": return false;
            }

            cnpj = cnpj.Trim();
            long numCnpj;
            // Any value that does not parse as a long is invalid.
            if (!long.TryParse(cnpj, out numCnpj))
            {
                return false;
            }

            // Weights for the first and second check digits; the second set is the first with 6
            // prepended so it also covers the first check digit.
            int[] multiplicador1 = new int[12] { 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };
            int[] multiplicador2 = new int[13] { 6, 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };
            int soma;
            int resto;
            string digito;
            string tempCnpj;

            soma = 0;
            tempCnpj = cnpj.Substring(0, 12);
            for (int i = 0; i < 12; i++)
                soma += int.Parse(tempCnpj[i].ToString()) * multiplicador1[i];

            resto = (soma % 11);
            // Remainder 0 or 1 gives digit 0, otherwise 11 minus the remainder, e.g. remainder 5
            // gives 6.
            if (resto < 2)
                resto = 0;
            else
                resto = 11 - resto;

            digito = resto.ToString();
            tempCnpj += digito;

            soma = 0;
            for (int i = 0; i < 13; i++)
                soma += int.Parse(tempCnpj[i].ToString()) * multiplicador2[i];

            resto = (soma % 11);
            if (resto < 2)
                resto = 0;
            else
                resto = 11 - resto;

            digito += resto;
            // Valid only when the last two characters equal the two computed digits.
            return cnpj.EndsWith(digito);

        }

        public static void ValidarContraBarraDiretorio(ref string diretorio)
        {
            // Blank input falls back to C:\, and a trailing backslash is added when missing, e.g.
            // "D:\App" becomes "D:\App\".
            diretorio = string.IsNullOrWhiteSpace(diretorio) ? "C:\\" : diretorio;

            if (!"\\".Equals(diretorio.Substring(diretorio.Length - 1, 1)))
            {
                diretorio = diretorio + "\\";
            }
        }

        private static string GetDiretorioConfigurador()
        {
            // The paths below are built with '\' (Mono maps them back under MONO_IOMAP=all).
            return Application.StartupPath.Replace(Path.DirectorySeparatorChar, '\\');
        }

        public static string ObterDiretorioOPaf()
        {
            string localAtual = GetDiretorioConfigurador();
            // Removes the Configurador folder so the path points at its parent, e.g.
            // "C:\Sistema\Configurador" becomes "C:\Sistema\" once the trailing backslash is
            // added.
            localAtual = localAtual.Replace("\\Configurador\\", "");
            localAtual = localAtual.Replace("\\Configurador", "");
            Funcoes.ValidarContraBarraDiretorio(ref localAtual);
            return localAtual;
        }

        public static string ObterDiretorioLocal()
        {
            string localAtual = GetDiretorioConfigurador();
            Funcoes.ValidarContraBarraDiretorio(ref localAtual);
            return localAtual;
        }

        public static string GetNomeArquivoLicenca(string cnpj, int numeroPdv, bool requisicao)
        {
            // E.g. cnpj "123", PDV 7 and requisicao true give "PDV000000000001230007.REQ"; false
            // gives the .RET suffix.
            cnpj = cnpj.PadLeft(14, '0');
            string numPDV = numeroPdv.ToString("0000");
            string sufixo = requisicao ? "REQ" : "RET";

            return string.Format("PDV{0}{1}.{2}", cnpj, numPDV, sufixo);
        }

        public static void criarDiretorio(string diretorio)
        {
            if (!Directory.Exists(diretorio))
                Directory.CreateDirectory(diretorio);
        }

        public static void ExcluirArquivo(string nomeArquivo)
        {
            // Any exception from the delete is swallowed, so callers never see a failure here.
            try
            {
                File.Delete(nomeArquivo);
            }
            catch (Exception e)
            {

            }
        }

        public static void SalvarArquivo(string nomeArquivo, string conteudo)
        {
            try
            {
                // Removes any old file, creates the folder if needed and writes the content as a
                // single line, which WriteAllLines ends with a line break; errors are rethrown.
                ExcluirArquivo(nomeArquivo);

                FileInfo file = new FileInfo(nomeArquivo);
                string[] linhas = new string[] { conteudo };

                criarDiretorio(file.DirectoryName);

                System.IO.File.WriteAllLines(nomeArquivo, linhas);
            }
            catch (Exception e)
            {
                throw;
            }
        }

        public static string ObterVersaoAplicativo()
        {
            // Assembly version of the running program, used by Licenca as versaoApp.
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        public static Encoding GetEncodingLatin()
        {
            // Latin-1 (ISO-8859-1) encoding, one byte per character.
            return Encoding.GetEncoding("ISO-8859-1");
        }

    }
}
