/*
 * Event handlers for the settings tabs of the main form: company address, SAT equipment, printers,
 * PDV licences, general configuration, the NFC-e service and email. Most handlers follow one
 * pattern: read the screen controls, call a DradaRen service or solution object, reload the tab
 * with its Carregar method, and report through Funcoes.ExibirMensagem or ExibirRetorno. The
 * handlers share the form's fields configuracao, configuracaoServico, empresa, conectadoBanco and
 * log. Failures are logged and shown to the user, not rethrown. Licence files written by one
 * handler are read back by another, so both build their file names with GetNomeArquivoLicenca.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.ServiceProcess;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using MetroFramework.Forms;
using MineTra;
using MineTra.Excecoes;
using MineTra.Objetos;
using Newtonsoft.Json;
using DradaRen.Entidades;
using DradaRen.Excecoes;
using DradaRen.Objetos;
using DradaRen.Objetos.Enums;
using DradaRen.Objetos.Retornos;
using DradaRen.Persistencia.Servicos;
using DradaRen.Solucao;
using DradaRen.Utils;
using Funcoes = SelneVex.Utils.Funcoes;

namespace SelneVex.Formularios
{
    /// <summary>
    /// Eventos das abas Empresa, Equipamentos, Impressoras (testes), PDVs (licenças), Configuração,
    /// Serviço NFC-e e Email.
    /// </summary>
    public partial class FrmPrincipal : MetroForm
    {
        #region ...Empresa...

        /// <summary>
        /// Procura a cidade pelo código IBGE digitado ou, sem ele, pelo nome e UF; achando uma só, preenche os três campos.
        /// </summary>
        private void btnEmpresaConsultaCidade_Click(object sender, EventArgs e)
        {
            try
            {
                // The city comes from one of two paths: the IBGE code when the code box parses as
                // an integer, otherwise a search by name and UF that must return exactly one row.
                Cidade cidade;
                if (int.TryParse(Funcoes.GetTexto(txbCodigoMunicipio), out int codigoIbge))
                {
                    // A code that matches no city makes Obter throw InexistenteException, which
                    // the first catch turns into a "not found" message instead of an error.
                    cidade = new CidadeService().Obter(codigoIbge);
                }
                else
                {
                    List<Cidade> cidades = new CidadeService().Listar(Funcoes.GetTexto(txbCidade), Funcoes.GetTexto(txbUF));
                    // With zero or several matches nothing is filled in and focus goes to the code
                    // box; for example three matches show "3 cidades encontradas, informe o código
                    // do município.".
                    if (cidades.Count != 1)
                    {
                        Funcoes.ExibirMensagemComFoco(this, cidades.Count == 0 ? "Nenhuma cidade encontrada." : $"{cidades.Count} cidades encontradas, informe o código do município.", txbCodigoMunicipio, MessageBoxIcon.Information);
                        return;
                    }
                    cidade = cidades[0];
                }
                // Reached only with exactly one city, from either path.
                ExibirCidade(cidade);
            }
            catch (InexistenteException)
            {
                Funcoes.ExibirMensagemComFoco(this, "Cidade não encontrada.", txbCodigoMunicipio, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Funcoes.ExibirMensagem(this, ex.Message, MessageBoxIcon.Error);
            }
        }

        private void ExibirCidade(Cidade cidade)
        {
            // Setting empresa.cidade ties the found city to the company object in memory; the
            // three text boxes are then rewritten from that record, so partial text typed by the
            // user is replaced by the stored values.
            empresa.cidade = cidade;
            txbCodigoMunicipio.Text = cidade.codigoIbge.ToString();
            txbCidade.Text = cidade.nome;
            txbUF.Text = cidade.uf;
        }

        /// <summary>
        /// Enter no código do município faz a consulta; os demais caracteres seguem a regra numérica.
        /// </summary>
        private void txbCodigoMunicipio_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                // Marking the key as handled keeps the Enter character out of the box before the
                // search runs.
                e.Handled = true;
                btnEmpresaConsultaCidade_Click(sender, e);
                return;
            }
            // Every key other than Enter goes through the shared numeric key filter.
            KeyPressNumerico(sender, e);
        }

        private void txbCep_Validated(object sender, EventArgs e)
        {
            // The box is rewritten with what ObterNumerosString returns for its own text, each
            // time the control is validated.
            txbCep.Text = MineTra.Funcoes.ObterNumerosString(txbCep.Text);
        }

        private void txbNumeroEndereco_Validated(object sender, EventArgs e)
        {
            // Blank or whitespace-only input becomes "S/N", so leaving this box never leaves it
            // empty.
            if (string.IsNullOrWhiteSpace(txbNumeroEndereco.Text))
            {
                txbNumeroEndereco.Text = "S/N";
            }
        }

        private void txbIncricaoEstadual_Validated(object sender, EventArgs e)
        {
            // Formatting depends on the "format IE" checkbox of the configuration tab, whose state
            // btnConfSalvar_Click stores as a parameter.
            if (chkConfigFormatarIE.Checked)
            {
                txbIncricaoEstadual.Text = MineTra.Funcoes.FormatarInscricaoEstadual(Funcoes.GetTexto(txbIncricaoEstadual));
            }
        }

        #endregion

        #region ...Equipamentos...

        private void btnEquipamentoExcluir_Click(object sender, EventArgs e)
        {
            Equipamento equipamento = ObterSelecionado<Equipamento>(grdEquipamento);
            // Nothing happens when no row is selected or the user declines the confirmation.
            if (equipamento == null || !Funcoes.RealizarConfirmacao(this, $"Deseja excluir o equipamento {equipamento}?"))
            {
                return;
            }
            try
            {
                new EquipamentoService().Excluir(equipamento);
                // The grid is reloaded so the deleted equipment disappears from the tab.
                CarregarAbaEquipamento();
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Funcoes.ExibirMensagem(this, ex.Message, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds a SAT solution object from the selected equipment's manufacturer and activation
        /// code; the status and log handlers both depend on it.
        /// </summary>
        private TipoSolucaoSat CriarSolucaoSatEquipamento()
        {
            Equipamento equipamento = ObterSelecionado<Equipamento>(grdEquipamento);
            if (equipamento == null)
            {
                // The ValidacaoException is caught by the calling handler and shown as a plain
                // message.
                throw new ValidacaoException("Selecione um equipamento.");
            }
            return new TipoSolucaoSat(0, equipamento.fabricante, equipamento.codigoAtivacao);
        }

        private void btnEquipamentoConsultarStatus_Click(object sender, EventArgs e)
        {
            try
            {
                // The query goes to the equipment selected in the grid, not to the equipment tied
                // to any PDV.
                RetornoConsultaStatusOperacional status = CriarSolucaoSatEquipamento().ObterDadosStatusOperacional();
                Funcoes.ExibirMensagem(this, $"{status.codigoRetorno} - {status.mensagemRetorno}\r\nSérie: {status.numeroSerie}\r\nIP: {status.ip}\r\nMAC: {status.macAdress}", MessageBoxIcon.Information, 300);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Funcoes.ExibirMensagem(this, ex.Message, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Grava o log extraído do equipamento num arquivo escolhido pelo usuário.
        /// </summary>
        private void btnEquipamentoExtrairLogs_Click(object sender, EventArgs e)
        {
            try
            {
                RetornoExtracaoLogs logs = CriarSolucaoSatEquipamento().ExtrairLogs();
                // A failed extraction is turned into an exception carrying the return code and
                // message, so the save dialog is never opened for it.
                if (!logs.ValidarSucesso())
                {
                    throw new ValidacaoException($"{logs.codigoRetorno} - {logs.mensagemRetorno}");
                }
                // The suggested file name carries the current time in yyyyMMddHHmmss form, so
                // repeated extractions do not share a default name.
                using (SaveFileDialog dialogo = new SaveFileDialog { FileName = $"LOG_SAT_{DateTime.Now:yyyyMMddHHmmss}.txt", Filter = "Texto|*.txt" })
                {
                    if (dialogo.ShowDialog() == DialogResult.OK)
                    {
                        // A null log content writes an empty file instead of failing.
                        File.WriteAllText(dialogo.FileName, logs.conteudo?.ToString() ?? string.Empty);
                        Funcoes.ExibirMensagem(this, "Log extraído com sucesso", MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Funcoes.ExibirMensagem(this, ex.Message, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region ...Impressoras (testes)...

        /// <summary>
        /// Imprime uma página de teste pelo serviço de impressão (DrabeTo) na impressora selecionada.
        /// </summary>
        private void btnImpressoraTestarImpressao_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the printer selected in the grid is tested; no selection raises a
                // ValidacaoException shown as a message.
                Impressora impressora = ObterSelecionado<Impressora>(grdImpressoras);
                if (impressora == null)
                {
                    throw new ValidacaoException("Selecione uma impressora.");
                }
                // The selected printer record is wrapped in an ImpressaoVO, the object
                // FuncoesImpressao works on.
                Retorno retorno = FuncoesImpressao.RealizarImpressaoTeste(new DradaRen.Objetos.Vos.ImpressaoVO { dadosImpressora = impressora });
                // ExibirRetorno receives both the Retorno and the text to use when the print is
                // accepted.
                ExibirRetorno(retorno, "Impressão de teste enviada.");
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Funcoes.ExibirMensagem(this, ex.Message, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Mostra os parâmetros de impressão (fechamento do dia, saída do operador, sangria, suprimento, venda opcional
        /// e DANFE de cancelamento) numa lista marcável; confirmada, grava "S"/"N" em cada um.
        /// </summary>
        private void btnConfigurarImpressoes_Click(object sender, EventArgs e)
        {
            try
            {
                ParametroService parametros = new ParametroService();
                // Parameter id to label; a duplicate id among these constants would make the
                // initializer throw before the dialog opens.
                var opcoes = new Dictionary<int, string>
                {
                    { Constantes.PARAMETRO_IMPRIMIR_FECHAMENTO_DIA, "Imprimir fechamento do dia" },
                    { Constantes.PARAMETRO_IMPRIMIR_SAIDA_OPERADOR, "Imprimir saída do operador" },
                    { Constantes.PARAMETRO_IMPRIMIR_SANGRIA, "Imprimir sangria" },
                    { Constantes.PARAMETRO_IMPRIMIR_SUPRIMENTO, "Imprimir suprimento" },
                    { Constantes.PARAMETRO_IMPRIMIR_VENDA_OPCIONAL, "Impressão da venda opcional" },
                    { Constantes.PARAMETRO_IMPRIMIR_DANFE_CANCELAMENTO, "Imprimir DANFE de cancelamento" }
                };
                // The dialog is built in code; disposing it through using also disposes the list
                // and button added to it.
                using (Form janela = new Form { Text = "Configurar impressões", Width = 400, Height = 260, StartPosition = FormStartPosition.CenterParent, FormBorderStyle = FormBorderStyle.FixedDialog })
                {
                    CheckedListBox lista = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
                    foreach (KeyValuePair<int, string> opcao in opcoes)
                    {
                        // Each item's initial check comes from the stored parameter value, read
                        // through GetValorBooleano("S").
                        lista.Items.Add(opcao.Value, parametros.Obter(opcao.Key, true).GetValorBooleano("S"));
                    }
                    // Setting DialogResult on the button closes the dialog with OK, and
                    // AcceptButton makes Enter do the same.
                    Button confirmar = new Button { Text = "Salvar", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                    janela.Controls.Add(lista);
                    janela.Controls.Add(confirmar);
                    janela.AcceptButton = confirmar;
                    // Closing the window any other way leaves every parameter unchanged.
                    if (janela.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                    // Both loops walk the same unmodified dictionary, so the running index points
                    // at the list item that was created for each key.
                    int indice = 0;
                    foreach (int id in opcoes.Keys)
                    {
                        // Every option is written back, checked or not, as "S" or "N".
                        parametros.Salvar(new Parametro(id, lista.GetItemChecked(indice++) ? "S" : "N"));
                    }
                }
                Funcoes.ExibirMensagem(this, "Configurações de impressão salvas com sucesso", MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Funcoes.ExibirMensagem(this, ex.Message, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Lista as impressoras instaladas na máquina do serviço de impressão (IP e porta de serviço da tela).
        /// </summary>
        private void btnConsultaImpressoras_Click(object sender, EventArgs e)
        {
            // The printer is built from the IP and service port typed on the screen, so the query
            // works for a printer not yet saved.
            Impressora impressora = new Impressora { ip = Funcoes.GetTexto(txbImpressoraIp), portaServico = Funcoes.GetTexto(txbImpressoraPortaServico) };
            StringBuilder nomes = new StringBuilder();
            foreach (string nome in FuncoesImpressao.ConsultaImpressorasInstaladas(new DradaRen.Objetos.Vos.ImpressaoVO { dadosImpressora = impressora }))
            {
                nomes.AppendLine(nome);
            }
            // Each installed printer name goes on its own line; an empty result shows a fixed text
            // instead.
            Funcoes.ExibirMensagem(this, nomes.Length > 0 ? nomes.ToString() : "Nenhuma impressora instalada.", MessageBoxIcon.Information, 300);
        }

        #endregion

        #region ...Licenças...

        /// <summary>
        /// Pede ao serviço de licenças a licença de cada PDV (o SAT sem equipamento fica de fora); a portaria de
        /// licença diz depois qual PDV segue sem licença válida.
        /// </summary>
        private void btnAtualizarLicencas_Click(object sender, EventArgs e)
        {
            try
            {
                // Every registered PDV is processed in turn; an exception on one stops the loop
                // and skips the reload and validation below.
                foreach (Pdv pdv in new PdvService().Listar())
                {
                    // Under the SAT solution a PDV without equipment has nothing to license and is
                    // skipped.
                    if (configuracao.SolucaoTipoSat() && pdv.equipamento == null)
                    {
                        continue;
                    }
                    // A solution object is created per PDV for the configured note model, and that
                    // object performs the online update.
                    CriarSolucao(configuracao.GetModeloNota(), pdv.id).AtualizarLicencaAutomatico();
                }
                // The grid is reloaded before ValidarLicenca runs, so the validation sees the
                // licences just written.
                CarregarAbaPdv();
                ValidarLicenca();
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Funcoes.ExibirMensagem(this, ex.Message, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Nome dos arquivos de licença trocados com o serviço de licenças: PDV + CNPJ (14) + PDV (4) + REQ/RET.
        /// </summary>
        private static string GetNomeArquivoLicenca(string cnpj, int numeroPdv, bool requisicao)
        {
            // Example: CNPJ "123" and PDV 7 give "PDV000000000001230007.REQ"; PadLeft only fills
            // to 14 characters and never shortens a longer value, and a null CNPJ gives fourteen
            // zeros.
            return $"PDV{(cnpj ?? string.Empty).PadLeft(14, '0')}{numeroPdv:0000}.{(requisicao ? "REQ" : "RET")}";
        }

        /// <summary>
        /// Gera, por PDV, o arquivo de requisição com a licença pedida (a mesma que a atualização online envia), criptografada.
        /// </summary>
        private void btnPdvGerarRequisicoes_Click(object sender, EventArgs e)
        {
            // The shared folder dialog gets its description set here, because the import handler
            // reuses the same dialog with different text.
            fbdDiretorio.Description = "Selecione o diretório das requisições de licença";
            if (fbdDiretorio.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            try
            {
                // The store number is read from the NUMERO_LOJA_LICENCA parameter through
                // GetValorInteiro(0) and goes into every request.
                int numeroLoja = new ParametroService().Obter((int)TParametro.NUMERO_LOJA_LICENCA, true).GetValorInteiro(0);
                Empresa empresaLicenca = new EmpresaService().Obter();
                // Unlike the online update, every PDV gets a request file, including SAT PDVs
                // without equipment.
                foreach (Pdv pdv in new PdvService().Listar())
                {
                    // The request is the Licenca built from company, PDV, solution type and store
                    // number; it is serialized to JSON with Newtonsoft, encrypted, and written
                    // with the Latin encoding the import side reads back.
                    Licenca requisicao = new Licenca(empresaLicenca, pdv, configuracao.tipoSolucao, numeroLoja);
                    // File.WriteAllText replaces any earlier file with the same name in the chosen
                    // folder.
                    File.WriteAllText(Path.Combine(fbdDiretorio.SelectedPath, GetNomeArquivoLicenca(empresaLicenca.cnpj, pdv.id, true)),
                        Criptografia.Criptografar(JsonConvert.SerializeObject(requisicao)), MineTra.Funcoes.GetEncodingLatin());
                }
                Funcoes.ExibirMensagem(this, "Requisições geradas com sucesso", MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Funcoes.ExibirMensagem(this, ex.Message, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Importa, do diretório escolhido, o arquivo de retorno de cada PDV (a licença criptografada, como a
        /// atualização online a grava); só a licença que se lê e é desta empresa e deste PDV é gravada.
        /// </summary>
        private void btnImportarLicencas_Click(object sender, EventArgs e)
        {
            fbdDiretorio.Description = "Selecione o diretório dos retornos de licença";
            if (fbdDiretorio.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // Errors are collected rather than shown one by one, so a single message at the end
            // covers every PDV.
            StringBuilder erros = new StringBuilder();
            int importadas = 0;
            try
            {
                Empresa empresaLicenca = new EmpresaService().Obter();
                foreach (Pdv pdv in new PdvService().Listar())
                {
                    // The expected return name is the request name with the .RET extension, built
                    // from the current company CNPJ.
                    string arquivo = Path.Combine(fbdDiretorio.SelectedPath, GetNomeArquivoLicenca(empresaLicenca.cnpj, pdv.id, false));
                    if (!File.Exists(arquivo))
                    {
                        // A PDV with no return file in the folder is skipped without an error.
                        continue;
                    }
                    // Read with the same Latin encoding used for requests; surrounding whitespace
                    // is trimmed before decryption.
                    string licencaCriptografada = File.ReadAllText(arquivo, MineTra.Funcoes.GetEncodingLatin()).Trim();
                    // A throwaway Pdv holding only the encrypted text is used just to decode it
                    // through GetLicenca.
                    Licenca licenca = new Pdv { licencaCriptografada = licencaCriptografada }.GetLicenca();
                    // The licence must decode and carry this company's CNPJ and this PDV's id; for
                    // example a return from another PDV copied under this PDV's name is reported
                    // as invalid and not stored.
                    if (licenca == null || !empresaLicenca.cnpj.Equals(licenca.empresa?.cnpj) || !pdv.id.Equals(licenca.pdv?.id))
                    {
                        erros.AppendLine($"PDV: {pdv.id:000} - Licença {Path.GetFileName(arquivo)} inválida.");
                        continue;
                    }
                    // Only the encrypted text is stored, exactly as read, which is the form the
                    // online update also keeps.
                    new PdvService().AtualizarDadosLicenca(pdv.id, licencaCriptografada);
                    importadas++;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                // An exception ends the loop, but the tab is still reloaded and the message still
                // shown, with the exception text among the errors.
                erros.AppendLine(ex.Message);
            }
            // Reload and validation run even after errors, so licences imported before the failure
            // take effect.
            CarregarAbaPdv();
            ValidarLicenca();
            // Any error wins: with one PDV imported and another rejected, only the error list is
            // shown, with the error icon. Otherwise the text depends on whether anything was
            // imported.
            Funcoes.ExibirMensagem(this, erros.Length > 0 ? erros.ToString() : importadas > 0 ? "Licenças importadas com sucesso" : "Nenhum arquivo de licença encontrado.",
                erros.Length > 0 ? MessageBoxIcon.Error : MessageBoxIcon.Information);
        }

        #endregion

        #region ...Configuração...

        /// <summary>
        /// Grava o ZentaTor.xml da pasta do programa, o ipServico do app.config e os parâmetros da aba.
        /// </summary>
        private void btnConfSalvar_Click(object sender, EventArgs e)
        {
            try
            {
                // The configuration file always sits in the program's startup folder and is named
                // ZentaTor.xml.
                string caminhoArquivoXML = Application.StartupPath + @"\" + "ZentaTor.xml";
                // The existence check runs before XElement.Load, so the user gets its message
                // instead of a file-not-found error from the XML load.
                ValidarExistenciaArquivoConfiguracao(caminhoArquivoXML);
                XElement xml = XElement.Load(caminhoArquivoXML);
                // A combo with no selection writes an empty element value rather than leaving the
                // old one.
                AtualizarElemento(xml, "solucao", cbxConfConvenio.SelectedItem?.ToString() ?? string.Empty);
                AtualizarElemento(xml, "tipoContingencia", cbxConfContingencia.SelectedItem?.ToString() ?? string.Empty);
                AtualizarElemento(xml, "bancoIp", Funcoes.GetTexto(txbConfBancoIp));
                AtualizarElemento(xml, "bancoPorta", Funcoes.GetTexto(txbConfBancoPorta));
                AtualizarElemento(xml, "bancoUsuario", Funcoes.GetTexto(txbConfBancoUsuario));
                AtualizarElemento(xml, "bancoSenha", Funcoes.GetTexto(txbConfBancoSenha));
                AtualizarElemento(xml, "logCaminho", Funcoes.GetTexto(txbConfDiretorioLog));
                AtualizarElemento(xml, "caminhoPostgre", Funcoes.GetTexto(txbDiretorioPostgre));
                AtualizarElemento(xml, "backupCaminho", Funcoes.GetTexto(txbConfDiretorioBackup));
                // The decimal count and the MF-e timeout are written as numbers read through
                // GetTextoNumerico, with 2 and 30 passed as its second argument.
                AtualizarElemento(xml, "quantidadeDecimais", Funcoes.GetTextoNumerico(txbConfNumeroDecimaisValor, 2).ToString());
                AtualizarElemento(xml, "servicoLicencaIp", Funcoes.GetTexto(txbIpServicoLicenca));
                AtualizarElemento(xml, "servicoLicencaPorta", Funcoes.GetTexto(txbPortaServicoLicenca));
                AtualizarElemento(xml, "mfe_integracao_diretorio", Funcoes.GetTexto(txbDiretorioMfe));
                AtualizarElemento(xml, "mfe_integracao_timeout", Funcoes.GetTextoNumerico(txbTimeoutMfe, 30).ToString());
                // The XML is saved before the app.config and the parameters, so a failure in those
                // later steps leaves the new XML already on disk.
                xml.Save(caminhoArquivoXML);

                System.Configuration.Configuration appConfig = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                // Removing the key before adding it leaves only the value typed now under
                // "ipServico".
                appConfig.AppSettings.Settings.Remove("ipServico");
                appConfig.AppSettings.Settings.Add("ipServico", Funcoes.GetTexto(txtIpServico));
                appConfig.Save(ConfigurationSaveMode.Modified);
                // Refreshing the section makes later ConfigurationManager.AppSettings reads in
                // this process see the new value without a restart.
                ConfigurationManager.RefreshSection("appSettings");

                // Database parameters are saved only while a database connection exists; the file
                // settings above are saved either way.
                if (conectadoBanco)
                {
                    ParametroService parametros = new ParametroService();
                    parametros.Salvar(new Parametro(Constantes.PARAMETRO_CLIENTE_GERENCIAL, chkConfigInserirClienteGerencial.Checked ? "S" : "N"));
                    parametros.Salvar(new Parametro(Constantes.PARAMETRO_VENDA_SEM_CONTROLE_CAIXA, chkConfigVendaSemControleCaixa.Checked ? "S" : "N"));
                    parametros.Salvar(new Parametro(Constantes.PARAMETRO_ATUALIZACAO_AUTOMATICA_LICENCA, chkConfigAtualizarLicencaAutomatico.Checked ? "S" : "N"));
                    parametros.Salvar(new Parametro(Constantes.PARAMETRO_FORMATAR_IE, chkConfigFormatarIE.Checked ? "S" : "N"));
                }
                Funcoes.ExibirMensagem(this, "Configurações salvas com sucesso", MessageBoxIcon.Information);
                // All data is reloaded so the form reflects the saved files and parameters.
                CarregarDados(true);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Funcoes.ExibirMensagem(this, ex.Message, MessageBoxIcon.Error);
            }
        }

        private void btnConfCancelar_Click(object sender, EventArgs e)
        {
            // Cancel discards edits by reloading the tab from the stored configuration.
            CarregarAbaConfiguracao();
        }

        /// <summary>
        /// Abre uma conexão com os dados digitados (não os gravados), no banco BDEvleVia.
        /// </summary>
        private void btnConfiguracoesTestarComunicacao_Click(object sender, EventArgs e)
        {
            try
            {
                // The connection string is built from the typed host, port, user and password,
                // with the database name fixed to BDEvleVia; nothing is saved.
                string conexao = $"Server={Funcoes.GetTexto(txbConfBancoIp)};port={Funcoes.GetTexto(txbConfBancoPorta)};Database=BDEvleVia;User Id={Funcoes.GetTexto(txbConfBancoUsuario)};Password={Funcoes.GetTexto(txbConfBancoSenha)};";
                using (Npgsql.NpgsqlConnection conexaoBanco = new Npgsql.NpgsqlConnection(conexao))
                {
                    // Opening and then disposing the connection is the whole test; any failure
                    // lands in the catch with Npgsql's message appended.
                    conexaoBanco.Open();
                }
                Funcoes.ExibirMensagem(this, "Comunicação com o banco de dados realizada com sucesso", MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Funcoes.ExibirMensagem(this, $"Falha na comunicação com o banco de dados. {ex.Message}", MessageBoxIcon.Error);
            }
        }

        private void cbxConfConvenio_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the solution first updates which SAT fields are editable and then rebuilds
            // the contingency choices for it.
            BloquearDesbloquearCamposSat();
            CarregarComboContingencia();
        }

        private void cbxConfContingencia_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A contingência escolhida é gravada no ZentaTor.xml por btnConfSalvar_Click.
        }

        private void btnConfDiretorioMfe_Click(object sender, EventArgs e)
        {
            SelecionarDiretorio("Selecione o diretório de integração do MF-e", txbDiretorioMfe);
        }

        private void btnConfDiretorioPostgre_Click(object sender, EventArgs e)
        {
            SelecionarDiretorio("Selecione o diretório de instalação do PostgreSQL", txbDiretorioPostgre);
        }

        private void btnConfSelecionarDiretorioBackup_Click(object sender, EventArgs e)
        {
            SelecionarDiretorio("Selecione o diretório de backup", txbConfDiretorioBackup);
        }

        private void btnConfSelecionarDiretorio_Click(object sender, EventArgs e)
        {
            SelecionarDiretorio("Selecione o diretório de log", txbConfDiretorioLog);
        }

        private void btnGerarBackup_Click(object sender, EventArgs e)
        {
            // The backup goes through a solution object created for PDV 0 with the configured note
            // model, and its Retorno is shown through ExibirRetorno.
            ExibirRetorno(CriarSolucao(configuracao.GetModeloNota(), 0).RealizarBackupBanco(), "Backup realizado com sucesso");
        }

        /// <summary>
        /// Reinicia o serviço fiscal "SelneVex" na máquina do ipServico (fora do Windows, o mono-service local).
        /// </summary>
        private void btnReiniciarServico_Click(object sender, EventArgs e)
        {
            try
            {
                // On Unix the service is handled as a local Mono process; elsewhere the Windows
                // service manager is used.
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    ReiniciarServicoMono();
                }
                else
                {
                    // The service is addressed on the machine typed in txtIpServico, which may be
                    // unsaved.
                    using (ServiceController servico = new ServiceController("SelneVex", Funcoes.GetTexto(txtIpServico)))
                    {
                        // Stop is only requested when the service is not already stopped; each
                        // wait allows 30 seconds and throws on timeout, which the catch reports.
                        if (servico.Status != ServiceControllerStatus.Stopped)
                        {
                            servico.Stop();
                            servico.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
                        }
                        servico.Start();
                        servico.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
                    }
                }
                Funcoes.ExibirMensagem(this, "Serviço reiniciado com sucesso", MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Funcoes.ExibirMensagem(this, $"Não foi possível reiniciar o serviço. {ex.Message}", MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sob Mono o serviço roda por mono-service com a trava dradaren.lock na pasta temporária, que guarda o pid:
        /// o processo é encerrado (TERM: o serviço para e solta a trava) e iniciado de novo com a mesma linha de
        /// comando, na mesma pasta, sob xvfb-run como o README o inicia (o relatório do contabilista é um formulário).
        /// </summary>
        private void ReiniciarServicoMono()
        {
            // The lock file in the temp folder is expected to hold the running service's process
            // id.
            string trava = Path.Combine(Path.GetTempPath(), "dradaren.lock");
            // The service counts as running only if the lock exists, holds an integer, and /proc
            // still has that process.
            if (!File.Exists(trava) || !int.TryParse(File.ReadAllText(trava).Trim(), out int pid) || !File.Exists($"/proc/{pid}/cmdline"))
            {
                throw new ValidacaoException($"Serviço não encontrado em execução ({trava}).");
            }
            // /proc/<pid>/cmdline holds the arguments separated by NUL characters; the trailing
            // NUL is removed so the split yields no empty last argument.
            string[] comando = File.ReadAllText($"/proc/{pid}/cmdline").TrimEnd('\0').Split('\0');
            // readlink on /proc/<pid>/cwd gives the service's working folder, read before the
            // process is killed and the link disappears.
            System.Diagnostics.Process leitura = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("readlink", $"/proc/{pid}/cwd")
            { UseShellExecute = false, RedirectStandardOutput = true });
            string diretorio = leitura.StandardOutput.ReadToEnd().Trim();
            leitura.WaitForExit();
            // kill with no signal option sends TERM; the call waits for kill itself, not for the
            // service to exit.
            System.Diagnostics.Process.Start("kill", pid.ToString()).WaitForExit();
            // Waits at most 300 × 100 ms = 30 seconds for the process entry to vanish, then
            // restarts even if it is still there.
            for (int espera = 0; espera < 300 && File.Exists($"/proc/{pid}/cmdline"); espera++)
            {
                System.Threading.Thread.Sleep(100);
            }
            // Each original argument is wrapped in double quotes and passed to xvfb-run, whose -a
            // option picks a free display; the working folder is restored so relative paths
            // resolve as before.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("xvfb-run",
                "-a " + string.Join(" ", comando.Select(argumento => $"\"{argumento}\"")))
            { UseShellExecute = false, WorkingDirectory = diretorio });
        }

        #endregion

        #region ...Serviço NFC-e...

        /// <summary>
        /// Copies the service tab into the shared configuracaoServico in memory; both Save and Test
        /// call it, so a test also changes the in-memory object until Cancel reloads it.
        /// </summary>
        private void PreencherConfiguracaoServico()
        {
            // The ambiente value is the combo index itself, so the order of the combo items must
            // match the stored codes.
            configuracaoServico.ambiente = cbxAmbiente.SelectedIndex;
            // Without a selected FormaEmissao the current emission form is kept.
            configuracaoServico.formaEmissao = (cbxFormaEmissao.SelectedItem as FormaEmissao)?.codigo ?? configuracaoServico.formaEmissao;
            configuracaoServico.contingenciaManual = chkContigenciaManual.Checked;
            configuracaoServico.justificativaContingencia = Funcoes.GetTexto(txbJustificativaContingencia);
            configuracaoServico.naturezaOperacao = Funcoes.GetTexto(txbServicoNaturezaOperacao);
            configuracaoServico.token = Funcoes.GetTexto(txbServicoToken);
            configuracaoServico.csc = Funcoes.GetTexto(txbServicoCSC);
            // The current timeout is passed as GetTextoNumerico's second argument.
            configuracaoServico.timeOutConexao = Funcoes.GetTextoNumerico(txbTimeoutConexao, configuracaoServico.timeOutConexao);
            configuracaoServico.homologacaoDesenvolvedor = chkHomologacaoDev.Checked;
            configuracaoServico.codigoSegurancaResponsavelTecnico.realizarEnvio = chkEnviarResponsavelTecnico.Checked;
            configuracaoServico.codigoSegurancaResponsavelTecnico.codigo = Funcoes.GetTexto(txbCsrt);
            configuracaoServico.codigoSegurancaResponsavelTecnico.identificador = Funcoes.GetTexto(txbCsrtIdentificador);
            // The selected combo item is edited in place with the A3 options and then assigned;
            // with no certificate selected, the previous certificate stays.
            if (cbxCertificadoDigital.SelectedItem is CertificadoDigital certificado)
            {
                certificado.tipoA3 = chkCertificadoTipoA3.Checked;
                certificado.diretorioIntegracaoA3 = Funcoes.GetTexto(txtDiretorioIntegracaoA3);
                certificado.gravarLog = chkGravarLogA3.Checked;
                configuracaoServico.certificado = certificado;
            }
            // SEFAZ service versions follow the company's city UF, the typed UF box when no city
            // is loaded, plus the ambiente and layout flag set above.
            configuracaoServico.AtualizarVersoesServicosSefaz(new VersoesServicosSefaz(empresa?.cidade?.uf ?? Funcoes.GetTexto(txbUF), configuracaoServico.ambiente, configuracaoServico.utilizaLayout4));
        }

        private void btnServicoSalvar_Click(object sender, EventArgs e)
        {
            try
            {
                PreencherConfiguracaoServico();
                new ConfiguracaoServicoService().SalvarConfiguracao(configuracaoServico);
                // Reloading after saving shows what was actually stored.
                CarregarAbaConfiguracaoServico();
                Funcoes.ExibirMensagem(this, "Configurações do serviço salvas com sucesso", MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Funcoes.ExibirMensagem(this, ex.Message, MessageBoxIcon.Error);
            }
        }

        private void btnServicoCancelar_Click(object sender, EventArgs e)
        {
            CarregarAbaConfiguracaoServico();
        }

        /// <summary>
        /// Consulta o status do serviço da SEFAZ com as configurações da tela, sem gravá-las.
        /// </summary>
        private void btnServicoTestarComunicacao_Click(object sender, EventArgs e)
        {
            try
            {
                // The test uses the current screen values, whether or not they were saved.
                PreencherConfiguracaoServico();
                Retorno retorno = new ConfiguracaoServicoService().ValidarConexaoServico(configuracaoServico);
                // The service's own message is passed as the success text as well.
                ExibirRetorno(retorno, retorno.mensagem);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Funcoes.ExibirMensagem(this, ex.Message, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Mostra as URLs dos serviços da SEFAZ numa grade editável; o que for alterado é gravado ao fechar.
        /// </summary>
        private void btnServicoCadastroUrl_Click(object sender, EventArgs e)
        {
            try
            {
                List<SefazUrl> urls = new SefazUrlService().Listar();
                using (Form janela = new Form { Text = "URLs SEFAZ", Width = 900, Height = 500, StartPosition = FormStartPosition.CenterParent })
                {
                    // The grid is bound through a BindingSource to the list objects, so edits
                    // change those objects directly; adding rows is disabled.
                    DataGridView grade = new DataGridView { Dock = DockStyle.Fill, DataSource = new BindingSource { DataSource = urls }, AllowUserToAddRows = false };
                    janela.Controls.Add(grade);
                    janela.ShowDialog(this);
                }
                // Every listed URL is saved once the window closes, however it was closed and
                // whether or not it was edited.
                SefazUrlService servico = new SefazUrlService();
                urls.ForEach(servico.Salvar);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Funcoes.ExibirMensagem(this, ex.Message, MessageBoxIcon.Error);
            }
        }

        private void btnServicoCaminhoCertificado_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialogo = new OpenFileDialog { Filter = "Certificado A1|*.pfx;*.p12" })
            {
                if (dialogo.ShowDialog() == DialogResult.OK)
                {
                    txbServicoCaminhoCertificado.Text = dialogo.FileName;
                }
            }
        }

        /// <summary>
        /// Instala o certificado A1 (arquivo e senha) no repositório pessoal da máquina e recarrega a lista.
        /// </summary>
        private void btnServicoImportarCertificado_Click(object sender, EventArgs e)
        {
            // An empty certificate path stops here, through ValidarPreenchimento.
            if (!Funcoes.ValidarPreenchimento(this, txbServicoCaminhoCertificado))
            {
                return;
            }
            try
            {
                // MachineKeySet keeps the private key in the machine store, PersistKeySet keeps it
                // after this object is released, and Exportable allows it to be exported later.
                X509Certificate2 certificado = new X509Certificate2(Funcoes.GetTexto(txbServicoCaminhoCertificado), txbServicoSenhaCertificado.Text,
                    X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.PersistKeySet | X509KeyStorageFlags.Exportable);
                // The certificate goes into the local machine's personal store, which needs write
                // rights there; a refusal is caught and reported.
                X509Store repositorio = new X509Store(StoreName.My, StoreLocation.LocalMachine);
                repositorio.Open(OpenFlags.ReadWrite);
                repositorio.Add(certificado);
                repositorio.Close();
                // Path and password are cleared only after a successful import.
                txbServicoSenhaCertificado.Clear();
                txbServicoCaminhoCertificado.Clear();
                // The certificate combo is rebuilt so the newly installed certificate can be
                // chosen.
                CarregarComboCertificadosDigitais();
                Funcoes.ExibirMensagem(this, "Certificado importado com sucesso", MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Funcoes.ExibirMensagem(this, $"Não foi possível importar o certificado. {ex.Message}", MessageBoxIcon.Error);
            }
        }

        private void cbxAmbiente_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Índice 2 = Homologação (o índice é o ambiente gravado).
            if (configuracaoServico != null)
            {
                // The null check skips this while the service configuration is not loaded yet; the
                // company UF is passed along with the homologation flag.
                GerenciadorHomologacaoDesenvolvedor(cbxAmbiente.SelectedIndex == 2, empresa?.cidade?.uf);
            }
        }

        private void cbxCertificadoDigital_SelectedIndexChanged(object sender, EventArgs e)
        {
            CertificadoDigital certificado = cbxCertificadoDigital.SelectedItem as CertificadoDigital;
            // No selected certificate clears the expiry box; otherwise it shows the expiry date
            // and time.
            txbCertificadoExpiracao.Text = certificado != null ? certificado.dataVencimento.ToString("dd/MM/yyyy HH:mm:ss") : string.Empty;
        }

        /// <summary>
        /// Fora da emissão normal (índice 0) a justificativa da contingência é exigida.
        /// </summary>
        private void cbxFormaEmissao_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the enabled state of the justification box changes here.
            txbJustificativaContingencia.Enabled = cbxFormaEmissao.SelectedIndex > 0;
        }

        #endregion

        #region ...Email...

        /// <summary>
        /// Builds a new ConfiguracaoEmail from the screen on every call, so save and both tests use
        /// the typed values; password and message body are taken raw, without GetTexto.
        /// </summary>
        private ConfiguracaoEmail ObterEmailTela()
        {
            ConfiguracaoEmail email = new ConfiguracaoEmail();
            email.id = Funcoes.GetTextoNumerico(txbCodigoEmail);
            email.servidor = Funcoes.GetTexto(txbServidorEmail);
            email.requerAutenticacao = chkAutenticacaoEmail.Checked;
            email.usuario = Funcoes.GetTexto(txbUsuarioEmail);
            email.senha = txbSenhaEmail.Text;
            email.porta = Funcoes.GetTexto(txbPortaEmail);
            email.remetenteNome = Funcoes.GetTexto(txbRemetenteNomeEmail);
            email.cc = Funcoes.GetTexto(txbCCEmail);
            email.assunto = Funcoes.GetTexto(txbAssuntoEmail);
            email.mensagem = txbMensagemEmail.Text;
            email.emailCopia = Funcoes.GetTexto(txbEmailCopiaMovimentacao);
            // The default timeout of a new ConfiguracaoEmail is passed as GetTextoNumerico's
            // second argument.
            email.segundosTimeout = Funcoes.GetTextoNumerico(txbEmailTimeOut, email.segundosTimeout);
            return email;
        }

        private void btnEmailSalvar_Click(object sender, EventArgs e)
        {
            // Checks run in order (server, port, user), and the first empty field stops the save.
            if (!Funcoes.ValidarPreenchimento(this, txbServidorEmail) || !Funcoes.ValidarPreenchimento(this, txbPortaEmail) || !Funcoes.ValidarPreenchimento(this, txbUsuarioEmail))
            {
                return;
            }
            try
            {
                new ConfiguracaoEmailService().Salvar(ObterEmailTela());
                CarregarAbaEmail();
                Funcoes.ExibirMensagem(this, "Email salvo com sucesso", MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Funcoes.ExibirMensagem(this, ex.Message, MessageBoxIcon.Error);
            }
        }

        private void btnEmailCancelar_Click(object sender, EventArgs e)
        {
            CarregarAbaEmail();
        }

        private void btnEmailExcluir_Click(object sender, EventArgs e)
        {
            // Nothing is deleted when the code box is blank or the user declines.
            if (string.IsNullOrWhiteSpace(txbCodigoEmail.Text) || !Funcoes.RealizarConfirmacao(this, "Deseja excluir a configuração de email?"))
            {
                return;
            }
            try
            {
                // The record deleted is the one ConfiguracaoEmailService().Obter() returns, not
                // one looked up by the code on the screen.
                new ConfiguracaoEmailService().Excluir(new ConfiguracaoEmailService().Obter());
                CarregarAbaEmail();
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Funcoes.ExibirMensagem(this, ex.Message, MessageBoxIcon.Error);
            }
        }

        private void btnEmailTestarConexaoEmail_Click(object sender, EventArgs e)
        {
            ConfiguracaoEmail email = ObterEmailTela();
            // The connection test runs on unsaved screen values and shows its Retorno through
            // ExibirRetorno.
            ExibirRetorno(email.ValidarConexaoEmail(email), "Conexão com o servidor de email realizada com sucesso");
        }

        /// <summary>
        /// Envia uma mensagem de teste ao próprio remetente (ou à cópia, se informada).
        /// </summary>
        private void btnEmailTestarEnvioEmail_Click(object sender, EventArgs e)
        {
            ConfiguracaoEmail email = ObterEmailTela();
            // Example: with CC empty and user "a@b" the test goes to "a@b"; with CC filled it goes
            // to the CC address.
            string destinatario = string.IsNullOrWhiteSpace(email.cc) ? email.usuario : email.cc;
            ExibirRetorno(email.EnviarEmail(destinatario), $"Email de teste enviado para {destinatario}");
        }

        private void chkAutenticacaoEmail_Click(object sender, EventArgs e)
        {
            // The checkbox caption is replaced after each click by the text ChecarComboBox returns
            // for it.
            chkAutenticacaoEmail.Text = ChecarComboBox(chkAutenticacaoEmail);
        }

        private void txbEmailTimeOut_Validated(object sender, EventArgs e)
        {
            // A zero, negative or non-numeric timeout is reset to the default of a new
            // ConfiguracaoEmail.
            if (Funcoes.GetTextoNumerico(txbEmailTimeOut) <= 0)
            {
                txbEmailTimeOut.Text = new ConfiguracaoEmail().segundosTimeout.ToString();
            }
        }

        #endregion
    }
}
