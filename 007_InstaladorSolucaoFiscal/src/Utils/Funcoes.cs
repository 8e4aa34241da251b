using InstaladorSolucaoFiscal.BD;

using IWshRuntimeLibrary;

using MetroFramework.Controls;

using System;
using System.IO;
using System.Reflection;

using FuncoesAtualizador = AtualizadorExecutaveis.Utils.Funcoes;

namespace InstaladorSolucaoFiscal.Utils
{
    /// <summary>
    /// Funções do instalador: campos da tela, diretórios da mídia de instalação (ao lado do executável:
    /// Instaladores\ e OPaf\), cópia de diretórios, atalhos e validação das conexões.
    /// </summary>
    public static class Funcoes
    {
        public static string ObterVersaoAplicativo()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        public static string GetTexto(MetroTextBox campo) => FuncoesAtualizador.GetTexto(campo);

        public static int GetTextoNumerico(MetroTextBox campo, int valorDefault = 0) =>
            !int.TryParse(GetTexto(campo), out int retornoValor) ? valorDefault : retornoValor;

        public static void ValidarContraBarraDiretorio(ref string diretorio)
        {
            diretorio = string.IsNullOrWhiteSpace(diretorio) ? "C:\\" : diretorio;

            if (!"\\".Equals(diretorio.Substring(diretorio.Length - 1, 1)))
            {
                diretorio = diretorio + "\\";
            }
        }

        /// <summary>
        /// Diretório de um aplicativo instalado em Arquivos de Programas (ou Arquivos de Programas (x86)),
        /// terminado em contra barra; vazio quando não encontrado.
        /// </summary>
        public static string ObterDiretorioAplicativo(string pasta, bool programasX86)
        {
            string programas = Environment.GetFolderPath(programasX86 ? Environment.SpecialFolder.ProgramFilesX86 : Environment.SpecialFolder.ProgramFiles);
            if (string.IsNullOrWhiteSpace(programas))
            {
                return string.Empty;
            }

            ValidarContraBarraDiretorio(ref programas);
            string diretorio = $@"{programas}{pasta}\";

            return Directory.Exists(diretorio) ? diretorio : string.Empty;
        }

        public static void CriarDiretorio(string diretorio) => FuncoesAtualizador.CriarDiretorio(diretorio);

        /// <summary>
        /// Instaladores do Firebird, PostgreSQL e dos runtimes (SQLSysClrTypes.msi, ReportViewer.msi).
        /// </summary>
        public static string ObterDiretorioInstalador() => $@"{FuncoesAtualizador.ObterDiretorioLocal()}Instaladores\";

        /// <summary>
        /// Aplicativos do OPaf (DLLs, BD, ConfiguradorNFE, módulos e OPaf.ini).
        /// </summary>
        public static string ObterDiretorioInstaladorPaf() => $@"{FuncoesAtualizador.ObterDiretorioLocal()}OPaf\";

        public static void CopiarDiretorio(string diretorioOrigem, string diretorioDestino) =>
            FuncoesAtualizador.CopiarArquivosDiretorio(diretorioOrigem, diretorioDestino, false);

        public static void ExcluirDiretorio(string diretorio)
        {
            if (Directory.Exists(diretorio))
            {
                Directory.Delete(diretorio, true);
            }
        }

        /// <summary>
        /// Cria na área de trabalho o atalho "nome" para o executável, pelo WScript.Shell.
        /// </summary>
        public static void CriarAtalhoAreaTrabalho(string nome, string executavel)
        {
            WshShell shell = new WshShell();
            IWshShortcut atalho = (IWshShortcut)shell.CreateShortcut(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), $"{nome}.lnk"));
            atalho.Description = nome;
            atalho.TargetPath = executavel;
            atalho.WorkingDirectory = Path.GetDirectoryName(executavel);
            atalho.Save();
        }

        /// <summary>
        /// Abre e fecha uma conexão com o banco postgres do servidor local; lança a exceção da falha.
        /// </summary>
        public static void ValidarConexaoPostgres(string usuario, string senha, int porta, string diretorio)
        {
            ConexaoFactory.CriarConexao(usuario, senha, porta, diretorio, false);
            ConexaoFactory.GetConexaoManager().Abrir();
            ConexaoFactory.GetConexaoManager().Fechar();
        }

        /// <summary>
        /// Abre e fecha uma conexão com o banco Firebird informado; lança a exceção da falha.
        /// </summary>
        public static void ValidarConexaoFirebird(string usuario, string senha, string caminhoBanco)
        {
            ConexaoFactory.CriarConexao(usuario, senha, caminhoBanco);
            ConexaoFactory.GetConexaoPaf().Abrir();
            ConexaoFactory.GetConexaoPaf().Fechar();
        }
    }
}
