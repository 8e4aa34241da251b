/*
 * Moves one Windows service's files from the ARQUIVOS folder into the install directory, then runs
 * the installer tool on the service executable, and finally uses a cmd session to set the service
 * to auto start and start it. Paths come from the DadosAtualizacao held by the base class. The
 * name from GetNomeApp picks the source subfolder and is the target of the sc and net commands.
 * RealizarAtualizacao fixes the order: files, then publish, then start. A failure while publishing
 * throws before the start step runs.
 */
using AtualizadorExecutaveis.Utils;

using System;
using System.Diagnostics;
using System.Threading;

namespace AtualizadorExecutaveis.Objetos
{
    /// <summary>
    /// Updates one Windows service, SelneVex or DrabeTo depending on servicoManager, then
    /// installs it and starts it.
    /// </summary>
    public class AtualizadorServico : Atualizador
    {
        public AtualizadorServico(DadosAtualizacao dadosAtualizacao) : base(dadosAtualizacao) { }

        /// <summary>
        /// Recupera o nome da aplicação.
        /// </summary>
        /// <returns></returns>
        protected override string GetNomeApp()
        {
            // This name is both the subfolder under ARQUIVOS and the service name given to sc and
            // net, so the folder and the installed service must share it.
            return ServicoManager() ? "SelneVex" : "DrabeTo";
        }

        /// <summary>
        /// Obtem o nome do instalador do serviço.
        /// </summary>
        /// <returns></returns>
        private string ObterNomeInstaladorServico()
        {
            // In the manager case the executable handed to the installer is not named after the
            // service; in the other case both are DrabeTo.
            return string.Format("{0}{1}", ObterDiretorioDestino(), ServicoManager() ? "DradaRen.exe" : "DrabeTo.exe");
        }

        /// <summary>
        /// Realiza a atualização.
        /// </summary>
        public override void RealizarAtualizacao()
        {
            // Realiza a cópia dos arquivos.
            AtualizarLog(string.Format("Atualizando arquivos do diretório {0}", ObterDiretorioDestino()));
            // Uses the default move mode, so the source folder is deleted afterwards; running
            // again without fresh ARQUIVOS content throws because the source directory is missing.
            Funcoes.CopiarArquivosDiretorio(ObterDiretorioArquivosApp(), ObterDiretorioDestino());

            // Se Serviço Manager realiza atualização do schema.
            if (ServicoManager())
            {
                AtualizarLog(string.Format("Atualizando arquivos do schema do diretório {0}Schema", ObterDiretorioDestino()));
                // This is a move, so the Schema folder under ARQUIVOS is deleted once it is done;
                // the PAF NFE schema copy reads the same folder and throws if it runs after this.
                Funcoes.CopiarArquivosDiretorio(ObterDiretorioSchemas(), string.Format("{0}Schema", ObterDiretorioDestino()));
            }

            PublicarServicoWindows();
            IniciarServicoWindows();
        }

        /// <summary>
        /// Publica o serviço do windows.
        /// </summary>
        public void PublicarServicoWindows()
        {
            try
            {
                AtualizarLog(string.Format("Publicando serviço {0}", GetNomeApp()));
                Process processInstall = new Process();

                processInstall.StartInfo.FileName = ObterArquivoInstallUtil();
                processInstall.StartInfo.RedirectStandardInput = true;
                processInstall.StartInfo.CreateNoWindow = true;
                processInstall.StartInfo.RedirectStandardOutput = true;
                processInstall.StartInfo.UseShellExecute = false;
                processInstall.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                // The path is quoted so that a destination directory containing spaces reaches the
                // installer as a single argument.
                processInstall.StartInfo.Arguments = string.Format("\"{0}\"", ObterNomeInstaladorServico());

                processInstall.Start();
                // Output is read to the end before WaitForExit so the child cannot stall on a full
                // redirected output buffer; the text itself is discarded.
                processInstall.StandardOutput.ReadToEnd();
                processInstall.WaitForExit();
                processInstall.Close();
            }
            catch (Exception ex)
            {
                string msg = string.Format("Falha ao publicar serviços do windows. {0}", Funcoes.GetDetalhamentoException(ex));
                AtualizarLog(msg);
                throw new Exception(msg);
            }
        }

        /// <summary>
        /// Iniciar o serviço do windows.
        /// </summary>
        public void IniciarServicoWindows()
        {
            try
            {
                AtualizarLog(string.Format("Iniciando serviço {0}", GetNomeApp()));
                Process cmdProcess = Funcoes.CriarProcessoCmd();

                cmdProcess.Start();
                // Commands are written to the cmd session's input without reading any output; the
                // 1 s and 2 s sleeps are the only time sc and net get to run before Close.
                cmdProcess.StandardInput.WriteLine(string.Format("cd {0}", Environment.SystemDirectory));
                // sc requires the space after "start=", as written here.
                cmdProcess.StandardInput.WriteLine(string.Format("sc config {0} start= auto", GetNomeApp()));
                Thread.Sleep(1000);

                cmdProcess.StandardInput.WriteLine(string.Format("net start {0}", GetNomeApp()));
                Thread.Sleep(2000);
                cmdProcess.Close();
            }
            catch (Exception ex)
            {
                string msg = string.Format("Falha ao iniciar serviços do windows. {0}", Funcoes.GetDetalhamentoException(ex));
                AtualizarLog(msg);
                throw new Exception(msg);
            }
        }
    }
}
