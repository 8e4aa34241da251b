using AtualizadorExecutaveis.Utils;

using System;
using System.Diagnostics;

namespace AtualizadorExecutaveis.Objetos
{
    /// <summary>
    /// Updates the OPaf suite by moving files from ARQUIVOS\OPaf into the install folder for the
    /// selected modules, then re-registering ManagerNfe.dll.
    /// </summary>
    public class AtualizadorPaf : Atualizador
    {
        public AtualizadorPaf(DadosAtualizacao dadosAtualizacao) : base(dadosAtualizacao) { }

        /// <summary>
        /// Recupera o nome da aplicação.
        /// </summary>
        /// <returns></returns>
        protected override string GetNomeApp()
        {
            return "OPaf";
        }

        /// <summary>
        /// Realiza a cópia dos arquivos e as configurações necessárias para atualização dos aplicativos.
        /// </summary>
        public override void RealizarAtualizacao()
        {
            AtualizarLog(string.Format("Atualizando arquivos do diretório {0}DLLs", ObterDiretorioDestino()));
            // The DLLs folder is moved on every run, whatever modules are chosen, and its source
            // is removed afterwards. A repeat run without fresh files throws here with "not
            // found".
            Funcoes.CopiarArquivosDiretorio(string.Format("{0}DLLs", ObterDiretorioArquivosApp()), string.Format("{0}DLLs", ObterDiretorioDestino()));

            // Todos os módulos do OPAF depende de OPath.exe
            ValidarAtualizacaoArquivo(true, "OPath.exe", "OPath.exe");
            
            ValidarAtualizacaoArquivo(ObterModulos().opaf, "Importacao.exe", "Importacao.exe");
            ValidarAtualizacaoArquivo(ObterModulos().opaf, "OPaf.exe", "OPaf.exe");
            ValidarAtualizacaoArquivo(ObterModulos().opaf, "Configurador.exe", string.Format("Configurador{0}Configurador.exe", "\\"));

            // Integrador Desktop.
            ValidarAtualizacaoArquivo(ObterModulos().opaf, "IntegradorID.exe", string.Format("Integrador{0}IntegradorID.exe", "\\"));

            // Integrador Web.
            ValidarAtualizacaoArquivo(ObterModulos().AtualizarIntegradorWeb(), "IntegradorWeb.jar", string.Format("IntegradorWeb{0}IntegradorWeb.jar", "\\"));

            // Atualiza os dados do arquivo .properties apenas no caso de existir o módulo de intregração Web sendo instalado.
            if (ObterModulos().AtualizarIntegradorWeb())
            {
                // Runs after IntegradorWeb.jar is moved and edits the installed config.properties.
                // That file must already exist there, or ReadAllLines throws.
                AtualizarArquivoProprierties();
            }
            
            // Source files sit flat in the app folder, while targets go into per-module
            // subfolders. For example, NFE.exe goes to <destino>NFE\NFE.exe.
            ValidarAtualizacaoArquivo(ObterModulos().nfe, "NFE.exe", string.Format("NFE{0}NFE.exe", "\\"));
            ValidarAtualizacaoArquivo(ObterModulos().odav, "ODav.exe", string.Format("ODav{0}ODav.exe", "\\"));
            ValidarAtualizacaoArquivo(ObterModulos().opaf, "OGestao.exe", string.Format("OGestao{0}OGestao.exe", "\\"));
            ValidarAtualizacaoArquivo(ObterModulos().opv, "OPv.exe", string.Format("OPv{0}OPv.exe", "\\"));
            ValidarAtualizacaoArquivo(ObterModulos().wsopaf, "WSOPaf.jar", string.Format("WSOPaf{0}WSOPaf.jar", "\\"));

            // Atualiza Schema caso seja instalaçlão de NFE.
            if (ObterModulos().nfe)
            {
                AtualizarLog(string.Format("Atualizando arquivos do schema do diretório {0}NFE\\Settings\\Schema", ObterDiretorioDestino()));
                // Copied, not moved, so the Schema source in ARQUIVOS stays for the SelneVex
                // service update, which reads the same folder.
                Funcoes.CopiarArquivosDiretorio(ObterDiretorioSchemas(), string.Format("{0}NFE\\Settings\\Schema", ObterDiretorioDestino()), false);
            }

            // Atualiza configurador da NFe caso necessário.
            if (ObterModulos().configuradorNfe)
            {
                AtualizarLog("Atualizando arquivos do ConfiguradorNFE");
                // These files land in the Configurador folder, replacing same-named files placed
                // there for Configurador.exe.
                Funcoes.CopiarArquivosDiretorio(string.Format("{0}ConfiguradorNFE", ObterDiretorioArquivosApp()), string.Format("{0}Configurador", ObterDiretorioDestino()));
            }

            // Runs on every update, so ManagerNfe.dll must be present in the installed DLLs
            // folder.
            RegistrarManagerDll();
        }

