/*
 * Edits the company record and the application settings stored in the database, and requests,
 * imports and updates license files for that company. The constructor reads connection data from
 * an ini file, checks that the database opens, then fills both tabs from EmpresaService and
 * ConfiguracaoService. The fields empresa and configuracao hold the loaded records. Screen edits
 * reach them only when Gravar runs, and Cancelar or a successful save reloads them from storage.
 * The license actions work only from the saved empresa and a Pdv built by CarregarPdv, never from
 * the text boxes.
 */
using System;
using System.Windows.Forms;

using Configurador.Utils;
using Configurador.BD;
using System.Net;
using System.IO;
using System.Text;
using System.Collections.Generic;
using Configurador.Classes;
using Configurador.Formularios;
using Newtonsoft.Json;
using Configurador.BD.Servicos;
using System.Linq;

namespace Configurador
{
    public partial class FrmPrincipal : Form
    {
        /// <summary>
        /// Database user, password and database name, filled by CarregarDadosConexao and passed to
        /// ConexaoFactory.CriarConexao.
        /// </summary>
        private string usuario;
        private string senha;
        private string banco;

        private ParametroService paramService;

        /// <summary>
        /// In-memory company and settings records; each load replaces the object, so edits made to
        /// an earlier instance are lost.
        /// </summary>
        private Empresa empresa;
        private Configuracao configuracao;

        public FrmPrincipal()
        {
            // Runs before Inicializar, because every control it fills is created here.
            InitializeComponent();
            Inicializar();
            
            this.Text = $"Configurador NF-e - {Funcoes.ObterVersaoAplicativo()}";
        }

        private void CarregarDadosConexao()
        {
            // The file name is appended directly to the directory that Funcoes returns.
            Ini ini = new Ini(Funcoes.ObterDiretorioOPaf() + "OPaf.ini");

            // All three values come from the "Caixa" section and default to empty strings when a
            // key is absent.
            usuario = ini.GetValor("Caixa", "user", "");
            senha = ini.GetValor("Caixa", "pass", "");
            banco = ini.GetValor("Caixa", "Database", "");
        }

        /// <summary>
        /// The steps run in a fixed order. Connection data must exist before the connection check.
        /// The skin list must be filled before CarregarAbaConfiguracoes selects the saved skin in
        /// it.
        /// </summary>
        private void Inicializar()
        {
            try
            {
                CarregarDadosConexao();

                paramService = new ParametroService();

                empresa = new Empresa();
                configuracao = new Configuracao();

                CarregarComboSkin();

                ValidarConexaoFirebird();

                CarregarAbaEmpresa();
                CarregarAbaConfiguracoes();
            }
            catch (Exception ex)
            {
                // Any failure skips the remaining steps, so the form still opens with the tabs
                // partly or wholly unfilled.
                MessageBox.Show($"Erro: {ex.Message}");
            }
        }

        private void KeyPressNumerico(object sender, KeyPressEventArgs e)
        {
            // Allows digits, backspace (char 8) and Enter. Enter has to get through because
            // txbEmpresaCodigoMunicipio_KeyPress uses it to start the city lookup. Setting Handled
            // makes the TextBox drop the key.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != (char)8 && e.KeyChar != '\r')
            {
                e.Handled = true;
                return;
            }
        }

        private void KeyPressAlfaNumerico(object sender, KeyPressEventArgs e)
        {
            // Allows letters, digits and backspace. Enter and punctuation are dropped.
            // char.IsLetterOrDigit also accepts accented letters.
            if (!char.IsLetterOrDigit(e.KeyChar) && e.KeyChar != (char)8)
            {
                e.Handled = true;
                return;
            }
        }

        private void CarregarComboSkin()
        {
            cbxSkin.Items.Clear();
            foreach (Skin skin in ObjectFactory.GetSkins())
                cbxSkin.Items.Add(skin);
            // Index 1 is only the default. Setting SelectedIndex throws when fewer than two skins
            // are returned, and CarregarAbaConfiguracoes later replaces this choice with the saved
            // skin.
            cbxSkin.SelectedIndex = 1;
        }

        private void ValidarConexaoFirebird()
        {
            // Opens and immediately closes the connection so that a bad user, password or database
            // fails here, inside Inicializar's catch, before any data is read.
            ConexaoFactory.CriarConexao(usuario, senha, banco);
            ConexaoFactory.GetConexaoPaf().Abrir();
            ConexaoFactory.GetConexaoPaf().Fechar();
        }

