using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using DradaRen.Persistencia.Servicos;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DradaRen.Tests
{
    /// <summary>
    /// Recria o banco "BDEvleVia" pelo script do DradaRen (005_DradaRen/db/criar_banco.sh, que também grava o
    /// parâmetro 5 por PrepararBanco), sobe o servidor de licenças substituto (stubs/Licenca) numa porta livre
    /// gravada no ZentaTor.xml da pasta dos testes e inicia DradaRen.exe como o README manda (mono-service).
    /// Precisa do PostgreSQL 15 no ar, de MONO_IOMAP=all e LANG=pt_BR.UTF-8.
    /// </summary>
    public class BancoDradaRen : IDisposable
    {
        public string Pasta { get; } = AppDomain.CurrentDomain.BaseDirectory;
        public string UrlServico { get; }
        /// <summary>PDV só destes testes (sem licença, como o 1), para que o dia de caixa não dependa de outras vendas.</summary>
        public int Pdv { get; }
        private readonly Process servidorLicenca;
        private readonly Process servico;
        private readonly List<string> requisicoesLicenca = new List<string>();

        public BancoDradaRen()
        {
            string raiz = Pasta;
            while (!Directory.Exists(Path.Combine(raiz, "005_DradaRen")))
                raiz = Path.GetDirectoryName(raiz.TrimEnd(Path.DirectorySeparatorChar));

            int portaLicenca = PortaLivre();
            string zentaTor = Path.Combine(Pasta, "ZentaTor.xml");
            File.WriteAllText(zentaTor, Regex.Replace(File.ReadAllText(zentaTor),
                "<servicoLicencaPorta>.*</servicoLicencaPorta>", $"<servicoLicencaPorta>{portaLicenca}</servicoLicencaPorta>"));

            Recriar(raiz, Pasta);
            var pdv = new Objetos.Pdv(new EmpresaService().Obter())
            { dataHoraInstalacao = DateTime.Now, dataUltimaVerificacaoAtualizacaoLicenca = DateTime.Today };
            new PdvService().Salvar(pdv);
            Pdv = pdv.id;

            servidorLicenca = Process.Start(new ProcessStartInfo("python3",
                $"\"{Path.Combine(raiz, "stubs", "Licenca", "servidor_licenca.py")}\" {portaLicenca}")
            { UseShellExecute = false, RedirectStandardError = true });
            servidorLicenca.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (requisicoesLicenca) requisicoesLicenca.Add(e.Data); };
            servidorLicenca.BeginErrorReadLine();
            AguardarPorta("127.0.0.1", portaLicenca);

            var configuracao = ConfigurationManager.OpenExeConfiguration(Path.Combine(Pasta, "DradaRen.exe")).AppSettings.Settings;
            string ip = configuracao["ipServico"].Value;
            int porta = int.Parse(configuracao["portaServico"].Value);
            UrlServico = $"http://{ip}:{porta}/selnevex";
            servico = Process.Start(new ProcessStartInfo("mono-service",
                $"--no-daemon -l:{Path.Combine(Path.GetTempPath(), $"DradaRen.{Guid.NewGuid()}.lock")} -d:{Pasta} DradaRen.exe")
            { UseShellExecute = false });
            AguardarPorta(ip, porta);
        }

        public static void Recriar(string raiz, string pasta)
        {
            Executar("bash", $"\"{Path.Combine(raiz, "005_DradaRen", "db", "criar_banco.sh")}\" \"{pasta}\"");
            // O banco recriado derruba as conexões que testes anteriores deixaram no pool deste processo.
            Npgsql.NpgsqlConnection.ClearAllPools();
        }

        /// <summary>Linhas que o servidor de licenças registrou (uma por requisição recebida).</summary>
        public string[] RequisicoesLicenca()
        {
            lock (requisicoesLicenca) return requisicoesLicenca.ToArray();
        }

        private static int PortaLivre()
        {
            var escuta = new TcpListener(IPAddress.Loopback, 0);
            escuta.Start();
            int porta = ((IPEndPoint)escuta.LocalEndpoint).Port;
            escuta.Stop();
            return porta;
        }

        private static void AguardarPorta(string ip, int porta)
        {
            for (int tentativa = 0; tentativa < 150; tentativa++)
            {
                try
                {
                    using (new TcpClient(ip, porta))
                        return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(200);
                }
            }
            throw new Exception($"Nada atende em {ip}:{porta}");
        }

        private static void Executar(string programa, string argumentos)
        {
            var processo = Process.Start(new ProcessStartInfo(programa, argumentos)
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            var erros = processo.StandardError.ReadToEndAsync();
            string saida = processo.StandardOutput.ReadToEnd();
            processo.WaitForExit();
            if (processo.ExitCode != 0)
                throw new Exception($"{programa} {argumentos} falhou: {saida}{erros.Result}");
        }

        public void Dispose()
        {
            foreach (Process processo in new[] { servico, servidorLicenca })
                if (!processo.HasExited)
                    processo.Kill();
        }
    }

    [CollectionDefinition("BDEvleVia")]
    public class ColecaoBanco : ICollectionFixture<BancoDradaRen> { }

    /// <summary>
    /// As coleções que não sobem o serviço começam também de um banco recriado: os testes de outros projetos
    /// (SelneVex) alteram o mesmo "BDEvleVia".
    /// </summary>
    public class BancoRecriado
    {
        public BancoRecriado()
        {
            BancoDradaRen.Recriar(NfceApoio.Raiz(), AppDomain.CurrentDomain.BaseDirectory);
        }
    }

    [CollectionDefinition("Nfce")]
    public class ColecaoNfce : ICollectionFixture<BancoRecriado> { }

    [CollectionDefinition("Sat")]
    public class ColecaoSat : ICollectionFixture<BancoRecriado> { }
}
