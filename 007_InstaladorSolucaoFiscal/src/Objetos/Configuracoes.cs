using InstaladorSolucaoFiscal.BD;
using InstaladorSolucaoFiscal.Utils;

using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

using Modulos = AtualizadorExecutaveis.Objetos.Modulos;

namespace InstaladorSolucaoFiscal.Objetos
{
    /// <summary>
    /// O que instalar (OPaf, manager, printer) e onde: todos ficam em &lt;diretório escolhido&gt;\OPaf\.
    /// </summary>
    public class Configuracoes
    {
        public ConfiguracaoPaf paf { get; private set; }
        public ConfiguracaoManager manager { get; private set; }
        public ConfiguracaoPrinter printer { get; private set; }

        public Configuracoes(bool instalarPaf, bool instalarManager, bool instalarPrinter, string diretorio)
        {
            Funcoes.ValidarContraBarraDiretorio(ref diretorio);
            string diretorioInstalacao = $@"{diretorio}OPaf\";

            paf = new ConfiguracaoPaf(instalarPaf, diretorioInstalacao);
            manager = new ConfiguracaoManager(instalarManager, diretorioInstalacao);
            printer = new ConfiguracaoPrinter(instalarPrinter, diretorioInstalacao);
        }
    }

    /// <summary>
    /// Aplicativos do OPaf e o Firebird que eles usam.
    /// </summary>
    public class ConfiguracaoPaf
    {
        private readonly string diretorioInstalacao;

        public bool realizarInstalacao { get; private set; }
        public Modulos modulos { get; set; }
        public ConfiguracaoBD firebird { get; set; }

        public ConfiguracaoPaf(bool realizarInstalacao, string diretorioInstalacao)
        {
            this.realizarInstalacao = realizarInstalacao;
            this.diretorioInstalacao = diretorioInstalacao;
            // Usuário e senha que o instalador do Firebird recebe (/SYSDBANAME, /SYSDBAPASSWORD).
            firebird = new ConfiguracaoBD(string.Empty, "SYSDBA", "masterkey", 3050);
        }

        /// <summary>
        /// Inclui o diretório do OPaf no Path da máquina: os módulos, em subpastas, dependem do OPath.exe
        /// que fica nele.
        /// </summary>
        public void ValidarPath()
        {
            string path = Environment.GetEnvironmentVariable("Path", EnvironmentVariableTarget.Machine) ?? string.Empty;
            string diretorio = diretorioInstalacao.TrimEnd('\\');

            if (!path.Split(';').Any(d => d.TrimEnd('\\').Equals(diretorio, StringComparison.OrdinalIgnoreCase)))
            {
                Environment.SetEnvironmentVariable("Path", string.IsNullOrEmpty(path) ? diretorio : $"{path};{diretorio}", EnvironmentVariableTarget.Machine);
            }
        }
    }

    /// <summary>
    /// Serviço do windows instalado a partir da pasta de mesmo nome da mídia de instalação.
    /// </summary>
    public abstract class ConfiguracaoServico
    {
        private readonly string diretorioInstalacao;

        public bool realizarInstalacao { get; private set; }

        protected abstract string NomeServico();

        protected abstract string ExecutavelServico();

        protected ConfiguracaoServico(bool realizarInstalacao, string diretorioInstalacao)
        {
            this.realizarInstalacao = realizarInstalacao;
            this.diretorioInstalacao = diretorioInstalacao;
        }

        public string DiretorioInstalacao()
        {
            return $@"{diretorioInstalacao}{NomeServico()}\";
        }

        protected string DiretorioInstalador()
        {
            return $@"{AtualizadorExecutaveis.Utils.Funcoes.ObterDiretorioLocal()}{NomeServico()}\";
        }

        /// <summary>
        /// Copia os arquivos, publica o serviço com o InstallUtil e o inicia.
        /// </summary>
        public void RealizarInstalacao()
        {
            Funcoes.CopiarDiretorio(DiretorioInstalador(), DiretorioInstalacao());

            Process processo = AtualizadorExecutaveis.Utils.Funcoes.CriarProcessoCmd();
            processo.Start();
            processo.StandardInput.WriteLine($"cd \"{RuntimeEnvironment.GetRuntimeDirectory()}\"");
            processo.StandardInput.WriteLine($"InstallUtil.exe \"{DiretorioInstalacao()}{ExecutavelServico()}\"");
            processo.StandardInput.WriteLine($"sc config {NomeServico()} start= auto");
            processo.StandardInput.WriteLine($"net start {NomeServico()}");
            processo.StandardInput.WriteLine("exit");
            processo.WaitForExit();
            processo.Close();
        }
    }

    /// <summary>
    /// Manager: serviço SelneVex (DradaRen.exe) e o banco "BDEvleVia" no PostgreSQL.
    /// </summary>
    public class ConfiguracaoManager : ConfiguracaoServico
    {
        public ConfiguracaoBD postgreSQL { get; set; }

