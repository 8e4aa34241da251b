/*
 * Drives the configuration form tab by tab. Each test opens a ConfigTela, fills controls, fires
 * the form's own handlers by name through Clicar, and checks the messages those handlers return.
 * It then reads the saved rows back through the domain services. Every test shares the
 * BancoSelneVex class fixture, so tests find their own rows by unique values or by ids taken
 * before and after a save. Tests that start external processes (mono-service, Python servers, a
 * shell script) stop them in finally blocks. Tests that change ZentaTor.xml first call
 * GuardarZentaTor and run the returned action at the end to put the file back.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DradaRen.Entidades;
using DradaRen.Excecoes;
using DradaRen.Objetos;
using DradaRen.Objetos.Enums;
using DradaRen.Persistencia.Servicos;
using Xunit;
using Pdv = DradaRen.Objetos.Pdv;

namespace SelneVex.Tests
{
    /// <summary>
    /// Abas de configuração do SelneVex, uma prova por aba pelos eventos do próprio formulário:
    /// preenche, clica, lê o banco de volta; e um engano que a aba recusa.
    /// </summary>
    public class ConfigAbasTests : IClassFixture<BancoSelneVex>
    {
        /// <summary>
        /// Passes when any returned message contains the text as a substring. On failure, the
        /// assertion lists every message joined by " | " so the actual dialog text is visible.
        /// </summary>
        private static void Contem(List<string> dialogos, string texto) =>
            Assert.True(dialogos.Any(d => d.Contains(texto)), $"\"{texto}\" não apareceu em: {string.Join(" | ", dialogos)}");

        [Fact]
        public void Empresa_ConsultaCidadeSalvaERecusaCrtNaoEscolhidoEPastaInetpub()
        {
            using (var tela = new ConfigTela())
            {
                // Typing the municipal code and sending Enter through the KeyPress handler
                // triggers the city lookup, whose result must show in txbCidade.
                tela.Texto("txbCodigoMunicipio", "4113700");
                tela.Clicar("txbCodigoMunicipio_KeyPress", new KeyPressEventArgs((char)Keys.Enter));
                Assert.Equal("Londrina", tela.C<Control>("txbCidade").Text);

                tela.Texto("txbRazaoSocial", "RAZAO ALTERADA LTDA");
                // The CEP is typed with its mask and the Validated handler runs before saving. The
                // stored value is asserted as digits only, "86010000".
                tela.Texto("txbCep", "86.010-000");
                tela.Clicar("txbCep_Validated");
                Contem(tela.Clicar("btnEmpresaSalvar_Click"), "Empresa salva com sucesso");
                Empresa salva = new EmpresaService().Obter();
                Assert.Equal("RAZAO ALTERADA LTDA", salva.razaoSocial);
                Assert.Equal(4113700, salva.cidade.codigoIbge);
                Assert.Equal("86010000", salva.cep);

                // "Selecionar ..." no CRT não se grava.
                tela.C<ComboBox>("cbxCRT").SelectedIndex = 0;
                // With CRT at index 0, the save is clicked but no message is checked; the proof of
                // refusal is that razaoSocial still holds the earlier value.
                tela.Texto("txbRazaoSocial", "NAO GRAVA");
                tela.Clicar("btnEmpresaSalvar_Click");
                Assert.Equal("RAZAO ALTERADA LTDA", new EmpresaService().Obter().razaoSocial);

                // A real directory named inetpub is created under temp, so the dialog's path
                // exists. The handler must still refuse it, mention inetpub and leave txbDiretorio
                // empty.
                string inetpub = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "inetpub")).FullName;
                tela.C<FolderBrowserDialog>("fbdDiretorio").SelectedPath = inetpub;
                Contem(tela.Clicar("btnSelecionarDiretorio_Click"), "inetpub");
                Assert.Equal("", tela.C<Control>("txbDiretorio").Text);
            }
        }

        [Fact]
        public void Impressoras_SalvaEditaExcluiERecusaPdfSemDiretorio()
        {
            using (var tela = new ConfigTela())
            {
                // Cancel runs first so the printer fields start from whatever state the cancel
                // handler leaves.
                tela.Clicar("btnImpressoraCancelar_Click");
                tela.C<ComboBox>("cbxImpressoraFabricante").SelectedItem = "DARUMA";
                tela.Texto("txbImpressoraPorta", "COM9");
                tela.Texto("txbImpressoraNumeroColunas", "40");
                tela.C<CheckBox>("chkImpressaoPDF").Checked = true;
                // PDF printing checked without a PDF directory must be refused before anything is
                // written.
                Contem(tela.Clicar("btnImpressoraSalvar_Click"), "Informe o diretório dos PDFs");

                tela.Texto("txbImpressoraDiretorioPDF", "/var/tmp/DradaRen/PDFs");
                Contem(tela.Clicar("btnImpressoraSalvar_Click"), "Impressora salva com sucesso");
                // Single also asserts that exactly one printer uses port COM9, so the deletion
                // further down must succeed for a rerun on the same database.
                Impressora salva = new ImpressoraService().Listar().Single(i => i.porta == "COM9");
                Assert.Equal("DARUMA", salva.fabricante);
                Assert.True(salva.impressaoPdf);
                Assert.Equal(40, salva.numeroColunas);

                // Double-clicking the selected row loads it into the edit fields. Its id in
                // txbImpressoraId makes the next save update that row, changing the column count
                // from 40 to 48.
                tela.SelecionarLinha<Impressora>("grdImpressoras", i => i.id == salva.id);
                tela.Clicar("grdImpressoras_DoubleClick");
                Assert.Equal(salva.id.ToString(), tela.C<Control>("txbImpressoraId").Text);
                tela.Texto("txbImpressoraNumeroColunas", "48");
                tela.Clicar("btnImpressoraSalvar_Click");
                Assert.Equal(48, new ImpressoraService().Obter(salva.id).numeroColunas);

                tela.SelecionarLinha<Impressora>("grdImpressoras", i => i.id == salva.id);
                tela.Clicar("btnImpressoraExcluir_Click");
                Assert.DoesNotContain(new ImpressoraService().Listar(), i => i.id == salva.id);

                // Parâmetros de impressão: a lista abre com os valores gravados e os grava de volta.
                Contem(tela.Clicar("btnConfigurarImpressoes_Click"), "Configurações de impressão salvas com sucesso");
                // The parameters button saves the values the list opened with, and the sangria
                // parameter is then expected to read "N".
                Assert.Equal("N", new ParametroService().Obter(MineTra.Constantes.PARAMETRO_IMPRIMIR_SANGRIA, true).valor);
            }
        }

        [Fact]
        public void Impressoras_ImpressaoTesteEImpressorasInstaladasPeloDrabeTo()
        {
            // DrabeTo como o README o inicia (mono-service), na porta do App.config dele que a impressora do seed usa.
            string pasta = Path.Combine(ConfigTela.Raiz(), "004_DrabeToFormularios", "bin", "Debug"), trava = Path.Combine(Path.GetTempPath(), $"DrabeTo.{Guid.NewGuid()}.lock");
            // --no-daemon keeps mono-service a direct child, so the finally block can kill it. The
            // per-run lock file keeps this instance from colliding with another one.
            Process drabeTo = Process.Start(new ProcessStartInfo("mono-service", $"--no-daemon -l:{trava} -d:{pasta} DrabeTo.exe") { UseShellExecute = false });
            string spool = $"/var/spool/cups-pdf/{Environment.UserName}";
            // PDFs already in the user's CUPS-PDF spool are recorded, so only a file produced by
            // this test counts later. A missing spool counts as empty.
            string[] antes = Directory.Exists(spool) ? Directory.GetFiles(spool, "*.pdf") : new string[0];
            try
            {
                using (var tela = new ConfigTela())
                {
                    // The seed printer on port "DrabeToPDF" supplies the IP and service port.
                    // AguardarPorta is called with that port before any request is sent.
                    Impressora impressora = new ImpressoraService().Listar().First(i => i.porta == "DrabeToPDF");
                    ConfigTela.AguardarPorta(int.Parse(impressora.portaServico));
                    tela.Texto("txbImpressoraIp", impressora.ip);
                    tela.Texto("txbImpressoraPortaServico", impressora.portaServico);
                    // The query lists the printers installed on the DrabeTo host, and DrabeToPDF
                    // must be among the returned messages.
                    Contem(tela.Clicar("btnConsultaImpressoras_Click"), "DrabeToPDF");

                    tela.SelecionarLinha<Impressora>("grdImpressoras", i => i.id == impressora.id);
                    List<string> teste = tela.Clicar("btnImpressoraTestarImpressao_Click");
                    // Sob o Mono a resposta da primeira impressão às vezes não chega ao cliente no prazo (a página sai);
                    // uma segunda tentativa tem de responder.
                    if (teste.Any(d => d.Contains("timed out")))
                        teste = tela.Clicar("btnImpressoraTestarImpressao_Click");
                    Contem(teste, "Impressão de teste enviada");
                    // Polls up to 150 times at 100 ms, about 15 seconds, until a PDF that was not
                    // in the earlier list appears in the spool.
                    for (int espera = 0; espera < 150 && Directory.GetFiles(spool, "*.pdf").Except(antes).Count() == 0; espera++)
                        System.Threading.Thread.Sleep(100);
                    Assert.NotEmpty(Directory.GetFiles(spool, "*.pdf").Except(antes));
                }
            }
            finally
            {
                // Kill is only attempted if the process is still running. The lock file is removed
                // so a later start is not blocked by it.
                if (!drabeTo.HasExited) drabeTo.Kill();
                File.Delete(trava);
            }
        }

        [Fact]
        public void Series_RotulosDosModelosSalvaEditaExcluiERecusaSerieVazia()
        {
            using (var tela = new ConfigTela())
            {
                ComboBox modelo = tela.C<ComboBox>("cbxSerieModeloDocumento");
                // The model combo must list exactly these labels in this order, with the
                // "Selecionar ..." entry first.
                Assert.Equal(new object[] { "Selecionar ...", "55 - NF-e", "65 - NFC-e", "59 - SAT" }, modelo.Items.Cast<object>().ToArray());

                modelo.SelectedItem = "65 - NFC-e";
                tela.Texto("txbNumeroNota", "10");
                // A number without a series must be refused, and the series is filled in next.
                Contem(tela.Clicar("btnSerieSalvar_Click"), "Informação é obrigatória");

                tela.Texto("txbSerieNFCe", "7");
                Contem(tela.Clicar("btnSerieSalvar_Click"), "Série salva com sucesso");
                // The saved row is fetched by model 65 and series 7. Saving also refreshes the PDV
                // tab's NFC-e series combo, which must now hold it.
                SerieDocumento serie = new SerieDocumentoService().ObterPorModeloSerie(65, 7);
                Assert.Equal(10, serie.numero);
                Assert.Contains(tela.C<ComboBox>("cbxPdvSerieNfce").Items.Cast<object>(), s => (s as SerieDocumento)?.id == serie.id);

                tela.SelecionarLinha<SerieDocumento>("grdSerieNFCe", s => s.id == serie.id);
                // Enter on the grid loads the selected row for editing, so the model combo shows
                // its label and the next save changes the number from 10 to 20.
                tela.Clicar("grdSerieNFCe_KeyDown", new KeyEventArgs(Keys.Enter));
                Assert.Equal("65 - NFC-e", modelo.Text);
                tela.Texto("txbNumeroNota", "20");
                tela.Clicar("btnSerieSalvar_Click");
                Assert.Equal(20, new SerieDocumentoService().Obter(serie.id).numero);

                // A série salva é a última linha: a grade recarregada fica mais curta e a recarga segue até o combo do PDV.
                tela.SelecionarLinha<SerieDocumento>("grdSerieNFCe", s => s.id == serie.id);
                Assert.DoesNotContain(tela.Clicar("btnSerieExcluir_Click"), d => d.Contains("out of the range"));
                // The deleted series must be gone both from the database and from the PDV combo,
                // proving the reload reached that combo.
                Assert.DoesNotContain(new SerieDocumentoService().Listar(), s => s.id == serie.id);
                Assert.DoesNotContain(tela.C<ComboBox>("cbxPdvSerieNfce").Items.Cast<object>(), s => (s as SerieDocumento)?.id == serie.id);
            }
        }

        [Fact]
        public void Pdvs_SalvaEditaExcluiERecusaSemSerie_RequisicoesEmArquivoELicencaRecusadaPeloServidor()
        {
            using (var tela = new ConfigTela())
            {
                // Sem a série NFC-e o PDV não se grava; o número vem da sequência.
                Contem(tela.Clicar("btnPdvSalvar_Click"), "Informação é obrigatória");
                // The PDV number comes from a sequence, so ids are recorded before saving. The new
                // PDV is then the single id not in that list.
                List<int> antes = new PdvService().Listar().Select(p => p.id).ToList();
                tela.C<ComboBox>("cbxPdvSerieNfce").SelectedItem = tela.C<ComboBox>("cbxPdvSerieNfce").Items.Cast<SerieDocumento>().First();
                Contem(tela.Clicar("btnPdvSalvar_Click"), "PDV salvo com sucesso");
                Pdv pdv = new PdvService().Listar().Single(p => !antes.Contains(p.id));
                Assert.Equal(65, pdv.serieNfce.modelo);
                int numero = pdv.id;

                tela.SelecionarLinha<Pdv>("grdPdv", p => p.id == numero);
                // Editing must load both the id and the PDV's NFC-e series back into their
                // controls.
                tela.Clicar("btnPdvEditar_Click");
                Assert.Equal(numero.ToString(), tela.C<Control>("txbPdvId").Text);
                Assert.Equal(pdv.serieNfce.id, (tela.C<ComboBox>("cbxPdvSerieNfce").SelectedItem as SerieDocumento)?.id);
                // Index 1 of the printer combo is chosen, and the save must then store a non-null
                // printer.
                tela.C<ComboBox>("cbxPdvImpressora").SelectedIndex = 1;
                tela.Clicar("btnPdvSalvar_Click");
                Assert.NotNull(new PdvService().Obter(numero).impressora);

                // Requisições: um arquivo por PDV na pasta escolhida; um retorno que não é licença não se importa.
                string pasta = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "licencas-" + Guid.NewGuid())).FullName;
                tela.C<FolderBrowserDialog>("fbdDiretorio").SelectedPath = pasta;
                Contem(tela.Clicar("btnPdvGerarRequisicoes_Click"), "Requisições geradas com sucesso");
                // The request file name is "PDV", then the digits shown, then the PDV id padded to
                // four digits; for id 3 that gives PDV112223330001810003.REQ.
                Assert.True(File.Exists(Path.Combine(pasta, $"PDV11222333000181{numero:0000}.REQ")));
                // A .RET file with the same base name but no license content is written. The
                // import must name it invalid, with the id padded to three digits, for example
                // "PDV: 003 - Licença PDV112223330001810003.RET inválida".
                File.WriteAllText(Path.Combine(pasta, $"PDV11222333000181{numero:0000}.RET"), "nao e uma licenca");
                Contem(tela.Clicar("btnImportarLicencas_Click"), $"PDV: {numero:000} - Licença PDV11222333000181{numero:0000}.RET inválida");
                Assert.Null(new PdvService().Obter(numero).GetLicenca());

                // Exclusão pela grade: os PDVs do SAT do seed. (Ficam dois PDVs: SolucaoFiscal.AtualizarLicencaAutomatico
                // não fecha a resposta do servidor de licenças e o Mono não abre uma terceira conexão com ele.)
                foreach (Pdv sat in new PdvService().Listar().Where(p => p.equipamento != null).ToList())
                {
                    tela.SelecionarLinha<Pdv>("grdPdv", p => p.id == sat.id);
                    tela.Clicar("btnPdvExcluir_Click");
                    Assert.DoesNotContain(new PdvService().Listar(), p => p.id == sat.id);
                }

                // Atualização online: o substituto do servidor de licenças recusa; o PDV segue sem licença.
                int porta = ConfigTela.PortaLivre();
                Action restaurar = ConfigTela.GuardarZentaTor();
                var recebidas = new List<string>();
                Process licenca = ConfigTela.IniciarSubstituto("python3", $"\"{Path.Combine(ConfigTela.Raiz(), "stubs", "Licenca", "servidor_licenca.py")}\" {porta}", porta);
                try
                {
                    // Standard error lines arrive on another thread, so both the handler and the
                    // later assertion lock the list.
                    licenca.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (recebidas) recebidas.Add(e.Data); };
                    // The license service port is saved through the configuration tab, and
                    // UnificarZentaTor is called before the update, as in the SAT test below.
                    tela.Texto("txbPortaServicoLicenca", porta.ToString());
                    Contem(tela.Clicar("btnConfSalvar_Click"), "Configurações salvas com sucesso");
                    ConfigTela.UnificarZentaTor();
                    // The refusal must show as a PDV without a license. The server's error output
                    // must show it received a request mentioning licencaPdv.
                    Contem(tela.Clicar("btnAtualizarLicencas_Click"), "não possui licença");
                    lock (recebidas) Assert.Contains(recebidas, r => r.Contains("licencaPdv"));
                    Assert.Null(new PdvService().Obter(numero).GetLicenca());
                }
                finally
                {
                    // The server is stopped and ZentaTor.xml restored even when an assertion
                    // failed.
                    licenca.Kill();
                    restaurar();
                }

            }
        }

        [Fact]
        public void Configuracao_TestaBancoFazBackupEPassaParaSat_EquipamentosSalvaEditaExclui()
        {
            // The form writes ZentaTor.xml beside the test binaries. The whole test runs inside a
            // try whose finally restores it.
            string zentaTor = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZentaTor.xml");
            Action restaurar = ConfigTela.GuardarZentaTor();
            try
            {
                using (var tela = new ConfigTela())
                {
                    Contem(tela.Clicar("btnConfiguracoesTestarComunicacao_Click"), "realizada com sucesso");
                    string porta = tela.C<Control>("txbConfBancoPorta").Text;
                    // Port 1 makes the connection test fail. The original port is put back in the
                    // textbox before continuing.
                    tela.Texto("txbConfBancoPorta", "1");
                    Contem(tela.Clicar("btnConfiguracoesTestarComunicacao_Click"), "Falha na comunicação com o banco de dados");
                    tela.Texto("txbConfBancoPorta", porta);

                    string lido = File.ReadAllText(zentaTor);
                    // Backup reads the port from the file rather than the textbox. Rewriting
                    // bancoPorta to 1 makes pg_dump exit with code 1, and the file is restored
                    // right after.
                    File.WriteAllText(zentaTor, lido.Replace($"<bancoPorta>{porta}</bancoPorta>", "<bancoPorta>1</bancoPorta>"));
                    Contem(tela.Clicar("btnGerarBackup_Click"), "o pg_dump terminou com o código 1");
                    File.WriteAllText(zentaTor, lido);

                    string backup = tela.C<Control>("txbConfDiretorioBackup").Text;
                    // The start time is taken one second back, so a backup stamped just before Now
                    // still passes the >= check.
                    DateTime inicio = DateTime.Now.AddSeconds(-1);
                    Contem(tela.Clicar("btnGerarBackup_Click"), "Backup realizado com sucesso");
                    // Some .backup file in the configured directory must be written since the
                    // start time and be non-empty.
                    Assert.Contains(Directory.GetFiles(backup, "*.backup"), arquivo => File.GetLastWriteTime(arquivo) >= inicio && new FileInfo(arquivo).Length > 0);

                    // Choosing SAT and saving must write <solucao>SAT</solucao> into ZentaTor.xml.
                    tela.C<ComboBox>("cbxConfConvenio").SelectedItem = TSolucao.SAT;
                    Contem(tela.Clicar("btnConfSalvar_Click"), "Configurações salvas com sucesso");
                    ConfigTela.UnificarZentaTor();
                    Assert.Contains("<solucao>SAT</solucao>", File.ReadAllText(zentaTor));
                }
                // A fresh form is opened so its tabs reflect the saved SAT solution, and the
                // equipment tab must now be in tbcManager.
                using (var tela = new ConfigTela())
                {
                    Assert.Contains(tela.C<TabPage>("tpgEquipamento"), tela.C<TabControl>("tbcManager").TabPages.Cast<TabPage>());

                    // Equipamentos: Nitere grava a porta no SYGMASAT.INI da pasta do programa, sem perder as outras chaves.
                    string sygmaSat = MineTra.Funcoes.ObterDiretorioLocal() + "SYGMASAT.INI";
                    // The INI is seeded with Velocidade so the test can check that saving the port
                    // keeps the other keys.
                    File.WriteAllText(sygmaSat, "[Sistema]\r\nPorta=COM1\r\nVelocidade=115200\r\n");
                    tela.C<ComboBox>("cbxEquipamentoFabricante").SelectedItem = TSat.NITERE;
                    // The port is typed in lowercase. The INI and the reloaded textbox are both
                    // expected to hold "COM5".
                    tela.Texto("txbEquipamentoPorta", "com5");
                    tela.Texto("txbEquipamentoAssinaturaVinculada", "ASSINATURA");
                    // Without an activation code the save is refused, and the code is filled in
                    // next.
                    Contem(tela.Clicar("btnEquipamentoSalvar_Click"), "Código de ativação deve estar preenchido");
                    tela.Texto("txbEquipamentoCodigoAtivacao", "12345678");
                    Contem(tela.Clicar("btnEquipamentoSalvar_Click"), "Equipamento salvo com sucesso");
                    Equipamento equipamento = new EquipamentoService().Listar(false).Single(q => q.fabricante == TSat.NITERE);
                    Assert.Equal("12345678", equipamento.codigoAtivacao);
                    Assert.Contains("Porta=COM5", File.ReadAllText(sygmaSat));
                    Assert.Contains("Velocidade=115200", File.ReadAllText(sygmaSat));

                    tela.SelecionarLinha<Equipamento>("grdEquipamento", q => q.id == equipamento.id);
                    tela.Clicar("grdEquipamento_DoubleClick");
                    Assert.Equal("COM5", tela.C<Control>("txbEquipamentoPorta").Text);
                    Assert.Equal("ASSINATURA", tela.C<Control>("txbEquipamentoAssinaturaVinculada").Text);

                    // Status operacional e logs pelo substituto do SAT (libsatstub.so pelos <dllmap> do DradaRen.exe.config),
                    // posto ao lado do DradaRen.exe que o xunit carregou (a cópia de sombra, quando há).
                    string pastaDradaRen = Path.GetDirectoryName(typeof(DradaRen.Solucao.TipoSolucaoSat).Assembly.Location);
                    // The library is copied only when absent, so repeated runs reuse the copy
                    // already beside the loaded assembly.
                    if (!File.Exists(Path.Combine(pastaDradaRen, "libsatstub.so")))
                        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "libsatstub.so"), Path.Combine(pastaDradaRen, "libsatstub.so"));
                    // The status reply must include the serial line that the library returns.
                    Contem(tela.Clicar("btnEquipamentoConsultarStatus_Click"), "Série: 900012345");
                    Contem(tela.Clicar("btnEquipamentoExtrairLogs_Click"), "Log extraído com sucesso");
                    // Extracted SAT logs in the working directory are checked non-empty and
                    // deleted, so later runs do not see them.
                    foreach (string arquivo in Directory.GetFiles(Environment.CurrentDirectory, "LOG_SAT_*.txt"))
                    {
                        Assert.NotEmpty(File.ReadAllText(arquivo));
                        File.Delete(arquivo);
                    }

                    tela.SelecionarLinha<Equipamento>("grdEquipamento", q => q.id == equipamento.id);
                    // Deleting the last row must not raise an out-of-range message, and the
                    // equipment must be gone from the database.
                    Assert.DoesNotContain(tela.Clicar("btnEquipamentoExcluir_Click"), d => d.Contains("out of the range"));
                    Assert.DoesNotContain(new EquipamentoService().Listar(false), q => q.id == equipamento.id);
                }
            }
            finally
            {
                restaurar();
            }
        }

        [Fact]
        public void Configuracao_ReiniciaOServicoFiscalIniciadoComoOReadmeManda()
        {
            string pasta = AppDomain.CurrentDomain.BaseDirectory, trava = "/tmp/dradaren.lock";
            // The service port is read from the portaServico key of the appSettings add elements
            // in DradaRen.exe.config.
            int porta = int.Parse(System.Xml.Linq.XElement.Load(Path.Combine(pasta, "DradaRen.exe.config")).Descendants("add")
                .First(a => (string)a.Attribute("key") == "portaServico").Attribute("value").Value);
            // xvfb-run -a gives the service its own display, and mono-service records the
            // service's process id in the lock file.
            Process.Start(new ProcessStartInfo("xvfb-run", $"-a mono-service --no-daemon -l:{trava} DradaRen.exe") { UseShellExecute = false, WorkingDirectory = pasta });
            ConfigTela.AguardarPorta(porta);
            // The starting process id is kept to detect when a different process has taken over
            // the lock file.
            string pid = File.ReadAllText(trava).Trim();
            try
            {
                using (var tela = new ConfigTela())
                    Contem(tela.Clicar("btnReiniciarServico_Click"), "Serviço reiniciado com sucesso");
                // Waits up to 15 seconds while the lock file is missing, empty or still holds the
                // old id.
                for (int espera = 0; espera < 150 && (!File.Exists(trava) || File.ReadAllText(trava).Trim() == pid || File.ReadAllText(trava).Trim() == ""); espera++)
                    System.Threading.Thread.Sleep(100);
                Assert.NotEqual(pid, File.ReadAllText(trava).Trim());
                // The old process must be gone, meaning it has no /proc entry.
                Assert.False(Directory.Exists($"/proc/{pid}"));
                ConfigTela.AguardarPorta(porta);
                // De volta sob um Xvfb próprio, como o README o inicia: o relatório do contabilista é um formulário.
                string pai = File.ReadAllText($"/proc/{File.ReadAllText(trava).Trim()}/stat").Split(')')[1].Split(' ')[2];
                Assert.Contains("xvfb-run", File.ReadAllText($"/proc/{pai}/cmdline"));
            }
            finally
            {
                // Whatever process id is in the lock file at the end is killed, then the file is
                // removed.
                if (File.Exists(trava))
                    Process.Start("kill", File.ReadAllText(trava).Trim()).WaitForExit();
                File.Delete(trava);
            }
        }

        [Fact]
        public void ServicoNfce_ImportaCertificadoSalvaETestaComunicacaoComASefaz_RecusaSenhaErrada()
        {
            // O PFX de teste do projeto (scripts/certificado.sh, senha 1234).
            string pasta = Path.Combine(Path.GetTempPath(), "certificado-selnevex");
            // Standard output is read to the end before WaitForExit, so a full pipe cannot stall
            // the script.
            var script = Process.Start(new ProcessStartInfo("bash", $"\"{Path.Combine(ConfigTela.Raiz(), "scripts", "certificado.sh")}\" \"{pasta}\"")
            { UseShellExecute = false, RedirectStandardOutput = true });
            script.StandardOutput.ReadToEnd();
            script.WaitForExit();
            string pfx = Path.Combine(pasta, "certificado.pfx");
            // The script also writes the certificate's serial, which is used to pick that
            // certificate in the combo.
            string serial = File.ReadAllText(Path.Combine(pasta, "serial.txt")).Trim();

            int porta = ConfigTela.PortaLivre();
            Process sefaz = ConfigTela.IniciarSubstituto("python3", $"\"{Path.Combine(ConfigTela.Raiz(), "stubs", "Sefaz", "sefaz.py")}\" {porta}", porta);
            try
            {
                // As URLs da SEFAZ (as que a janela de URLs edita) apontam para o substituto.
                var urls = new SefazUrlService();
                // Every SEFAZ URL containing ":8090/" is redirected to the free port and saved.
                // URLs without that text are saved unchanged.
                foreach (SefazUrl url in urls.Listar())
                {
                    url.url = url.url.Replace(":8090/", $":{porta}/");
                    urls.Salvar(url);
                }

                using (var tela = new ConfigTela())
                {
                    tela.Texto("txbServicoCaminhoCertificado", pfx);
                    tela.Texto("txbServicoSenhaCertificado", "errada");
                    // A wrong password must be refused before the right one is tried.
                    Contem(tela.Clicar("btnServicoImportarCertificado_Click"), "Não foi possível importar o certificado");
                    tela.Texto("txbServicoSenhaCertificado", "1234");
                    Contem(tela.Clicar("btnServicoImportarCertificado_Click"), "Certificado importado com sucesso");
                    ComboBox certificados = tela.C<ComboBox>("cbxCertificadoDigital");
                    // Single requires exactly one imported certificate with this serial in the
                    // combo.
                    certificados.SelectedItem = certificados.Items.Cast<CertificadoDigital>().Single(c => c.serial == serial);

                    tela.Texto("txbServicoNaturezaOperacao", "VENDA AO CONSUMIDOR");
                    Contem(tela.Clicar("btnServicoSalvar_Click"), "Configurações do serviço salvas com sucesso");
                    ConfiguracaoServico salva = new ConfiguracaoServicoService().Obter();
                    Assert.Equal("VENDA AO CONSUMIDOR", salva.naturezaOperacao);
                    Assert.Equal(serial, salva.certificado.serial);

                    // The communication test must return the status text given by the Python
                    // server.
                    Contem(tela.Clicar("btnServicoTestarComunicacao_Click"), "Servico em Operacao");
                }
            }
            finally
            {
                sefaz.Kill();
            }
        }

        [Fact]
        public void Email_SalvaEnviaTesteAoColetorSmtpExcluiERecusaServidorVazio()
        {
            int porta = ConfigTela.PortaLivre();
            // A Maildir with cur, new and tmp is created, because aiosmtpd's Mailbox handler
            // delivers into it.
            string caixa = Path.Combine(Path.GetTempPath(), "smtp-" + Guid.NewGuid());
            foreach (string sub in new[] { "cur", "new", "tmp" })
                Directory.CreateDirectory(Path.Combine(caixa, sub));
            Process smtp = ConfigTela.IniciarSubstituto("/usr/bin/python3", $"-m aiosmtpd -n -l 127.0.0.1:{porta} -c aiosmtpd.handlers.Mailbox {caixa}", porta);
            try
            {
                using (var tela = new ConfigTela())
                {
                    // An empty server field must be refused.
                    tela.Texto("txbServidorEmail", "");
                    Contem(tela.Clicar("btnEmailSalvar_Click"), "Informação é obrigatória");

                    tela.Texto("txbServidorEmail", "127.0.0.1");
                    tela.Texto("txbPortaEmail", porta.ToString());
                    tela.Texto("txbUsuarioEmail", "loja@localhost");
                    tela.Texto("txbSenhaEmail", "senha");
                    Contem(tela.Clicar("btnEmailSalvar_Click"), "Email salvo com sucesso");
                    // The port is stored as text, so the comparison is against the string form.
                    Assert.Equal(porta.ToString(), new ConfiguracaoEmailService().Obter().porta);

                    Contem(tela.Clicar("btnEmailTestarConexaoEmail_Click"), "realizada com sucesso");
                    Contem(tela.Clicar("btnEmailTestarEnvioEmail_Click"), "Email de teste enviado para loja@localhost");
                    // Delivered mail lands in the Maildir's new folder.
                    Assert.NotEmpty(Directory.GetFiles(Path.Combine(caixa, "new")));

                    tela.Clicar("btnEmailExcluir_Click");
                    // Once the configuration is deleted, Obter throws InexistenteException instead
                    // of returning an empty one.
                    Assert.Throws<InexistenteException>(() => new ConfiguracaoEmailService().Obter());
                }
            }
            finally
            {
                smtp.Kill();
            }
        }

        [Fact]
        public void CadastrosFormasAliquotasAdquirentesPosUsuarios_SalvamEditamERecusamCampoVazio()
        {
            using (var tela = new ConfigTela())
            {
                Contem(tela.Clicar("btnFormaSalvar_Click"), "Informação é obrigatória");
                tela.Texto("txbFormaDescricao", "VALE TESTE");
                ComboBox tipo = tela.C<ComboBox>("cbxFormaTipo");
                // The payment type is picked by its id "10" among the combo's items.
                tipo.SelectedItem = tipo.Items.Cast<TipoFormaPagamento>().Single(t => t.id == "10");
                Contem(tela.Clicar("btnFormaSalvar_Click"), "Forma de pagamento salva com sucesso");
                FormaPagamento forma = new FormaPagamentoService().Listar().Single(f => f.descricao == "VALE TESTE");
                tela.SelecionarLinha<FormaPagamento>("grdFormasPagamento", f => f.id == forma.id);
                tela.Clicar("btnFormaEditar_Click");
                Assert.Equal(forma.id.ToString(), tela.C<Control>("txbFormaId").Text);

                Contem(tela.Clicar("btnAliquotaSalvar_Click"), "Informação é obrigatória");
                // The value is typed with a comma, and the row is found as 4.5m.
                tela.Texto("txbAliquotaValor", "4,5");
                Contem(tela.Clicar("btnAliquotaSalvar_Click"), "Alíquota salva com sucesso");
                Aliquota aliquota = new AliquotaService().Listar().Single(a => a.valor == 4.5m);
                tela.SelecionarLinha<Aliquota>("grdAliquotas", a => a.id == aliquota.id);
                tela.Clicar("grdAliquotas_DoubleClick");
                Assert.Equal(aliquota.id.ToString(), tela.C<Control>("txbAliquotaId").Text);

                // Adquirentes e P.O.S. (abas do SAT no Ceará): o adquirente salvo entra no combo do P.O.S.
                Contem(tela.Clicar("btnAdquirenteSalvar_Click"), "Informação é obrigatória");
                tela.Texto("txbAdquirenteNome", "ADQUIRENTE SELNEVEX");
                // Generating the request key before saving must leave a non-empty chaveRequisicao
                // on the stored acquirer.
                tela.Clicar("btnAdquirenteGerarChaveRequisicao_Click");
                Contem(tela.Clicar("btnAdquirenteSalvar_Click"), "Adquirente salvo com sucesso");
                Adquirente adquirente = new AdquirenteService().Listar().Single(a => a.nome == "ADQUIRENTE SELNEVEX");
                Assert.False(string.IsNullOrEmpty(adquirente.chaveRequisicao));
                tela.Texto("txbPosDescricao", "POS BALCAO");
                // A P.O.S. without serial and acquirer is refused. The new acquirer must then
                // appear in the P.O.S. combo.
                Contem(tela.Clicar("btnPosSalvar_Click"), "Serial e adquirente do P.O.S. devem estar preenchidos");
                tela.Texto("txbPosSerial", "SERIAL-SELNEVEX");
                ComboBox adquirentes = tela.C<ComboBox>("cbxPosAdquirente");
                adquirentes.SelectedItem = adquirentes.Items.Cast<Adquirente>().Single(a => a.id == adquirente.id);
                Contem(tela.Clicar("btnPosSalvar_Click"), "P.O.S. salvo com sucesso");
                Assert.Equal(adquirente.id, new PosService().Listar().Single(p => p.serial == "SERIAL-SELNEVEX").adquirente.id);

                tela.Texto("txbUsuarioLogin", "caixa");
                Contem(tela.Clicar("btnUsuarioSalvar_Click"), "Informação é obrigatória");
                tela.Texto("txbUsuarioSenha", "segredo");
                Contem(tela.Clicar("btnUsuarioSalvar_Click"), "Usuário salvo com sucesso");
                // The login is typed as "caixa" but read back as "CAIXA", and the password comes
                // back exactly as typed.
                Assert.Equal("segredo", new UsuarioService().Obter("CAIXA").senha);
                tela.SelecionarLinha<Usuario>("grdUsuarios", u => u.login == "CAIXA");
                // Editing the selected user and saving must replace the password, and the later
                // deletion must remove the login from the list.
                tela.Clicar("btnUsuarioEditar_Click");
                tela.Texto("txbUsuarioSenha", "outra");
                tela.Clicar("btnUsuarioSalvar_Click");
                Assert.Equal("outra", new UsuarioService().Obter("CAIXA").senha);
                tela.SelecionarLinha<Usuario>("grdUsuarios", u => u.login == "CAIXA");
                tela.Clicar("btnUsuarioExcluir_Click");
                Assert.DoesNotContain(new UsuarioService().Listar(), u => u.login == "CAIXA");
            }
        }
    }
}