        /// <summary>
        /// Método para carregar os dados da empresa em tela
        /// </summary>
        private void CarregarAbaEmpresa()
        {
            // Reloads from storage. This is why Cancelar and the end of a save both call this
            // method: it discards unsaved screen edits.
            empresa = new EmpresaService().Obter();

            txbEmpresaCNPJ.Text = empresa.cnpj;
            txbEmpresaRazaoSocial.Text = empresa.razaoSocial;
            txbEmpresaNomeFantasia.Text = empresa.nomeFantasia;
            txbEmpresaIE.Text = empresa.inscricaoEstadual;
            txbEmpresaIM.Text = empresa.inscricaoMunicipal;
            txbEmpresaIESubstituto.Text = empresa.inscricaoEstadualSubstituto;
            txbEmpresaLogradouro.Text = empresa.endereco;
            txbEmpresaNumero.Text = empresa.numero;
            txbEmpresaBairro.Text = empresa.bairro;
            txbEmpresaComplemento.Text = empresa.complemento;
            txbEmpresaCEP.Text = empresa.cep;
            txbEmpresaCodigoMunicipio.Text = empresa.cidade.codigoIbge.ToString();
            txbEmpresaCidade.Text = empresa.cidade.nome;
            txbEmpresaUF.Text = empresa.cidade.uf;
            txbEmpresaTelefone.Text = empresa.telefone;
            txbEmpresaEmail.Text = empresa.email;
            txbEmpresaCNAE.Text = empresa.cnae;
            txbEmpresaSuframa.Text = empresa.inscricaoSuframa;
            
            // The stored code is used directly as the combo index. 0 is the "Selecione"
            // placeholder and 1 to 3 are the three regimes, so a stored 2 shows "Simples Nacional
            // - Excesso de sublimite de receita bruta".
            cbxEmpresaRegimeTributario.SelectedIndex = empresa.codigoRegimeTributario;
            
            // Overwrites the three city fields set above, and clears them when the IBGE code is
            // below 1, so a missing city shows as blank rather than "0".
            AtualizarCamposCidade();
        }

        /// <summary>
        /// Método para consultar cidade
        /// </summary>
        /// <param name="exibirFormulario">Caso seja true, a chamada veio pelo botão de pesquisa e a consulta é feita
        /// independente do código de município informado.
        /// Caso seja false, a chamada veio pelo componente txbEmpresaCodigoMunicipio e o código de município informado
        /// é usado na consulta</param>
        private void ConsultarCidade(bool exibirFormulario)
        {
            // For the search button, 0 is passed whatever the box holds. For Enter in the code
            // box, the typed code is passed.
            int codigoCidadeAtual = exibirFormulario ? 0 : Funcoes.GetTextoNumerico(txbEmpresaCodigoMunicipio);
            // The returned city replaces empresa.cidade at once, before any save.
            empresa.cidade = new FrmConsultaCidade().ConsultarCidade(codigoCidadeAtual);
            AtualizarCamposCidade();
        }

        /// <summary>
        /// Método para atualizar os componentes de código de município, cidade e UF,
        /// de acordo com a cidade da empresa
        /// </summary>
        private void AtualizarCamposCidade()
        {
            // Treats a null empresa, a null city or a code below 1 as no city.
            if (empresa?.cidade == null || empresa.cidade.codigoIbge < 1)
            {
                LimparCidade();
                return;
            }

            txbEmpresaCodigoMunicipio.Text = empresa.cidade.codigoIbge.ToString();
            txbEmpresaCidade.Text = empresa.cidade.nome;
            txbEmpresaUF.Text = empresa.cidade.uf;
        }

        /// <summary>
        /// Método para limpar os componentes de código de município, cidade e UF
        /// </summary>
        private void LimparCidade()
        {
            txbEmpresaCodigoMunicipio.Clear();
            txbEmpresaCidade.Clear();
            txbEmpresaUF.Clear();
         }

        private void txbEmpresaCodigoMunicipio_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The numeric filter runs first. Enter passes it, so the lookup below is reached only
            // for Enter.
            KeyPressNumerico(sender, e);
            if (e.KeyChar == '\r')
                ConsultarCidade(false);
        }