        /// <summary>
        /// Atualiza os dados do arquivo config.properties.
        /// </summary>
        private void AtualizarArquivoProprierties()
        {
            // Lines are matched by substring and replaced in place. "servico.ip=" does not match
            // "servico.ip.alternativo=", because a dot follows "ip" there.
            string[] linhas = System.IO.File.ReadAllLines(string.Format("{0}\\IntegradorWeb\\config.properties", ObterDiretorioDestino()));
            int contador = 0;

            foreach (var linha in linhas)
            {
                if(linha.Contains("servico.ip="))
                {
                    linhas[contador] = "servico.ip=http://integracao.servidor.example:8282";
                }
                else if(linha.Contains("servico.ip.alternativo="))
                {
                    linhas[contador] = "servico.ip.alternativo=https://integracao.servidor.example";
                }
                else if (linha.Contains("servico.porta"))
                {
                    // Blanked rather than removed, so the array keeps the same number of lines as
                    // the file.
                    linhas[contador] = string.Empty;
                }

                contador++;
            }

            System.IO.File.WriteAllLines(string.Format("{0}\\IntegradorWeb\\config.properties", ObterDiretorioDestino()), linhas);

            AtualizarLog("Conteudo do arquivo config.properties : ");
            AtualizarLog(string.Empty);
            foreach (var linha in linhas)
            {
                AtualizarLog(linha);
            }
        }

        /// <summary>
        /// Valida a atualização do arquivo.
        /// </summary>
        /// <param name="moverArquivo"></param>
        /// <param name="arquivoOrigem"></param>
        /// <param name="arquivoDestino"></param>
        private void ValidarAtualizacaoArquivo(bool moverArquivo, string arquivoOrigem, string arquivoDestino)
        {
            // When the module is not selected, the file stays in ARQUIVOS untouched.
            if(moverArquivo)
            {
                AtualizarLog(string.Format("Atualizando arquivo {0}{1}", ObterDiretorioDestino(), arquivoDestino));
                Funcoes.MoverArquivo(string.Format("{0}{1}", ObterDiretorioArquivosApp(), arquivoOrigem), string.Format("{0}{1}", ObterDiretorioDestino(), arquivoDestino));
            }
        }

        /// <summary>
        /// Realiza o processo de atualizar a dll ManagerNfe.dll
        /// </summary>
        private void RegistrarManagerDll()
        {
            AtualizarLog("Realizando atualização do registro da ManagerNfe.dll");
            string arquivoOrigem = string.Format("{0}DLLs\\ManagerNfe.dll", ObterDiretorioDestino());

            Process processCmd = Funcoes.CriarProcessoCmd();
            processCmd.Start();
            // The shell first changes to the DLLs folder, so RegAsm.exe is found there or on PATH.
            // It then unregisters the earlier registration and registers again, with /codeBase
            // pointing at the DLL's path.
            processCmd.StandardInput.WriteLine(string.Format("cd \"{0}DLLs\"", ObterDiretorioDestino()));
            //limpar registro.
            processCmd.StandardInput.WriteLine(string.Format("RegAsm.exe \"{0}\" -u /s", arquivoOrigem));
            //realiza o registro da dll.
            processCmd.StandardInput.WriteLine(string.Format("RegAsm.exe \"{0}\" /codeBase /s", arquivoOrigem));
            processCmd.Close();
        }
    }
}
