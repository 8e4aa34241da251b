using MetroFramework.Controls;

using System;
using System.Diagnostics;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace AtualizadorExecutaveis.Utils
{
    /// <summary>
    /// Static helpers for copying, moving and deleting files, reading form fields and opening a
    /// hidden command prompt.
    /// </summary>
    public static class Funcoes
    {
        /// <summary>
        /// Recupera o Texto do campo do formulário.
        /// </summary>
        /// <param name="campo"></param>
        /// <returns></returns>
        public static string GetTexto(MetroTextBox campo)
        {
            // Surrounding spaces are dropped, so a field holding only spaces yields an empty
            // string.
            return campo.Text.ToString().Trim();
        }

        /// <summary>
        /// Valida se o campo foi preenchido pelo usuário.
        /// </summary>
        /// <param name="campo"></param>
        /// <returns></returns>
        public static bool ValidarPreenchimento(MetroTextBox campo)
        {
            return !string.IsNullOrWhiteSpace(GetTexto(campo));
        }

        /// <summary>
        /// Cria o diretório.
        /// </summary>
        /// <param name="diretorio"></param>
        public static void CriarDiretorio(string diretorio)
        {
            try
            {
                if (!Directory.Exists(diretorio))
                {
                    Directory.CreateDirectory(diretorio);
                }
            }
            catch (Exception)
            {
                // The original exception is replaced, so callers only see this message with the
                // path.
                throw new Exception(string.Format("Não foi possivel criar o diretório {0}!", diretorio));
            }
        }

        /// <summary>
        /// Exclui o arquivo.
        /// </summary>
        /// <param name="nomeArquivo"></param>
        public static void ExcluirArquivo(string nomeArquivo)
        {
            try
            {
                // Blank names are skipped, and File.Delete does not throw when the file is absent.
                if (!string.IsNullOrWhiteSpace(nomeArquivo))
                {
                    File.Delete(nomeArquivo);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Exclui o diretório.
        /// </summary>
        /// <param name="diretorioExclusao"></param>
        public static void ExcluirDiretorio(string diretorioExclusao)
        {
            // A missing directory is not an error, and the call just returns.
            if (!Directory.Exists(diretorioExclusao))
            {
                return;
            }

            DirectoryInfo dirInfo = new DirectoryInfo(diretorioExclusao);
            // Subfolders are emptied first, so each file gets its owner and access rule reset
            // before the final recursive Directory.Delete.
            foreach (var dir in dirInfo.GetDirectories())
            {
                ExcluirDiretorio(dir.FullName);
            }

            ExcluirArquivosDiretorio(dirInfo.GetFiles());
            Directory.Delete(diretorioExclusao, true);
        }

        /// <summary>
        /// Exclui todos os arquivos de um diretorio.
        /// </summary>
        /// <param name="arquivos"></param>
        private static void ExcluirArquivosDiretorio(FileInfo[] arquivos)
        {
            foreach (var arquivo in arquivos)
            {
                //assumir proprietario do arquivo para excluir.
                FileSecurity fileAccess = File.GetAccessControl(arquivo.FullName);
                // The current user takes ownership and full control, and the attributes are
                // cleared, so a read-only or foreign-owned file can be deleted. Setting the owner
                // needs sufficient rights, or SetAccessControl throws and the deletion stops.
                SecurityIdentifier sid = WindowsIdentity.GetCurrent().User;
                fileAccess.SetOwner(sid);
                fileAccess.SetAccessRule(new FileSystemAccessRule(sid, FileSystemRights.FullControl, AccessControlType.Allow));
                File.SetAccessControl(arquivo.FullName, fileAccess);

                File.SetAttributes(arquivo.FullName, FileAttributes.Normal);
                File.Delete(arquivo.FullName);
            }
        }

        /// <summary>
        /// Realiza copia recursiva dos arquivos do diretório origem para destino.
        /// </summary>
        /// <param name="diretorioOrigem"></param>
        /// <param name="diretorioDestino"></param>
        /// <param name="moverArquivos"></param>
        public static void CopiarArquivosDiretorio(string diretorioOrigem, string diretorioDestino, bool moverArquivos = true)
        {
            var diretorioOrigemInfo = new DirectoryInfo(diretorioOrigem);
            if (!diretorioOrigemInfo.Exists)
            {
                throw new Exception(string.Format("O diretório {0} não foi encontrado!", diretorioOrigem));
            }
            // The destination is created even when the source folder is empty.
            CriarDiretorio(diretorioDestino);

            // Get the files in the source directory and copy to the destination directory
            foreach (FileInfo fileInfo in diretorioOrigemInfo.GetFiles())
            {
                string arquivoDestino = Path.Combine(diretorioDestino, fileInfo.Name);
                // Each file replaces one of the same name in the destination. Files that exist
                // only in the destination are kept.
                if(moverArquivos)
                {
                    MoverArquivo(fileInfo.FullName, arquivoDestino);
                }
                else
                {
                    CopiarArquivo(fileInfo.FullName, arquivoDestino);
                }
            }

            // Realizar o mesmo processo para todos os sub-diretorios.
            foreach (DirectoryInfo subDiretorioInfo in diretorioOrigemInfo.GetDirectories())
            {
                string subDiretorioDestino = Path.Combine(diretorioDestino, subDiretorioInfo.Name);
                CopiarArquivosDiretorio(subDiretorioInfo.FullName, subDiretorioDestino, moverArquivos);
            }

            if(moverArquivos)
            {
                // The source tree is removed only after all files and subfolders are processed.
                // Any file still left in it is deleted along with it.
                Directory.Delete(diretorioOrigem, true);
            }
        }

        /// <summary>
        /// Formata o diretório informado adicionando contra barra.
        /// </summary>
        /// <param name="diretorio"></param>
        /// <returns></returns>
        public static string FormatarDiretorioComContraBarra(string diretorio)
        {
            // Null, empty or blank input gives an empty string, not a lone backslash.
            if(string.IsNullOrWhiteSpace(diretorio))
            {
                return string.Empty;
            }
            
            
            //ex: c:\\\DIRETORIO\
            if (!diretorio.EndsWith("\\"))
            {
                // For example, "C:\App" becomes "C:\App\", and "C:\App\" is returned unchanged.
                diretorio += "\\";
            }

            return diretorio;
        }

        /// <summary>
        /// Copia um arquivo de um diretório origem para destino
        /// </summary>
        /// <param name="arquivoOrigem"></param>
        /// <param name="arquivoDestino"></param>
        public static void CopiarArquivo(string arquivoOrigem, string arquivoDestino)
        {
            try
            {
                //excluir arquivo se existir
                ExcluirArquivo(arquivoDestino);
                // The target was already deleted, so the overwrite flag only matters if that
                // delete did not happen.
                new FileInfo(arquivoOrigem).CopyTo(arquivoDestino, true);
                File.SetAttributes(arquivoDestino, FileAttributes.Normal);
            }
            catch (FileNotFoundException)
            {
            }
        }

        /// <summary>
        /// Move um arquivo de um diretório origem para destino.
        /// </summary>
        /// <param name="arquivoOrigem"></param>
        /// <param name="arquivoDestino"></param>
        public static void MoverArquivo(string arquivoOrigem, string arquivoDestino)
        {
            try
            {
                //excluir arquivo se existir
                ExcluirArquivo(arquivoDestino);
                // MoveTo cannot overwrite, so the delete above is what lets an existing target be
                // replaced.
                new FileInfo(arquivoOrigem).MoveTo(arquivoDestino);
                // Clears read-only and other attributes so a later update can overwrite or delete
                // the file.
                File.SetAttributes(arquivoDestino, FileAttributes.Normal);
            }
            catch (FileNotFoundException)
            {
            }
        }

        /// <summary>
        /// Detalhar a mensagem de erro da exception.
        /// </summary>
        /// <param name="ex"></param>
        public static string GetDetalhamentoException(Exception ex)
        {
            // Returns the innermost message, stopping at the first level whose inner exception is
            // missing or has a blank message.
            if(ex.InnerException == null || string.IsNullOrWhiteSpace(ex.InnerException.Message))
            {
                return ex.Message;
            }

            return GetDetalhamentoException(ex.InnerException);
        }

        /// <summary>
        /// Obtem o processo do prompt do DOS.
        /// </summary>
        /// <returns></returns>
        public static Process CriarProcessoCmd()
        {
            // The standard streams are redirected so commands can be written to StandardInput, and
            // no console window is shown.
            Process cmdExtrair = new Process
            {
                StartInfo =
                {
                    FileName = "cmd.exe",
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardInput = true,
                    RedirectStandardError = true,
                    CreateNoWindow = true,
                    Verb = "runas"
                }
            };
            return cmdExtrair;
        }

        /// <summary>
        /// Obtem o ddiretório onde a aplicação está localizada.
        /// </summary>
        /// <returns></returns>
        public static string ObterDiretorioLocal()
        {
            // BaseDirectory is the folder of the running executable, returned with a trailing
            // backslash.
            return Funcoes.FormatarDiretorioComContraBarra(AppDomain.CurrentDomain.BaseDirectory.ToString());
        }
    }
}