        private void btnEmpresaPesquisarCidade_Click(object sender, EventArgs e)
        {
            ConsultarCidade(true);
        }

        private void btnEmpresaCancelar_Click(object sender, EventArgs e)
        {
            CarregarAbaEmpresa();
        }

        private void btnEmpresaGravar_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing is copied into empresa when validation fails, so the in-memory record
                // keeps its last loaded values.
                if (!ValidarCamposEmpresa()) return;

                empresa.cnpj = Funcoes.GetTexto(txbEmpresaCNPJ);
                empresa.razaoSocial = Funcoes.GetTexto(txbEmpresaRazaoSocial);
                empresa.nomeFantasia = Funcoes.GetTexto(txbEmpresaNomeFantasia);
                empresa.inscricaoEstadual = Funcoes.GetTexto(txbEmpresaIE);
                empresa.inscricaoMunicipal = Funcoes.GetTexto(txbEmpresaIM);
                empresa.inscricaoEstadualSubstituto = Funcoes.GetTexto(txbEmpresaIESubstituto);
                empresa.endereco = Funcoes.GetTexto(txbEmpresaLogradouro);
                empresa.numero = Funcoes.GetTexto(txbEmpresaNumero);
                empresa.bairro = Funcoes.GetTexto(txbEmpresaBairro);
                empresa.complemento = Funcoes.GetTexto(txbEmpresaComplemento);
                empresa.cep = Funcoes.GetTexto(txbEmpresaCEP);
                // The city is rebuilt from the three text boxes, so whatever the lookup last put
                // on screen is what gets saved.
                empresa.cidade.codigoIbge = Funcoes.GetTextoNumerico(txbEmpresaCodigoMunicipio);
                empresa.cidade.nome = Funcoes.GetTexto(txbEmpresaCidade);
                empresa.cidade.uf = Funcoes.GetTexto(txbEmpresaUF);
                empresa.telefone = Funcoes.GetTexto(txbEmpresaTelefone);
                empresa.email = Funcoes.GetTexto(txbEmpresaEmail);
                empresa.cnae = Funcoes.GetTexto(txbEmpresaCNAE);
                empresa.inscricaoSuframa = Funcoes.GetTexto(txbEmpresaSuframa);
                // The combo position becomes the stored code, the reverse of the mapping in
                // CarregarAbaEmpresa.
                empresa.codigoRegimeTributario = cbxEmpresaRegimeTributario.SelectedIndex;
                new EmpresaService().Salvar(empresa);