        public ConfiguracaoManager(bool realizarInstalacao, string diretorioInstalacao) : base(realizarInstalacao, diretorioInstalacao)
        {
            postgreSQL = new ConfiguracaoBD(string.Empty, "postgres", "postgres", 5432);
        }

        protected override string NomeServico() => Constantes.SERVICO_MANAGER;

        protected override string ExecutavelServico() => "DradaRen.exe";

        /// <summary>
        /// Cria o banco "BDEvleVia" e executa os scripts db\schema.sql e db\seed.sql da mídia do manager pelo
        /// psql do PostgreSQL informado. Um banco já existente é mantido como está.
        /// </summary>
        public void CriarBanco()
        {
            ConexaoFactory.CriarConexao(postgreSQL.usuario, postgreSQL.senha, postgreSQL.porta, postgreSQL.diretorio, false);
            ConexaoPostgres conexao = ConexaoFactory.GetConexaoManager();
            try
            {
                conexao.Abrir();
                List<string> bancos = new List<string>();
                DbDataReader reader = conexao.Executar("SELECT datname FROM pg_database");
                while (reader.Read())
                {
                    bancos.Add(reader.GetString(0));
                }
                reader.Close();

                if (bancos.Contains("BDEvleVia"))
                {
                    return;
                }
                conexao.Salvar("CREATE DATABASE \"BDEvleVia\"");
            }
            finally
            {
                conexao.Fechar();
            }

            ExecutarScript("schema.sql");
            ExecutarScript("seed.sql", $"-v pasta_dados=\"{DiretorioInstalacao()}Dados\"");
        }

        private void ExecutarScript(string script, string variaveis = "")
        {
            Process processo = new Process();
            processo.StartInfo.FileName = ObterArquivoPsql();
            processo.StartInfo.Arguments = $"-v ON_ERROR_STOP=1 -q -h 127.0.0.1 -p {postgreSQL.porta} -U \"{postgreSQL.usuario}\" -d BDEvleVia {variaveis}";
            processo.StartInfo.EnvironmentVariables["PGPASSWORD"] = postgreSQL.senha;
            processo.StartInfo.UseShellExecute = false;
            processo.StartInfo.CreateNoWindow = true;
            processo.StartInfo.RedirectStandardInput = true;
            processo.StartInfo.RedirectStandardError = true;
            processo.Start();
            // O script vai pela entrada padrão do psql.
            processo.StandardInput.Write(File.ReadAllText($@"{DiretorioInstalador()}db\{script}"));
            processo.StandardInput.Close();
            string erro = processo.StandardError.ReadToEnd();
            processo.WaitForExit();

            if (processo.ExitCode != 0)
            {
                throw new Exception($"Falha ao executar o script {script} no banco BDEvleVia. {erro}");
            }
        }

        /// <summary>
        /// O psql fica em bin\ da pasta do PostgreSQL ou de uma versão dentro dela (ex: PostgreSQL\15\bin).
        /// </summary>
        private string ObterArquivoPsql()
        {
            string diretorio = postgreSQL.diretorio.TrimEnd('\\', '/');
            foreach (string pasta in new[] { diretorio }.Concat(Directory.GetDirectories(diretorio)))
            {
                string psql = Path.Combine(pasta, "bin", "psql");
                if (File.Exists(psql) || File.Exists($"{psql}.exe"))
                {
                    return psql;
                }
            }

            throw new Exception($"O psql não foi encontrado no diretório do postgres {postgreSQL.diretorio}!");
        }

        /// <summary>
        /// Copia a configuração e a dll do SAT Bematech para o diretório de sistema, onde o manager as lê.
        /// </summary>
        public void CopiarArquivosBemaSat()
        {
            string systemDiretorio = Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.SystemX86)) ? Environment.GetFolderPath(Environment.SpecialFolder.SystemX86) : Environment.GetFolderPath(Environment.SpecialFolder.System);

            foreach (string arquivo in new[] { Constantes.BEMASAT_XML, Constantes.BEMASAT_DLL })
            {
                if (File.Exists($"{DiretorioInstalador()}{arquivo}"))
                {
                    File.Copy($"{DiretorioInstalador()}{arquivo}", $@"{systemDiretorio}\{arquivo}", true);
                }
            }
        }
    }

    /// <summary>
    /// Printer: serviço de impressão DrabeTo.
    /// </summary>
    public class ConfiguracaoPrinter : ConfiguracaoServico
    {
        public ConfiguracaoPrinter(bool realizarInstalacao, string diretorioInstalacao) : base(realizarInstalacao, diretorioInstalacao) { }

        protected override string NomeServico() => Constantes.SERVICO_PRINTER;

        protected override string ExecutavelServico() => "DrabeTo.exe";
    }
}
