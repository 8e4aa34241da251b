/*
 * Main configuration and query window of the SelneVex point-of-sale manager. On load it
 * authenticates the user, fills the fixed combo boxes, then loads the local configuration and,
 * when the database answers, every data tab. It also decides which tabs exist from the chosen
 * solution type (SAT or NFC-e) and the configuration mode, and it locks the sales features unless
 * some PDV holds a current licence. Shared fields tie the steps together: conectadoBanco, empresa,
 * configuracao and configuracaoServico are set by the loaders and read by later steps, so the
 * loading order matters.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using MetroFramework.Forms;
using SelneVex.Utils;
using System.Xml.Linq;
using DradaRen.Utils;
using MineTra.Excecoes;
using DradaRen.Persistencia.Servicos;
using DradaRen.Entidades;
using DradaRen.Objetos;
using DradaRen.Solucao;
using MineTra.Objetos;
using static DradaRen.Utils.ObjectFactory;
using Funcoes = DradaRen.Utils.Funcoes;
using MineTra;
using DradaRen.Objetos.Enums;
using Aliquota = DradaRen.Entidades.Aliquota;
using DradaRen.Excecoes;
using FormaEmissao = DradaRen.Objetos.FormaEmissao;

namespace SelneVex.Formularios
{
    public partial class FrmPrincipal : MetroForm
    {
        /// <summary>
        /// Receives the logged user and the initial configuration mode; the mode can be replaced
        /// after authentication in the Load handler.
        /// </summary>
        public FrmPrincipal(Usuario usuario, bool modoConfiguracoes)
        {
            InitializeComponent();
            // Runs after InitializeComponent so Size holds the designer size being compared
            // against the screen.
            ValidarResolucao();
            // Resetting this flag makes the first ValidarVersaoBanco call in this form's life
            // actually query the database.
            versaoValidada = false;
            this.usuario = usuario;
            this.modoConfiguracoes = modoConfiguracoes;
        }

        private void FrmPrincipal_Load(object sender, EventArgs e)
        {
            try
            {
                // Authentication comes first; if it fails the application exits and nothing else
                // is loaded.
                Autenticacao autenticacao = new FrmAutenticacao().RealizarAutenticacao(usuario);
                if (!autenticacao.autenticado)
                {
                    Application.Exit();
                    return;
                }

                Text = $"SelneVex - {DradaRen.Utils.Funcoes.ObterVersaoAplicativo()} - Usuário: {autenticacao.usuario.login}";
                // The authentication result overrides the mode passed to the constructor, so it
                // decides which tabs ConfigurarAbasEspecificas adds.
                modoConfiguracoes = autenticacao.modoConfiguracoes;
                // The fixed combos are filled before CarregarDados because the loaders select
                // items inside them; for example CarregarTipoSolucao can only pick a solution
                // already in cbxConfConvenio, and CarregarAbaConfiguracaoServico sets
                // cbxFormaEmissao.SelectedItem.
                CarregarConcentrador();
                CarregarComboConvenio();
                CarregarComboImpressoraFabricante();
                CarregarComboImpressoraModelo();
                CarregarCombo(GetFormasEmissao(), this.cbxFormaEmissao, opcaoPadraoCarregado: false);
                CarregarComboIntegracaoPagamento();
                CarregarDados(true);
            }
            catch (Exception ex)
            {
                // Any failure during start-up is only shown as a message; the form stays open with
                // whatever was loaded before the exception.
                Utils.Funcoes.ExibirMensagem(this, $"Falha na inicialização. {ex.Message}", MessageBoxIcon.Hand);
            }
        }

        private void chkCertificadoTipoA3_CheckedChanged(object sender, EventArgs e)
        {
            ValidarConfiguracaoCertificadoA3();
        }

        /// <summary>
        /// Keeps the A3 inputs in step with the checkbox: unchecking disables them and also clears
        /// the directory and the log flag, so no stale A3 settings remain.
        /// </summary>
        private void ValidarConfiguracaoCertificadoA3()
        {
            txtDiretorioIntegracaoA3.Enabled = chkCertificadoTipoA3.Checked;
            chkGravarLogA3.Enabled = chkCertificadoTipoA3.Checked;
            if (!chkCertificadoTipoA3.Checked)
            {
                txtDiretorioIntegracaoA3.Clear();
                chkGravarLogA3.Checked = false;
            }
        }

        /// <summary>
        /// Returns true without a query when there is no database connection or when a previous
        /// call already passed; the result is cached in versaoValidada, so the version is checked
        /// at most once per successful validation. On failure it shows the service message and
        /// returns false, which CarregarDados turns into a process exit.
        /// </summary>
        private bool ValidarVersaoBanco()
        {
            if (!conectadoBanco || versaoValidada)
                return true;

            Retorno result = new ParametroService().ValidarVersaoAplicacao();
            if (!result.ValidarSucessoRetorno())
            {
                Utils.Funcoes.ExibirMensagem(this, result.mensagem, MessageBoxIcon.Hand);
                return false;
            }

            versaoValidada = true;
            return true;
        }

        private void ValidarResolucao()
        {
            // If either dimension of the window exceeds the primary screen's working area (area
            // without the taskbar), the whole window is set to that working area, e.g. a 1366x768
            // form on a 1280x1024 screen becomes 1280 by the working height.
            if (Screen.PrimaryScreen.WorkingArea.Size.Height < Size.Height ||
                Screen.PrimaryScreen.WorkingArea.Size.Width < Size.Width)
            {
                log.Info($"Alterando Resolução Height:{Screen.PrimaryScreen.WorkingArea.Size.Height} - Width:{Screen.PrimaryScreen.WorkingArea.Size.Width}");
                Size = Screen.PrimaryScreen.WorkingArea.Size;
            }
        }

        /// <summary>
        /// The features stay enabled when at least one PDV has a licence that is present and not
        /// expired. The error message kept is the one from the last failing PDV, and it is shown
        /// only when no PDV passed.
        /// </summary>
        private void ValidarLicenca()
        {
            bool licencaValida = false;
            ValidacaoException erro = null;
            try
            {
                // If Listar throws, the finally block still runs with licencaValida false and erro
                // null: features are locked without a message and the exception continues to the
                // caller.
                foreach (Pdv pdv in new PdvService().Listar())
                {
                    Licenca licenca = pdv.GetLicenca();
                    if (licenca == null)
                    {
                        erro = new ValidacaoException($"O PDV {pdv.id}, não possui licença de uso. Atualize a licença para que todas as funcionalidade sejam liberadas.");
                        continue;
                    }
                    if (licenca.expiracao.ValidarDataMenor(DateTime.Now))
                    {
                        erro = new ValidacaoException($"A licença de uso do PDV {pdv.id}, encontra-se vencida. Atualize a licença para que todos funcionalidades seja liberadas.");
                        continue;
                    }
                    licencaValida = true;
                }
            }
            finally
            {
                // An empty PDV list leaves licencaValida false and erro null, so features are
                // locked silently.
                if (!licencaValida && erro != null)
                {
                    Utils.Funcoes.ExibirMensagem(this, erro.Message, MessageBoxIcon.Hand);
                }

                GerenciarFuncionalidadePermitidas(licencaValida);
            }
        }

        /// <summary>
        /// One switch for every sales, movement, accountant and number-disabling control group;
        /// false disables all of them together.
        /// </summary>
        private void GerenciarFuncionalidadePermitidas(bool liberar)
        {
            tlpRodapeVendas.Enabled = liberar;
            btnVendaConsultar.Enabled = liberar;
            flpMovimentacoes.Enabled = liberar;
            tlpContabilista.Enabled = liberar;
            btnConsultarPendenciaInutilizacao.Enabled = liberar;
            tlpInutilizacao.Enabled = liberar;
            flpAcoesVenda.Enabled = liberar;
            flpCancelarVendas.Enabled = liberar;
        }

        private SolucaoFiscal CriarSolucao(int modeloDocumento, int numeroPdv)
        {
            // Model 59 produces the SAT solution; every other model value, including unexpected
            // ones, produces the NFC-e solution.
            return modeloDocumento.Equals(59) ? (SolucaoFiscal)new TipoSolucaoSat(numeroPdv)
                                              : new TipoSolucaoNFCe(numeroPdv);
        }

        private bool EmpresaCeara()
        {
            // Null-safe: with no company loaded this is false, which hides the Ceará-only tabs and
            // MFE controls.
            return empresa != null && empresa.UtilizaMfe();
        }

        /// <summary>
        /// Clears the combo and adds the optional default entry first, so it sits at index 0.
        /// opcaoPadraoCarregado has effect only when opcaoPadrao is non-blank; otherwise no item is
        /// selected here.
        /// </summary>
        private void CarregarCombo<T>(List<T> itens, MetroFramework.Controls.MetroComboBox combo, string opcaoPadrao = "", bool opcaoPadraoCarregado = false)
        {
            combo.Items.Clear();
            if (!string.IsNullOrWhiteSpace(opcaoPadrao))
            {
                combo.Items.Add(opcaoPadrao);
                if (opcaoPadraoCarregado)
                {
                    combo.SelectedIndex = 0;
                }
            }
            foreach (T item in itens)
            {
                combo.Items.Add(item);
            }
        }

        /// <summary>
        /// SAT and NFC-e fields are mutually exclusive: true enables the SAT equipment fields and
        /// disables the NFC-e/NF-e series fields and the resend button, false does the reverse.
        /// </summary>
        private void AtivarModuloSat(bool ativar)
        {
            cbxPdvEquipamento.Enabled = ativar;
            cbxPdvSerieSat.Enabled = ativar;
            txbPdvUltimoSat.Enabled = ativar;
            cbxPdvSerieNfce.Enabled = !ativar;
            txbPdvUltimoNfce.Enabled = !ativar;
            cbxPdvSerieNfe.Enabled = !ativar;
            txbPdvUltimaNfe.Enabled = !ativar;
            btnReenviarVenda.Enabled = !ativar;
        }

        /// <summary>
        /// Adds the NFC-e service tab and its data only when active; nothing is removed when false
        /// because ConfigurarAbasEspecificas clears all tabs beforehand.
        /// </summary>
        private void ConfigurarAbaServicoNfce(bool ativar)
        {
            if (ativar)
            {
                tbcManager.TabPages.Add(tpgServicoNfce);
                AtivarModuloSat(false);
                CarregarAbaConfiguracaoServico();
            }
        }

        private void ConfigurarAbaEquipamento(bool ativar)
        {
            if (ativar)
            {
                tbcManager.TabPages.Add(tpgEquipamento);
                AtivarModuloSat(true);
                CarregarAbaEquipamento();
            }
        }

        /// <summary>
        /// Tabs are rebuilt from scratch in a fixed order, so their position follows the order of
        /// the Add calls. Configuration tabs appear only in configuration mode; the equipment tab
        /// only for SAT, the service tab only for NFC-e, and the acquirer, POS and
        /// payment-confirmation tabs only for SAT with a company that uses MFE.
        /// </summary>
        private void ConfigurarAbasEspecificas(TSolucao tipoSolucao)
        {
            tbcManager.TabPages.Clear();

            if (modoConfiguracoes)
            {
                tbcManager.TabPages.Add(tpgEmpresa);
                ConfigurarAbaEquipamento(tipoSolucao.Equals(TSolucao.SAT));
                tbcManager.TabPages.Add(tpgImpressora);
                tbcManager.TabPages.Add(tpgSerieDocumento);
                tbcManager.TabPages.Add(tpgPdv);
                tbcManager.TabPages.Add(tpgConfiguracao);
                ConfigurarAbaServicoNfce(tipoSolucao.Equals(TSolucao.NFCE));
                tbcManager.TabPages.Add(tpgEmail);
                tbcManager.TabPages.Add(tpgFormaPagamento);
                ConfigurarAbaAdquirente(tipoSolucao.Equals(TSolucao.SAT) && EmpresaCeara());
                ConfigurarAbaPos(tipoSolucao.Equals(TSolucao.SAT) && EmpresaCeara());
                tbcManager.TabPages.Add(tpgAliquota);
            }

            tbcManager.TabPages.Add(tpgConsultaMovimentacao);
            tbcManager.TabPages.Add(tpgConsultaVendas);
            // Number disabling has no tab for SAT.
            if (!tipoSolucao.Equals(TSolucao.SAT))
            {
                tbcManager.TabPages.Add(tpgInutilizacao);
            }
            ConfigurarAbaConfirmacaoPagamento(tipoSolucao.Equals(TSolucao.SAT) && EmpresaCeara());
            tbcManager.TabPages.Add(tpgContabilista);
            if (modoConfiguracoes)
            {
                tbcManager.TabPages.Add(tpgUsuario);
            }
        }

        private void BloquearCamposSAT(bool bloquearCampos)
        {
            txbEquipamentoCnpjSh.Enabled = !bloquearCampos;
            txbEquipamentoAssinaturaVinculada.Enabled = !bloquearCampos;
            txbEquipamentoCodigoAtivacao.Enabled = !bloquearCampos;
            txbEquipamentoVersaoLayout.Enabled = !bloquearCampos;
        }

        /// <summary>
        /// The SAT equipment fields are locked unless SAT is the selected solution; an empty
        /// selection also counts as not SAT and locks them.
        /// </summary>
        private void BloquearDesbloquearCamposSat()
        {
            BloquearCamposSAT(!TSolucao.SAT.Equals(cbxConfConvenio?.SelectedItem));
        }

        /// <summary>
        /// Pass true to reread the configuration from the application folder. Company and
        /// configuration tabs load even without a database; the rest need the connection.
        /// </summary>
        private void CarregarDados(bool carregarArquivo)
        {
            if (carregarArquivo)
            {
                configuracao = new Configuracao(Application.StartupPath);
            }

            CarregarAbaEmpresa();
            CarregarAbaConfiguracao();

            // A failed version check ends the whole process instead of only closing this form.
            if (!ValidarVersaoBanco())
            {
                Environment.Exit(Environment.ExitCode);
                return;
            }

            if (!conectadoBanco)
            {
                // Without a database an empty company replaces the current one so null-checks
                // elsewhere see an object, and no database tab is loaded or tab layout rebuilt.
                empresa = new Empresa();
                return;
            }

            CarregarAbaImpressora();
            CarregarAbaPdv();
            CarregarAbaFormasPagamento();
            CarregarAbaAliquota();
            CarregarAbaVenda();
            CarregarAbaEmail();
            CarregarAbaSerieDocumento();
            CarregarComboTipoFormasPagamento();
            CarregarAbaContabilista();
            CarregarAbaUsuario();
            ConfigurarAbasEspecificas(configuracao.tipoSolucao);

            // Checked again because loaders above (CarregarAbaEmail) can switch conectadoBanco to
            // false; then the licence check is skipped.
            if (conectadoBanco)
            {
                ValidarLicenca();
            }
        }

        private void LimparAliquota()
        {
            txbAliquotaId.Clear();
            txbAliquotaValor.Clear();
            chkAliquotaServico.Checked = false;
        }

        private void SelecionarPrimeiroElemento(ComboBox combo)
        {
            if (combo.Items.Count > 0)
            {
                combo.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Both date filters start at today's midnight and the status filter at its first option
        /// before the initial query.
        /// </summary>
        private void CarregarAbaVenda()
        {
            dtpVendaDataInicial.Value = DateTime.Now.Date;
            dtpVendaDataFinal.Value = DateTime.Now.Date;
            cbxConsultaVendaStatus.SelectedIndex = 0;
            if (conectadoBanco)
            {
                ConsultarVendas(false);
            }
        }

        /// <summary>
        /// Selects the combo entry equal to the configured solution; if none matches, the current
        /// selection is left as it was.
        /// </summary>
        private void CarregarTipoSolucao()
        {
            foreach (TSolucao tipo in cbxConfConvenio.Items)
            {
                if (tipo.Equals(configuracao.tipoSolucao))
                {
                    cbxConfConvenio.SelectedItem = tipo;
                }
            }
        }

        private void CarregarTipoContigencia()
        {
            foreach (TSolucao tipo in cbxConfContingencia.Items)
            {
                if (tipo.Equals(configuracao.tipoContingencia))
                {
                    cbxConfContingencia.SelectedItem = tipo;
                }
            }
        }

        /// <summary>
        /// Order matters: the solution must be selected before the contingency list is rebuilt from
        /// it, and that list must exist before the configured contingency is selected and the SAT
        /// fields are locked or unlocked.
        /// </summary>
        private void CarregarAbaConfiguracao()
        {
            configuracao = new Configuracao("");
            CarregarTipoSolucao();
            CarregarComboContingencia();
            CarregarTipoContigencia();
            BloquearDesbloquearCamposSat();
            txtIpServico.Text = ConfigurationManager.AppSettings["ipServico"];
            txbConfBancoIp.Text = configuracao.bancoIp;
            txbConfBancoPorta.Text = configuracao.bancoPorta;
            txbConfBancoSenha.Text = configuracao.bancoSenha;
            txbConfBancoUsuario.Text = configuracao.bancoUsuario;
            txbConfDiretorioLog.Text = configuracao.logCaminho;
            txbDiretorioPostgre.Text = configuracao.ObterDiretorioPostgre();
            // An empty backup path in the configuration shows the default folder instead.
            txbConfDiretorioBackup.Text = string.IsNullOrEmpty(configuracao.backupCaminho) ? "C:\\QuadaTor\\BD\\Backup\\SelneVex" : configuracao.backupCaminho;
            txbConfNumeroDecimaisValor.Text = configuracao.quantidadeDecimais.ToString();
            txbIpServicoLicenca.Text = configuracao.servicoLicencaIp;
            txbPortaServicoLicenca.Text = configuracao.servicoLicencaPorta;
            txbDiretorioMfe.Text = configuracao.mfeIntegracaoDiretorio;
            txbTimeoutMfe.Text = configuracao.mfeIntegracaoTimeout.ToString();
            // The MFE directory button and timeout are editable only for companies that use MFE.
            btnConfDiretorioMfe.Enabled = EmpresaCeara();
            txbTimeoutMfe.Enabled = btnConfDiretorioMfe.Enabled;
            // Parameters 4 and 11 are read from the database as booleans against "S".
            chkConfigInserirClienteGerencial.Checked = new ParametroService().Obter(4, true).GetValorBooleano("S");
            chkConfigVendaSemControleCaixa.Checked = new ParametroService().Obter(11, true).GetValorBooleano("S");
        }

        private string ChecarComboBox(MetroFramework.Controls.MetroCheckBox check)
        {
            return !check.Checked ? "Não" : "Sim";
        }

        /// <summary>
        /// This loader also sets the connection flag: true before the query, false when the query
        /// throws anything other than InexistenteException. A missing email record keeps the empty
        /// defaults without a message.
        /// </summary>
        private void CarregarAbaEmail()
        {
            conectadoBanco = true;
            ConfiguracaoEmail email = new ConfiguracaoEmail();
            try
            {
                email = new ConfiguracaoEmailService().Obter();
            }
            catch (InexistenteException)
            {
            }
            catch (Exception ex)
            {
                conectadoBanco = false;
                Utils.Funcoes.ExibirMensagem(this, $"Não foi possivel obter dados do email. {ex.Message}", MessageBoxIcon.Information);
            }
            // An id of 0 (no saved record) shows an empty code instead of "0".
            txbCodigoEmail.Text = email.id > 0 ? email.id.ToString() : string.Empty;
            txbServidorEmail.Text = email.servidor;
            chkAutenticacaoEmail.Checked = email.requerAutenticacao;
            chkAutenticacaoEmail.Text = ChecarComboBox(chkAutenticacaoEmail);
            txbUsuarioEmail.Text = email.usuario;
            txbSenhaEmail.Text = email.senha;
            txbPortaEmail.Text = email.porta;
            txbRemetenteNomeEmail.Text = email.remetenteNome;
            txbCCEmail.Text = email.cc;
            txbEmailTimeOut.Text = email.segundosTimeout.ToString();
            // When no subject or body is saved, template texts with the [NUMERO] and [EMITENTE]
            // placeholders are shown instead.
            txbAssuntoEmail.Text = !string.IsNullOrWhiteSpace(email.assunto) ? email.assunto : "NF-e: [NUMERO], Emitente: [EMITENTE]";
            txbMensagemEmail.Text = !string.IsNullOrWhiteSpace(email.mensagem)  ? email.mensagem : $"Prezado Cliente,\r\n\r\nObrigado por comprar em nossa empresa.\r\nEstamos encaminhando esse email contendo em anexo,\r\no arquivo eletrônico da sua Nota Fiscal de compra Nº[NUMERO],\r\nde acordo com o Manual de Integração do Contribuinte da Nota Fiscal Eletrônica.\r\nPS: Caso tenha alguma dúvida favor entrar em contato conosco pelos fones:\r\n(00)0000-0000 ou email: suporte@empresa.example";
            txbEmailCopiaMovimentacao.Text = email.emailCopia;
        }

        /// <summary>
        /// On a query failure, or without a database, an empty list is bound so the grid is cleared
        /// rather than left with old rows.
        /// </summary>
        private void CarregarAbaAliquota()
        {
            LimparAliquota();
            List<Aliquota> aliquotas = new List<Aliquota>();
            if (conectadoBanco)
            {
                try
                {
                    aliquotas = new AliquotaService().Listar();
                }
                catch (Exception ex)
                {
                    Utils.Funcoes.ExibirMensagem(this, $"Não foi possivel obter os alíquotas. {ex.Message}", MessageBoxIcon.Information);
                }
            }
            aliquotaBindingSource.DataSource = aliquotas;
        }

        private void CarregarComboCertificadosDigitais()
        {
            CertificadoDigital certificados = new CertificadoDigital();
            certificados.CarregarCertificados();
            CarregarCombo(certificados.listaCertificados, this.cbxCertificadoDigital);
        }

        /// <summary>
        /// Comparison is made with the certificate's Equals against each combo item; the first
        /// match is selected and its expiry shown. Without a match both selection and expiry text
        /// stay unchanged.
        /// </summary>
        private void SelecionarCertificado(CertificadoDigital certificado)
        {
            foreach (object item in this.cbxCertificadoDigital.Items)
            {
                if (certificado.Equals(item))
                {
                    this.cbxCertificadoDigital.SelectedItem = item;
                    this.txbCertificadoExpiracao.Text = certificado.dataVencimento.ToString("dd/MM/yyyy HH:mm:ss");
                    return;
                }
            }
        }

        /// <summary>
        /// Developer homologation can be enabled only in homologation for the UF "AM", and it is
        /// checked only when enabled and set in configuracaoServico, which must already be loaded.
        /// </summary>
        private void GerenciadorHomologacaoDesenvolvedor(bool homologacao, string uf)
        {
            chkHomologacaoDev.Enabled = homologacao && "AM".Equals(uf);
            chkHomologacaoDev.Checked = chkHomologacaoDev.Enabled && configuracaoServico.homologacaoDesenvolvedor;
        }

        private void CarregarAbaConfiguracaoServico()
        {
            // Installed certificates are listed first so SelecionarCertificado below can find the
            // stored one among the combo items.
            CarregarComboCertificadosDigitais();
            if (!conectadoBanco)
            {
                configuracaoServico = new ConfiguracaoServico();
            }
            else
            {
                try
                {
                    // When no record exists (InexistenteException), the field keeps whatever
                    // object it already held; on other errors it is replaced by an empty
                    // configuration.
                    configuracaoServico = new ConfiguracaoServicoService().Obter();
                }
                catch (InexistenteException)
                {
                }
                catch (Exception ex)
                {
                    configuracaoServico = new ConfiguracaoServico();
                    Utils.Funcoes.ExibirMensagem(this, $"Não foi possivel obter dados da configuracaoServico do serviço. {ex.Message}", MessageBoxIcon.Information);
                }
            }
            chkConfigAtualizarLicencaAutomatico.Checked = new ParametroService().Obter(14, true).GetValorBooleano("S");
            chkConfigFormatarIE.Visible = empresa.UtilizaMfe();
            chkContigenciaManual.Checked = configuracaoServico.contingenciaManual;
            // The IE formatting option (parameter 15) is visible and read only for companies that
            // use MFE; otherwise it is forced off.
            chkConfigFormatarIE.Checked = empresa.UtilizaMfe() ? new ParametroService().Obter(15, true).GetValorBooleano("S") : false;
            txbServicoCodigo.Text = configuracaoServico.id > 0 ? configuracaoServico.id.ToString() : string.Empty;
            // The stored environment value is used directly as the combo index.
            cbxAmbiente.SelectedIndex = configuracaoServico.ambiente;
            cbxFormaEmissao.SelectedItem = GetFormaEmissao(configuracaoServico.formaEmissao);
            txbJustificativaContingencia.Text = configuracaoServico.justificativaContingencia;
            txbServicoNaturezaOperacao.Text = configuracaoServico.naturezaOperacao;
            txbServicoToken.Text = configuracaoServico.token;
            txbServicoCSC.Text = configuracaoServico.csc;
            txbTimeoutConexao.Text = configuracaoServico.timeOutConexao.ToString();
            chkEnviarResponsavelTecnico.Checked = configuracaoServico.codigoSegurancaResponsavelTecnico.realizarEnvio;
            txbCsrt.Text = configuracaoServico.codigoSegurancaResponsavelTecnico.codigo;
            txbCsrtIdentificador.Text = configuracaoServico.codigoSegurancaResponsavelTecnico.identificador;
            // Applied after the checkbox is set so the CSRT fields' enabled state matches the
            // loaded value.
            ValidarEnvioDadosResponsavelTecnico();
            if (configuracaoServico.certificado != null)
            {
                SelecionarCertificado(configuracaoServico.certificado);
                chkCertificadoTipoA3.Checked = configuracaoServico.certificado.tipoA3;
                chkGravarLogA3.Checked = new ConfiguracaoServicoService().CarregarLogA3(configuracaoServico.certificado).gravarLog;
                txtDiretorioIntegracaoA3.Text = configuracaoServico.certificado.diretorioIntegracaoA3;
                // Called explicitly because setting Checked to its current value raises no
                // CheckedChanged event.
                ValidarConfiguracaoCertificadoA3();
            }
        }

        private void ValidarEnvioDadosResponsavelTecnico()
        {
            txbCsrtIdentificador.Enabled = chkEnviarResponsavelTecnico.Checked;
            txbCsrt.Enabled = chkEnviarResponsavelTecnico.Checked;
        }

        /// <summary>
        /// Maps the offset text to the combo index, e.g. "-03:00" gives 2; any other text,
        /// including null, gives 0.
        /// </summary>
        private int GetIndiceFusoHorario(string fusoHorario)
        {
            switch (fusoHorario)
            {
                case "-02:00":
                    return 1;

                case "-03:00":
                    return 2;

                case "-04:00":
                    return 3;

                case "-05:00":
                    return 4;

                default:
                    return 0;
            }
        }

        private void CarregarAbaEquipamento()
        {
            CarregarComboFabricanteSat();
            LimparEquipamento();
            List<Equipamento> equipamentos = new List<Equipamento>();
            if (conectadoBanco)
            {
                try
                {
                    equipamentos = new EquipamentoService().Listar(EmpresaCeara());
                }
                catch (Exception ex)
                {
                    Utils.Funcoes.ExibirMensagem(this, "Não foi possível obter os equipamentos. " + ex.Message, MessageBoxIcon.Information);
                }
            }
            // Volta ao primeiro item: no Mono a grade quebra se a posição antiga passa do fim da lista nova.
            equipamentoBindingSource.Position = 0;
            equipamentoBindingSource.DataSource = equipamentos;
            // The same equipment list also fills the PDV equipment combo, without a default entry.
            CarregarCombo(equipamentos, cbxPdvEquipamento);
            // The default model is the SWEDA SS-836 for companies that use MFE and the generic
            // model otherwise.
            cbxEquipamentoModelo.SelectedItem = SelecionarEquipamentoPadrao();
        }

        private string SelecionarEquipamentoPadrao()
        {
            return EmpresaCeara() ? TModeloSat.SWEDA_SS_836.GetDescricaoEnum()
                                  : TModeloSat.GENERICO.GetDescricaoEnum();
        }

        /// <summary>
        /// Same pattern as the aliquots: an empty list is bound when disconnected or when the query
        /// fails.
        /// </summary>
        private void CarregarAbaFormasPagamento()
        {
            LimparFormas();
            List<FormaPagamento> formasPagamento = new List<FormaPagamento>();
            if (conectadoBanco)
            {
                try
                {
                    formasPagamento = new FormaPagamentoService().Listar();
                }
                catch (Exception ex)
                {
                    Utils.Funcoes.ExibirMensagem(this, "Não foi possivel obter as formas de pagamento. " + ex.Message, MessageBoxIcon.Information);
                }
            }
            formaPagamentoBindingSource.DataSource = formasPagamento;
        }

        public void CarregarComboConvenio()
        {
            cbxConfConvenio.Items.Clear();
            cbxConfConvenio.Items.Add(TSolucao.NFCE);
            cbxConfConvenio.Items.Add(TSolucao.SAT);
        }

        /// <summary>
        /// The combo always holds exactly POS and TEF, in that order.
        /// </summary>
        public void CarregarComboIntegracaoPagamento()
        {
            cbxFormaIntegracao.Items.Clear();
            cbxFormaIntegracao.Items.Add(TFormaCartao.POS);
            cbxFormaIntegracao.Items.Add(TFormaCartao.TEF);
        }

        /// <summary>
        /// Filled only with a database connection; failures are only logged, preferring the inner
        /// exception, and leave the combo as it was.
        /// </summary>
        public void CarregarComboTipoFormasPagamento()
        {
            try
            {
                if (conectadoBanco)
                {
                    CarregarCombo(new TipoFormaPagamentoService().Listar(), this.cbxFormaTipo);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.InnerException ?? ex);
            }
        }

        /// <summary>
        /// Rebuilds the contingency list from the selected solution. SAT gets NENHUM first and then
        /// NFC-e. NFC-e gets NFC-e, plus SAT only when the company's UF is "SP". Selecting index 0
        /// makes SAT default to NENHUM and NFC-e default to NFC-e.
        /// </summary>
        public void CarregarComboContingencia()
        {
            try
            {
                cbxConfContingencia.Items.Clear();
                ConfiguraContingenciaNFCe((TSolucao)cbxConfConvenio.SelectedItem);

                if ((TSolucao)cbxConfConvenio.SelectedItem == TSolucao.SAT)
                {
                    cbxConfContingencia.Items.Add(TSolucao.NENHUM);
                }

                cbxConfContingencia.Items.Add(TSolucao.NFCE);
                
                if ((TSolucao)cbxConfConvenio.SelectedItem == TSolucao.NFCE && empresa?.cidade?.uf == "SP")
                {
                    cbxConfContingencia.Items.Add(TSolucao.SAT);
                }
                else
                {
                    cbxConfContingencia.Items.Remove(TSolucao.SAT);
                }

                cbxConfContingencia.SelectedIndex = 0;
            }
            catch (InexistenteException)
            {
            }
            catch (Exception ex)
            {
                // Any error other than InexistenteException marks the database as disconnected,
                // which affects the later steps of CarregarDados.
                conectadoBanco = false;
                Utils.Funcoes.ExibirMensagem(this, "Não foi possivel carregar combo de contingencia. " + ex.Message, MessageBoxIcon.Information);
            }
        }
    }
}