                Funcoes.ExibirMensagem("Gravação realizada!");
                // Reloads so the screen shows what was actually persisted.
                CarregarAbaEmpresa();
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Falha na gravação! {ex.Message}");
            }
        }

        private bool ValidarCamposEmpresa()
        {
            // The checks run top to bottom and the first one that fails ends the try. The catch
            // turns any exception from them into false, and the remaining checks are not run.
            try
            {
                if (!Funcoes.ValidarCnpj(Funcoes.GetTexto(txbEmpresaCNPJ)))
                    Funcoes.AbortarComMensagemFoco("CNPJ inválido!", txbEmpresaCNPJ);

                Funcoes.ValidarPreenchimentoCampo(txbEmpresaRazaoSocial);
                Funcoes.ValidarPreenchimentoCampo(txbEmpresaNomeFantasia);
                Funcoes.ValidarPreenchimentoCampo(txbEmpresaIE);

                Funcoes.ValidarPreenchimentoCampo(txbEmpresaLogradouro);
                Funcoes.ValidarPreenchimentoCampo(txbEmpresaNumero);
                Funcoes.ValidarPreenchimentoCampo(txbEmpresaBairro);
                Funcoes.ValidarPreenchimentoCampo(txbEmpresaCodigoMunicipio);

                // Below 1 covers both the placeholder (0) and no selection (-1).
                if (cbxEmpresaRegimeTributario.SelectedIndex < 1)
                    Funcoes.AbortarComMensagemFoco("Regime tributário não selecionado!", cbxEmpresaRegimeTributario);
                
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void CarregarAbaConfiguracoes()
        {
            configuracao = new ConfiguracaoService().Obter();

            chkUtilizaDescontoItem.Checked = configuracao.utilizaDescontoItem;
            chkUtilizaDescontoPercentual.Checked = configuracao.utilizaDescontoPercentual;
            chkObrigatorioRefVinculada.Checked = configuracao.obrigatorioUsoReferenciaVinculada;
            chkGravarLog.Checked = configuracao.gravarLog;

            chkPermissaoUsoNfe.Checked = configuracao.requerPermissaoUsoNfe;
            chkPermissaoUsoGestao.Checked = configuracao.requerPermissaoUsoGestao;
            chkPermisaoParametrizarNfe.Checked = configuracao.requerPermissaoParametrizarNfe;

            txbLabelProdCodigo.Text = configuracao.produtoLabelCodigo;
            txbLabelProdCompl1.Text = configuracao.produtoLabelComplemento1;
            txbLabelProdCompl2.Text = configuracao.produtoLabelComplemento2;
            txbLabelProdCompl3.Text = configuracao.produtoLabelComplemento3;

            txbWsIp.Text = configuracao.servicoLicencaIp;
            // The port is an integer in the record and is shown as text here. On save it is read
            // back with GetTextoNumerico.
            txbWsPorta.Text = configuracao.servicoLicencaPorta.ToString();

            // The skin is matched against the items added by CarregarComboSkin.
            cbxSkin.SelectedItem = configuracao.skin;

            // Binds the grid to the record's own list, so the add and remove buttons change
            // configuracao.tabelasPreco directly.
            tabelaPrecoBindingSource.DataSource = configuracao.tabelasPreco;

            SelecionarTabelaPadrao();
        }

        /// <summary>
        /// Rebuilds the default-table combo from the list. If several tables have padrao set, the
        /// last one wins. Without any, the first table is chosen, and an empty list leaves nothing
        /// selected.
        /// </summary>
        private void SelecionarTabelaPadrao()
        {
            cbxTabelaPadrao.Items.Clear();
            TabelaPreco tabelaPadrao = null;

            foreach (TabelaPreco item in configuracao.tabelasPreco)
            {
                if (item.padrao)
                    tabelaPadrao = item;
                cbxTabelaPadrao.Items.Add(item);
            }

            if (tabelaPadrao != null)
                cbxTabelaPadrao.SelectedItem = tabelaPadrao;
            else if (cbxTabelaPadrao.Items.Count > 0)
                cbxTabelaPadrao.SelectedIndex = 0;
        }

        /// <summary>
        /// Besides the product labels, this checks the license service address and the price
        /// tables. A failure in any check returns false through the catch.
        /// </summary>
        private bool ValidarCamposProduto()
        {
            try
            {
                Funcoes.ValidarPreenchimentoCampo(txbLabelProdCodigo);
                Funcoes.ValidarPreenchimentoCampo(txbLabelProdCompl1);
                Funcoes.ValidarPreenchimentoCampo(txbLabelProdCompl2);
                Funcoes.ValidarPreenchimentoCampo(txbLabelProdCompl3);

                Funcoes.ValidarPreenchimentoCampo(txbWsIp);
                Funcoes.ValidarPreenchimentoCampo(txbWsPorta);
                
                if (configuracao.tabelasPreco.Count() < 1)
                    Funcoes.AbortarComMensagemFoco("Nenhuma tabela de preço definida!", txbTabelaPreco);

                // Fails when the combo has no selection, which happens when the list is empty.
                if (!(cbxTabelaPadrao.SelectedItem is TabelaPreco))
                {
                    cbxTabelaPadrao.Focus();
                    Funcoes.AbortarComMensagem("Tabela de preço padrão não definida!");
                }
                
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void btnTestarComunicacaoWs_Click(object sender, EventArgs e)
        {
            try
            {
                Encoding codificacaoBanco = Funcoes.GetEncodingLatin();
                // Uses the IP and port from the loaded configuracao, not the text boxes, so
                // unsaved edits to them are not what gets tested.
                WebRequest request = WebRequest.Create($"http://{configuracao.servicoLicencaIp}:{configuracao.servicoLicencaPorta}/WSOlicenca/");
                request.Method = "GET";
                request.ContentType = "application/text; charset=ISO-8859-1";

                WebResponse response = request.GetResponse();
                // The body is decoded with the Latin encoding from Funcoes, matching the charset
                // declared in the request.
                string retorno = new StreamReader(response?.GetResponseStream(), codificacaoBanco).ReadToEnd();

                // The reply must be exactly "Status OK!". Any other body is raised as the error
                // text shown in the catch.
                if (!"Status OK!".Equals(retorno))
                    throw new Exception(retorno);

                Funcoes.ExibirMensagem($"Serviço de atualização de licenças ativo!");
            }
            catch (Exception ex)
            {
                Funcoes.ExibirMensagem($"{"Falha realizar comunicação com o serviço de atualização de licenças!"} {ex.Message}");
            }

        }
        private void btnConfiguracoesCancelar_Click(object sender, EventArgs e)
        {
            // Reloading discards unsaved changes, including tables added or removed in the grid.
            CarregarAbaConfiguracoes();
        }

        private void btnConfiguracoesGravar_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ValidarCamposProduto()) return;

                configuracao.utilizaDescontoItem = chkUtilizaDescontoItem.Checked;
                configuracao.utilizaDescontoPercentual = chkUtilizaDescontoPercentual.Checked;
                configuracao.obrigatorioUsoReferenciaVinculada = chkObrigatorioRefVinculada.Checked;
                configuracao.gravarLog = chkGravarLog.Checked;
                
                configuracao.requerPermissaoUsoNfe = chkPermissaoUsoNfe.Checked;
                configuracao.requerPermissaoUsoGestao = chkPermissaoUsoGestao.Checked;
                configuracao.requerPermissaoParametrizarNfe = chkPermisaoParametrizarNfe.Checked;

                configuracao.produtoLabelCodigo = Funcoes.GetTexto(txbLabelProdCodigo);
                configuracao.produtoLabelComplemento1 = Funcoes.GetTexto(txbLabelProdCompl1);
                configuracao.produtoLabelComplemento2 = Funcoes.GetTexto(txbLabelProdCompl2);
                configuracao.produtoLabelComplemento3 = Funcoes.GetTexto(txbLabelProdCompl3);

                configuracao.servicoLicencaIp = Funcoes.GetTexto(txbWsIp);
                configuracao.servicoLicencaPorta = Funcoes.GetTextoNumerico(txbWsPorta);
                // Becomes null if nothing in cbxSkin is selected.
                configuracao.skin = cbxSkin.SelectedItem as Skin;

                new ConfiguracaoService().Salvar(configuracao);

                // The chosen default table is saved as a separate parameter holding the combo's
                // display text. The padrao flags inside tabelasPreco are not changed here.
                new ParametroService().Salvar(new Parametro(51, cbxTabelaPadrao.Text));

                Funcoes.ExibirMensagem("Gravação realizada!");

                CarregarAbaConfiguracoes();
                
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Falha na gravação! {ex.Message}");
            }
        }

        /// <summary>
        /// Reads the date stored in parameter 3001, falling back to the current time when the value
        /// is empty or does not parse. It writes the chosen date back, so the first call fixes the
        /// date and later calls reuse it. For example, an empty value stores now, and the next call
        /// parses that same text back.
        /// </summary>
        private Pdv CarregarPdv()
        {
            ParametroService paramService = new ParametroService();

            DateTime dataBase = DateTime.Now;
            Parametro parametro = paramService.Obter(3001, "");
            if (!string.IsNullOrWhiteSpace(parametro.valor))
            {
                if (!DateTime.TryParse(parametro.valor, out dataBase))
                    dataBase = DateTime.Now;
            }
            // ToString and TryParse both use the current culture, and the text keeps only whole
            // seconds.
            parametro.valor = dataBase.ToString();
            paramService.Salvar(parametro); 

            return new Pdv(dataBase);
        }

        private void ValidarPreenchimentoDado(string valor, string nomeDado)
        {
            // For nomeDado "Bairro" the message reads "Bairro da empresa não informando!".
            if (string.IsNullOrEmpty(valor))
                Funcoes.AbortarComMensagem($"{nomeDado} da empresa não informando!");
        }

        /// <summary>
        /// Validates the saved empresa object, not the screen, so edits must be written with Gravar
        /// before a license can be requested or updated.
        /// </summary>
        private bool ValidarDadosParaGeracao()
        {
            try
            {
                if (!Funcoes.ValidarCnpj(empresa.cnpj))
                    Funcoes.AbortarComMensagem($"CNPJ {empresa.cnpj} da empresa inválido!");

                ValidarPreenchimentoDado(empresa.razaoSocial, "Razão social");
                ValidarPreenchimentoDado(empresa.nomeFantasia, "Nome fantasia");
                ValidarPreenchimentoDado(empresa.inscricaoEstadual, "Inscrição estadual");
                ValidarPreenchimentoDado(empresa.endereco, "Logradouro");
                ValidarPreenchimentoDado(empresa.numero, "Número");
                ValidarPreenchimentoDado(empresa.bairro, "Bairro");
                ValidarPreenchimentoDado(empresa.cidade.nome, "Cidade");
                ValidarPreenchimentoDado(empresa.razaoSocial, "Razão social");
                if (empresa.codigoRegimeTributario < 1)
                    Funcoes.AbortarComMensagem("Regime tributário não configurado!");

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void btnEmpresaGerarLicenca_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ValidarDadosParaGeracao()) return;

                Pdv pdv = CarregarPdv();
               
                // The file goes to the local directory and is named from the CNPJ, the Pdv id and
                // the true flag.
                string arquivo = Funcoes.ObterDiretorioLocal() +  Funcoes.GetNomeArquivoLicenca(empresa.cnpj, pdv.id, true);
                
                // The Licenca is built from the company and Pdv, serialized to JSON, then
                // encrypted before writing.
                string json = JsonConvert.SerializeObject(new Classes.Licenca(empresa, pdv));
                Funcoes.SalvarArquivo(arquivo, Criptografia.Criptografar(json));

                Funcoes.ExibirMensagem($"{arquivo} gerado com sucesso!");
            }
            catch (Exception ex)
            {
                Funcoes.ExibirMensagem($"Falha na geração da requisição da licença. {ex.Message}");
            }
        }

        private void btnEmpresaImportarLicenca_Click(object sender, EventArgs e)
        {
            
            try
            {
                
                Pdv pdv = CarregarPdv();
                // Looks for the name built with the false flag, unlike the file written by
                // btnEmpresaGerarLicenca.
                string localArquivo = Funcoes.ObterDiretorioLocal() + Funcoes.GetNomeArquivoLicenca(empresa.cnpj, pdv.id, false);

                if (!File.Exists(localArquivo))
                {
                    Funcoes.ExibirMensagem("Arquivo de requisição não encontrado!");
                    return;
                }

                string textoCriptografato = File.ReadAllText(localArquivo);
                // The file holds encrypted JSON, so it is decrypted before being deserialized.
                Classes.Licenca licenca = JsonConvert.DeserializeObject<Classes.Licenca>(Criptografia.Descriptografar(textoCriptografato));

                // Each check shows its own message and returns before anything is stored. The
                // checks are convenio "N", a CNPJ equal to the company's, and Pdv id 1.
                if (!"N".Equals(licenca.convenio))
                {
                    Funcoes.ExibirMensagem($"Licenca {localArquivo} inválida. {"Convênio na licença divergente de NF-e!"}");
                    return;
                }

                if (!empresa.cnpj.Equals(licenca?.empresa?.cnpj))
                {
                    Funcoes.ExibirMensagem($"Licenca {localArquivo} inválida. {$"CNPJ {licenca?.empresa?.cnpj} da licença diverge do CNPJ {empresa.cnpj} da empresa"}");
                    return;
                }

                int PDV = 1;

                // int.Equals(object) is false when the id is null, so a license without a Pdv is
                // rejected.
                if (!PDV.Equals(licenca?.pdv?.id))
                {
                    Funcoes.ExibirMensagem($"Licenca {localArquivo} inválida. {$"PDV {licenca?.pdv?.id} da licença inválido"}");
                    return;
                }

                // Stores the decoded license along with the encrypted text exactly as it was read
                // from the file.
                new LicencaService().Salvar(licenca, textoCriptografato);

                Funcoes.ExibirMensagem("Licença atualizada com sucesso.");
            }
            catch (Exception ex)
            {
                Funcoes.ExibirMensagem($"Falha na importação da licença. {ex.Message}");
            }
            
        }

        private void btnEmpresaAtualizarLicenca_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ValidarDadosParaGeracao()) return;

                Encoding codificacaoBanco = Funcoes.GetEncodingLatin();
                WebRequest request = WebRequest.Create($"http://{configuracao.servicoLicencaIp}:{configuracao.servicoLicencaPorta}/WSOlicenca/licencaPdv");
                request.Method = "POST";
                request.ContentType = "application/json; charset=ISO-8859-1";

                Pdv pdv = CarregarPdv();
                Classes.Licenca licenca = new Classes.Licenca(empresa, pdv);
                
                // The request body has the form {"requisicao":"<encrypted license JSON>"}.
                string json = "{\"requisicao\":\"" + Criptografia.Criptografar(JsonConvert.SerializeObject(licenca)) + "\"}";
                byte[] JsonCodecBanco = codificacaoBanco.GetBytes(json);
                // The length is the byte count after Latin encoding, and it is set before the
                // request stream is opened.
                request.ContentLength = JsonCodecBanco.Length;

                using (Stream dataStream = request.GetRequestStream())
                    dataStream.Write(JsonCodecBanco, 0, JsonCodecBanco.Length);

                WebResponse response = request.GetResponse();
                string retorno = new StreamReader(response?.GetResponseStream(), codificacaoBanco).ReadToEnd();

                RetornoLicenca retornoLicenca = JsonConvert.DeserializeObject<RetornoLicenca>(retorno);

                // When the service refuses, the Pdv id is shown with three digits, for example 1
                // as "001", together with the service message.
                if (!retornoLicenca.ValidarAtualizacao())
                {
                    Funcoes.ExibirMensagem($"PDV: {pdv.id.ToString("000")} - {retornoLicenca.mensagem}");
                    return;
                }
                    

                // The license field of the reply is encrypted JSON. It is decrypted, deserialized,
                // then serialized and encrypted again, so the stored text is produced locally.
                licenca = JsonConvert.DeserializeObject<Classes.Licenca>(Criptografia.Descriptografar(retornoLicenca.licenca));

                new LicencaService().Salvar(licenca, Criptografia.Criptografar(JsonConvert.SerializeObject(licenca)));

                Funcoes.ExibirMensagem("Licença atualizada com sucesso.");
            }
            catch (Exception ex)
            {
                Funcoes.ExibirMensagem($"Falha na atualização de licença! {ex.Message}");
            }
        }

        private void btnAdiconarTabela_Click(object sender, EventArgs e)
        {
            try
            {
                string descricao = txbTabelaPreco.Text;

                if (string.IsNullOrWhiteSpace(descricao))
                    Funcoes.AbortarComMensagemFoco("Tabela de preço não informada", txbTabelaPreco);

                // Names are compared after upper-casing, so "varejo" and "VAREJO" count as the
                // same table.
                descricao = descricao.ToUpper();
                if (configuracao.tabelasPreco.Any(t => t.descricao == descricao))
                    Funcoes.AbortarComMensagemFoco("Tabela de preço já cadastrada", txbTabelaPreco);

                configuracao.tabelasPreco.Add(new TabelaPreco(false, descricao));
                // Setting the source to null and then back to the list makes the grid re-read it
                // after the change.
                tabelaPrecoBindingSource.DataSource = null;
                tabelaPrecoBindingSource.DataSource = configuracao.tabelasPreco;
                // Rebuilds the default combo so the new table can be chosen. The change is only in
                // memory until configurations are saved.
                SelecionarTabelaPadrao();
                txbTabelaPreco.Clear();
                txbTabelaPreco.Focus();
            }
            catch (Exception)
            {
            }
        }

        private void btnExcluirTabela_Click(object sender, EventArgs e)
        {
            try
            {
                // CurrentRow is null when the grid is empty.
                if (dgvTabelasPreco.CurrentRow == null)
                    return;

                TabelaPreco tabelaPreco = dgvTabelasPreco.CurrentRow.DataBoundItem as TabelaPreco;
                configuracao.tabelasPreco.Remove(tabelaPreco);
                tabelaPrecoBindingSource.DataSource = null;
                tabelaPrecoBindingSource.DataSource = configuracao.tabelasPreco;
                dgvTabelasPreco.Refresh();
                // If the removed table was the default, another one is selected here: the one with
                // padrao set, or else the first.
                SelecionarTabelaPadrao();
            }
            catch (Exception)
            {
            }
        }
    }
}
