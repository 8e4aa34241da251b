/*
 * Handles the company, SAT equipment and PDV tabs of the main form, along with keypress filters
 * for text boxes. Saving the company validates the fields, fills the shared empresa object and
 * recomputes SEFAZ service versions from the typed UF. It then persists the service configuration
 * and the company, and reloads three tabs. On the equipment tab, a grid row fills the editor, and
 * the manufacturer choice picks a default model. Only BEMATECH and NITERE get a port, which is
 * stored in bemasat.xml or SYGMASAT.INI rather than the database and is written next to the
 * database save. The PDV tab reloads series combos and, when conectadoBanco is set, the PDV list.
 */
using MetroFramework;
using MetroFramework.Forms;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Xml.Linq;
using SelneVex.Utils;
using MineTra.Excecoes;
using DradaRen.Objetos;
using DradaRen.Objetos.Enums;
using DradaRen.Persistencia.Servicos;

namespace SelneVex.Formularios
{
    /// <summary>
    /// Classe principal do manager, é nele onde contém todas as configurações da solução fiscal.
    /// </summary>
    public partial class FrmPrincipal : MetroForm
    {
        #region ...Métodos Adicionais...
        /// <summary>
        /// This only acts for TSolucao.NFCE. Any other solution leaves the file unchanged.
        /// </summary>
        private void ConfiguraContingenciaNFCe(TSolucao solucao)
        {
            try
            {
                if (solucao == TSolucao.NFCE)
                {
                    log.Info("Configurando contigencia NFCe como NFCe");
                    // ZentaTor.xml is read from the application folder and only the
                    // tipoContingencia element is updated. Failures are logged at Info level and
                    // never shown to the user.
                    string caminhoArquivoXML = Application.StartupPath + @"\" + "ZentaTor.xml";

                    ValidarExistenciaArquivoConfiguracao(caminhoArquivoXML);

                    XElement xml = XElement.Load(caminhoArquivoXML);
                    // AtualizarElemento changes only the in-memory tree, and the enum name "NFCE"
                    // becomes the element text. Nothing reaches disk until Save on the next line.
                    AtualizarElemento(xml, "tipoContingencia", TSolucao.NFCE.ToString());
                    xml.Save(caminhoArquivoXML);
                    log.Info("Contingencia NFCe configurada com sucesso...");
                }
            }
            catch (Exception ex)
            {
                log.Info("Não foi possível atualizar o tipo de contigencia no arquivo. " + ex.Message);
            }
        }
        #endregion

        #region ...Eventos...

        /// <summary>
        /// Only digits and Backspace get through. Setting Handled stops the control from inserting
        /// any other character typed on the keyboard.
        /// </summary>
        private void KeyPressNumerico(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Besides digits and Backspace, the one character allowed is the current culture's decimal
        /// separator. For example, "," is accepted under pt-BR and "." under en-US, and the other
        /// one is blocked.
        /// </summary>
        private void KeyPressAliquota (object sender, KeyPressEventArgs e)
        {
            String ponto = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != (char)Keys.Back)
            {
                if (!e.KeyChar.ToString().Equals(ponto))
                {
                    e.Handled = true;
                }
            }

        }
        /// <summary>
        /// Replacing KeyChar before the control inserts it means the box only ever receives the
        /// upper-case form. The mapping follows the current culture.
        /// </summary>
        private void KeyPressMaiusculo(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = Char.ToUpper(e.KeyChar);
        }

        #endregion

        #region ...Metodos...

        /// <summary>
        /// Cancelling the dialog leaves txbDiretorio as it was. On OK, any path containing
        /// "inetpub" is rejected. String.Contains is ordinal and case-sensitive, so C:\inetpub\xml
        /// is caught but C:\Inetpub\xml is not.
        /// </summary>
        private void btnSelecionarDiretorio_Click(object sender, EventArgs e)
        {
            fbdDiretorio.Description = "Selecione o diretório de armazenamento dos xmls";
            fbdDiretorio.RootFolder = Environment.SpecialFolder.MyComputer;

            DialogResult dialogResult = fbdDiretorio.ShowDialog();

            if (dialogResult == DialogResult.OK)
            {
                String diretorio = fbdDiretorio.SelectedPath;
                if(diretorio.Contains("inetpub"))
                {
                    Funcoes.ExibirMensagemComFoco(this, "Não é permitido utilização do diretório inetpub para armanezamento dos arquivos XML", txbDiretorio, MessageBoxIcon.Error);
                    // A rejected path clears the box instead of keeping its previous value.
                    diretorio = string.Empty;
                }
                txbDiretorio.Text = diretorio;
            }
        }

        /// <summary>
        /// The &amp;&amp; chain stops at the first false term. The CNPJ message is shown before the
        /// chain runs, so an invalid CNPJ gives exactly that one message. The telefone, bairro and
        /// CRT terms return false without any message from this method.
        /// </summary>
        private bool ValidarDadosEmpresa()
        {
            bool cnpjValido = MineTra.Funcoes.ValidarCnpj(txbCNPJ.Text);
            if(!cnpjValido)
            {
                Funcoes.ExibirMensagemComFoco(this, "CNPJ inválido", txbCNPJ, MessageBoxIcon.Error);
            }

            // The razão social and endereço checks use || with a length test, so a field rejected
            // by ValidarPreenchimento still passes when it holds two or more characters. Telefone
            // and bairro are optional: blank passes, otherwise telefone needs at least 6
            // characters and bairro at least 2. A CRT must be chosen (index 0 is "Selecionar ...").
            return cnpjValido
                && (Funcoes.ValidarPreenchimento(this, txbRazaoSocial) || txbRazaoSocial.Text.Length > 1)
                && Funcoes.ValidarPreenchimento(this, txbNomeFantasia)
                && Funcoes.ValidarPreenchimento(this, txbIncricaoEstadual)
                && (Funcoes.ValidarPreenchimento(this, txbEndereco) || txbEndereco.Text.Length > 1)
                && (string.IsNullOrWhiteSpace(txbTelefone.Text) || txbTelefone.Text.Length > 5)
                && (string.IsNullOrWhiteSpace(txbBairro.Text) || txbBairro.Text.Length > 1)
                && Funcoes.ValidarPreenchimento(this, txbCodigoMunicipio)
                && cbxCRT.SelectedIndex > 0;
        }

        private void btnEmpresaCancelar_Click(object sender, EventArgs e)
        {
            CarregarAbaEmpresa();
        }

        /// <summary>
        /// A failed validation returns quietly, since the messages came from the validation itself.
        /// Any exception thrown by SalvarEmpresa, including one from a service, is shown with its
        /// own message. Only success is logged.
        /// </summary>
        private void btnEmpresaSalvar_Click(object sender, EventArgs e)
        {
            if (!ValidarDadosEmpresa())
            {
                return;
            }

            try
            {
                SalvarEmpresa();
                log.Info("Empresa salva com sucesso");
                Funcoes.ExibirMensagem(this, "Empresa salva com sucesso", MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                Funcoes.ExibirMensagem(this, ex.Message, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// An already loaded empresa is reused, so members this method does not set keep their
        /// values. The service configuration is saved before the company. If a later step throws,
        /// the configuration save is not undone.
        /// </summary>
        private void SalvarEmpresa()
        {
            empresa = empresa ?? new DradaRen.Entidades.Empresa();
            
            empresa.cnpj = Funcoes.GetTexto(txbCNPJ);
            empresa.diretorioXml = Funcoes.GetTexto(txbDiretorio);
            empresa.endereco = Funcoes.GetTexto(txbEndereco);
            // When chkConfigFormatarIE is checked, the inscrição estadual is run through
            // MineTra.Funcoes.FormatarInscricaoEstadual before saving. Otherwise it is saved as
            // typed.
            empresa.inscricaoEstadual = chkConfigFormatarIE.Checked ?
                MineTra.Funcoes.FormatarInscricaoEstadual(Funcoes.GetTexto(txbIncricaoEstadual)) :
                Funcoes.GetTexto(txbIncricaoEstadual);
            empresa.inscricaoMunicipal = Funcoes.GetTexto(txbInscricaoMunicipal);
            empresa.nomeFantasia = Funcoes.GetTexto(txbNomeFantasia);
            empresa.razaoSocial = Funcoes.GetTexto(txbRazaoSocial);
            empresa.realizaTruncamento = chkUtilizaTruncamento.Checked;
            empresa.utilizaDescontoIss = chkUtilizaDescontoIss.Checked;
            empresa.numero = Funcoes.GetTexto(txbNumeroEndereco);
            empresa.complemento = Funcoes.GetTexto(txbComplemento);
            empresa.bairro = Funcoes.GetTexto(txbBairro);
            empresa.telefone = Funcoes.GetTexto(txbTelefone);
            empresa.cep = Funcoes.GetTexto(txbCep);
            // The CRT is stored as the combo index. Validation rejects index 0, so stored values
            // start at 1, and the order of the combo items must match the regime codes.
            empresa.codigoRegimeTributario = cbxCRT.SelectedIndex;
            empresa.chaveAcessoValidador = Funcoes.GetTexto(txbEmpresaChaveAcessoValidador);

            // The service configuration is loaded fresh from storage. Its SEFAZ versions are
            // rebuilt from txbUF.Text together with the stored ambiente and utilizaLayout4. The UF
            // itself is not copied onto empresa here.
            configuracaoServico = new ConfiguracaoServicoService().Obter();
            configuracaoServico.AtualizarVersoesServicosSefaz(new VersoesServicosSefaz(txbUF.Text, configuracaoServico.ambiente, configuracaoServico.utilizaLayout4));
            new ConfiguracaoServicoService().Salvar(configuracaoServico);
            new EmpresaService().Salvar(empresa);
            // This runs only after both saves have succeeded. It receives the typed UF and the
            // solution type from the shared configuracao.
            Funcoes.ValidaPermissaoVendaOpcional(txbUF.Text, configuracao.tipoSolucao);
            CarregarAbaEmpresa();
            CarregarAbaConfiguracao();
            CarregarAbaEquipamento();
        }

        /// <summary>
        /// The list is cleared first so that repeated calls do not duplicate entries. The items are
        /// TSat values themselves, which is why cbxFabricante_SelectedIndexChanged can cast
        /// SelectedItem back to TSat and SelecionarEquipamento can select by enum.
        /// </summary>
        private void CarregarComboFabricanteSat()
        {
            cbxEquipamentoFabricante.Items.Clear();
            // Ceará companies are offered only the MFE manufacturer. Every other state gets
            // the full list, and MFE is left out.
            if (EmpresaCeara())
            {
                cbxEquipamentoFabricante.Items.Add(TSat.MFE);
            }
            else
            {
                cbxEquipamentoFabricante.Items.Add(TSat.BEMATECH);
                cbxEquipamentoFabricante.Items.Add(TSat.TANCA);
                cbxEquipamentoFabricante.Items.Add(TSat.URANO);
                cbxEquipamentoFabricante.Items.Add(TSat.DIMEP);
                cbxEquipamentoFabricante.Items.Add(TSat.DARUMA);
                cbxEquipamentoFabricante.Items.Add(TSat.CURA);
                cbxEquipamentoFabricante.Items.Add(TSat.WEBSAT);
                cbxEquipamentoFabricante.Items.Add(TSat.NITERE);
                cbxEquipamentoFabricante.Items.Add(TSat.STONE);
                cbxEquipamentoFabricante.Items.Add(TSat.EPSON);
                cbxEquipamentoFabricante.Items.Add(TSat.DIEBOLD);
            }            
        }

        /// <summary>
        /// Resets the editor to a new-equipment state, with layout version "0.08" and a fixed
        /// software-house CNPJ. Setting the manufacturer index to 0 fires the manufacturer handler,
        /// which loads the models. If that combo is empty, the assignment throws
        /// ArgumentOutOfRangeException. The empty catch absorbs it after the text boxes have
        /// already been reset.
        /// </summary>
        private void LimparEquipamento()
        {
            try
            {
                txbEquipamentoId.Clear();
                txbEquipamentoPorta.Clear();
                txbEquipamentoCodigoAtivacao.Clear();
                txbEquipamentoAssinaturaVinculada.Clear();
                txbEquipamentoVersaoLayout.Text = "0.08";
                txbEquipamentoCnpjSh.Text = "11222333000181";
                cbxEquipamentoFabricante.SelectedIndex = 0;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A new payment form starts with chkFormaPermiteCv checked. Its integration, credenciadora
        /// CNPJ and default POS controls start empty and disabled.
        /// </summary>
        private void LimparFormas()
        {
            txbFormaId.Clear();
            txbFormaDescricao.Clear();
            this.cbxFormaTipo.SelectedIndex = -1;
            this.chkFormaPermiteCv.Checked = true;
            this.cbxFormaIntegracao.SelectedIndex = -1;
            this.cbxFormaIntegracao.Enabled = false;
            this.txbCnpjCredenciadora.Clear();
            this.txbCnpjCredenciadora.Enabled = false;
            this.cbxFormaPosPadrao.SelectedIndex = -1;
            this.cbxFormaPosPadrao.Enabled = false;

        }

        private void cbxFabricante_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The model list has to be reloaded before a model is chosen, because setting
            // SelectedItem only selects an entry that already exists. The model combo holds
            // description strings, which is why each case selects GetDescricaoEnum of a
            // TModeloSat.
            TSat fabricanteSat = (TSat)cbxEquipamentoFabricante.SelectedItem;
            CarregarComboModeloSat(fabricanteSat);
            // Only BEMATECH and NITERE keep a port, because only those two have a port read from
            // or written to a file, in bemasat.xml or SYGMASAT.INI.
            txbEquipamentoPorta.Enabled = TSat.BEMATECH.Equals(fabricanteSat) || TSat.NITERE.Equals(fabricanteSat);
            switch (fabricanteSat)
            {
                case TSat.TANCA:
                    cbxEquipamentoModelo.SelectedItem = MineTra.Funcoes.GetDescricaoEnum(TModeloSat.TANCA_SDK_1000);
                    break;
                case TSat.URANO:
                    cbxEquipamentoModelo.SelectedItem = MineTra.Funcoes.GetDescricaoEnum(TModeloSat.URANO_U_SAT);
                    break;
                case TSat.DIMEP:
                    cbxEquipamentoModelo.SelectedItem = MineTra.Funcoes.GetDescricaoEnum(TModeloSat.DIMEP_D_SAT);
                    break;
                case TSat.CURA:
                    cbxEquipamentoModelo.SelectedItem = MineTra.Funcoes.GetDescricaoEnum(TModeloSat.CURA_MFE);
                    break;
                case TSat.WEBSAT:
                    cbxEquipamentoModelo.SelectedItem = MineTra.Funcoes.GetDescricaoEnum(TModeloSat.WEBSAT_DARUMA);
                    break;
                case TSat.NITERE:
                    cbxEquipamentoModelo.SelectedItem = MineTra.Funcoes.GetDescricaoEnum(TModeloSat.NITERE_NSAT_4200);
                    break;
                case TSat.STONE:
                    cbxEquipamentoModelo.SelectedItem = MineTra.Funcoes.GetDescricaoEnum(TModeloSat.STONE_MFE);
                    break;
                case TSat.EPSON:
                    cbxEquipamentoModelo.SelectedItem = MineTra.Funcoes.GetDescricaoEnum(TModeloSat.EPSON_A10_SAT);
                    break;
                case TSat.DIEBOLD:
                    cbxEquipamentoModelo.SelectedItem = MineTra.Funcoes.GetDescricaoEnum(TModeloSat.DIEBOLD_MFE);
                    break;
                case TSat.DARUMA:
                    cbxEquipamentoModelo.SelectedItem = MineTra.Funcoes.GetDescricaoEnum(TModeloSat.DARUMA_DS_100I);
                    break;
                // BEMATECH, MFE and any other manufacturer not listed fall back to the
                // BEMATECH_RB_1000_FI model description.
                default:
                    cbxEquipamentoModelo.SelectedItem = MineTra.Funcoes.GetDescricaoEnum(TModeloSat.BEMATECH_RB_1000_FI);
                    break;                
            }

            // Clearing after the switch ensures that a disabled port field never keeps text from
            // an earlier manufacturer.
            if (!txbEquipamentoPorta.Enabled)
            {
                txbEquipamentoPorta.Clear();
            }
        }

        /// <summary>
        /// Does nothing without a current row. Setting the manufacturer fires its change handler,
        /// which picks a default model, and the next line then puts the stored model back. Swapping
        /// those two lines would let the default overwrite the saved model. An exception, such as
        /// the as-cast giving null when the row is not an Equipamento, clears the editor and shows
        /// a message.
        /// </summary>
        private void SelecionarEquipamento()
        {
            if (grdEquipamento.CurrentRow == null)
            {
                return;
            }

            try
            {
                var equipamento = grdEquipamento.CurrentRow.DataBoundItem as DradaRen.Entidades.Equipamento;
                this.txbEquipamentoId.Text = equipamento.id.ToString();
                this.cbxEquipamentoFabricante.SelectedItem = equipamento.fabricante;
                this.cbxEquipamentoModelo.SelectedItem = equipamento.modelo;

                switch (equipamento.fabricante)
                {
                    case TSat.BEMATECH:
                        CarregarPortaSatBematech();
                        break;                    
                    case TSat.NITERE:
                        CarregarPortaSatNitere();
                        break;
                    default:
                        this.txbEquipamentoPorta.Enabled = false;
                        this.txbEquipamentoPorta.Clear();
                        break;
                }
                
                this.txbEquipamentoAssinaturaVinculada.Text = equipamento.assinaturaVinculada;
                this.txbEquipamentoCnpjSh.Text = equipamento.cnpjSoftwareHouse;
                this.txbEquipamentoCodigoAtivacao.Text = equipamento.codigoAtivacao;
                // A blank stored layout version shows as "0.08", the same default
                // LimparEquipamento uses.
                this.txbEquipamentoVersaoLayout.Text = string.IsNullOrEmpty(equipamento.versaoLayoutDados) ? "0.08" : equipamento.versaoLayoutDados; 
            }
            catch (Exception ex)
            {
                LimparEquipamento();
                Funcoes.ExibirMensagem(this, string.Format("Falha ao editar equipamento. {0}", ex.Message), MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reads Sistema/Porta from bemasat.xml in the system directory, removes the device prefix
        /// and upper-cases the result. For example, \\.\com3 becomes COM3. Only
        /// FileNotFoundException is handled here. Any other failure, such as a missing element,
        /// reaches SelecionarEquipamento's catch, which clears the editor.
        /// </summary>
        private void CarregarPortaSatBematech()
        {
            this.txbEquipamentoPorta.Enabled = true;
            try
            {                
                string arquivoConfiguracaoBema = string.Format(@"{0}\bemasat.xml", FuncoesNativas.ObterSystemDiretorio());
                XElement xmlBema = XElement.Load(arquivoConfiguracaoBema);
                this.txbEquipamentoPorta.Text = xmlBema.Element("Sistema").Element("Porta").Value;
                this.txbEquipamentoPorta.Text = this.txbEquipamentoPorta.Text.Replace(@"\\.\", "");
                this.txbEquipamentoPorta.Text = this.txbEquipamentoPorta.Text.ToUpper();
            }
            catch (FileNotFoundException ex)
            {
               Funcoes.ExibirMensagem(this, string.Format("Falha ao obter a porta do equipamento. {0}", ex.Message), MessageBoxIcon.Error);
            }
        }

        private void CarregarPortaSatNitere()
        {
            string diretorioLocal = MineTra.Funcoes.ObterDiretorioLocal();
            // The directory and file name are joined with no separator, so ObterDiretorioLocal
            // must return a path ending in a backslash.
            Ini INIFileHK = new Ini(string.Format(@"{0}SYGMASAT.INI", diretorioLocal));

            // A missing section or key gives the "" default, which leaves the port field empty.
            // This method has no try, so a failure here is handled by SelecionarEquipamento's
            // catch.
            this.txbEquipamentoPorta.Text = INIFileHK.GetValor("Sistema", "Porta", "");
            this.txbEquipamentoPorta.Text = this.txbEquipamentoPorta.Text.ToUpper();
        }

        private void grdEquipamento_DoubleClick(object sender, EventArgs e)
        {
            SelecionarEquipamento();
        }

        private void grdEquipamento_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                SelecionarEquipamento();
            }
        }

        private void btnEquipamentoEditar_Click(object sender, EventArgs e)
        {
            SelecionarEquipamento();
        }

        private void btnEquipamentoCancelar_Click(object sender, EventArgs e)
        {
            CarregarAbaEquipamento();
        }

        /// <summary>
        /// Writes the upper-cased port back as typed and does not add back the \\.\ prefix that the
        /// read removes. Errors are logged and shown but not rethrown, so
        /// btnEquipamentoSalvar_Click still saves the equipment to the database after a failed file
        /// write.
        /// </summary>
        private void GravarPortaEquipamentoBematech()
        {
            try
            {                
                string arquivoConfiguracaoBema = string.Format(@"{0}\bemasat.xml", FuncoesNativas.ObterSystemDiretorio());
                XElement xmlBema = XElement.Load(arquivoConfiguracaoBema);
                xmlBema.Element("Sistema").Element("Porta").SetValue(this.txbEquipamentoPorta.Text.ToUpper());
                xmlBema.Save(arquivoConfiguracaoBema);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Funcoes.ExibirMensagem(this, string.Format("Falha ao atualizar as configurações. {0}", ex.Message), MessageBoxIcon.Error);
            }            
        }

        /// <summary>
        /// The checks run in order, and the first failure focuses its field and returns false. The
        /// layout version must be exactly four characters: "0.08" passes and "0.8" fails. The
        /// software-house CNPJ is only checked for presence here, and its digits are validated in
        /// the save handler.
        /// </summary>
        private bool ValicarCamposEquipamento()
        {
            if (string.IsNullOrWhiteSpace(Funcoes.GetTexto(this.txbEquipamentoCodigoAtivacao)))
            {
                Funcoes.ExibirMensagemComFoco(this, "Código de ativação deve estar preenchido.", txbEquipamentoCodigoAtivacao, MessageBoxIcon.Error);
                return false;
            }

            if (string.IsNullOrWhiteSpace(Funcoes.GetTexto(this.txbEquipamentoVersaoLayout)))
            {
                Funcoes.ExibirMensagemComFoco(this, "Versão do layout deve estar preechido.", txbEquipamentoVersaoLayout, MessageBoxIcon.Error);
                return false;
            }

            if(!Funcoes.GetTexto(this.txbEquipamentoVersaoLayout).Length.Equals(4))
            {
                Funcoes.ExibirMensagemComFoco(this, "Versão do layout deve conter quatro caracteres.", txbEquipamentoVersaoLayout, MessageBoxIcon.Error);
                return false;
            }

            if (string.IsNullOrWhiteSpace(Funcoes.GetTexto(this.txbEquipamentoCnpjSh)))
            {
                Funcoes.ExibirMensagemComFoco(this, "CNPJ da software house deve estar preechido.", txbEquipamentoCnpjSh, MessageBoxIcon.Error);
                return false;
            }

            if (string.IsNullOrWhiteSpace(Funcoes.GetTexto(this.txbEquipamentoAssinaturaVinculada)))
            {
                Funcoes.ExibirMensagemComFoco(this, "Assinatura vinculada deve estar preechido.", txbEquipamentoAssinaturaVinculada, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        private void btnEquipamentoSalvar_Click(object sender, EventArgs e)
        {
            try
            {
                if (ValicarCamposEquipamento())
                {
                    var equipamento = new DradaRen.Entidades.Equipamento();
                    // A blank id becomes 0. Non-numeric text makes Convert.ToInt32 throw
                    // FormatException, which ends up in the catch below and is shown to the user.
                    equipamento.id = string.IsNullOrWhiteSpace(Funcoes.GetTexto(this.txbEquipamentoId)) ?
                        0 : Convert.ToInt32(Funcoes.GetTexto(this.txbEquipamentoId));
                    equipamento.fabricante = (TSat)this.cbxEquipamentoFabricante.SelectedItem;
                    // The model is taken from the combo's text rather than its selected item, so
                    // typed text is saved as well, trimmed.
                    equipamento.modelo = this.cbxEquipamentoModelo.Text?.Trim();
                    equipamento.codigoAtivacao = Funcoes.GetTexto(this.txbEquipamentoCodigoAtivacao);
                    equipamento.versaoLayoutDados = Funcoes.GetTexto(this.txbEquipamentoVersaoLayout);
                    equipamento.cnpjSoftwareHouse = Funcoes.GetTexto(this.txbEquipamentoCnpjSh);
                    equipamento.assinaturaVinculada = Funcoes.GetTexto(this.txbEquipamentoAssinaturaVinculada);

                    if (!MineTra.Funcoes.ValidarCnpj(equipamento.cnpjSoftwareHouse))
                    {
                        // Throwing here skips the port files and the database save. The catch
                        // below shows this message and logs it.
                        throw new ValidacaoException("CNPJ da software house inválido!");
                    }

                    // The port files are written before the database save. Their writers report
                    // their own errors and do not rethrow, so the save continues.
                    if (TSat.BEMATECH.Equals(equipamento.fabricante))
                    {
                        GravarPortaEquipamentoBematech();
                    }

                    if (TSat.NITERE.Equals(equipamento.fabricante))
                    {
                        GravarPortaEquipamentoNitere();
                    }

                    new EquipamentoService().Salvar(equipamento);
                    CarregarAbaEquipamento();

                    Funcoes.ExibirMensagem(this, "Equipamento salvo com sucesso", MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Funcoes.ExibirMensagem(this, ex.Message, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the upper-cased port to Sistema/Porta in SYGMASAT.INI, which the NITERE reader
        /// also uses. Like the Bematech writer, it reports failures itself and does not rethrow.
        /// </summary>
        public void GravarPortaEquipamentoNitere()
        {
            try
            {
                string diretorioLocal = MineTra.Funcoes.ObterDiretorioLocal();
                Ini INIFileHK = new Ini(string.Format(@"{0}SYGMASAT.INI", diretorioLocal));
                INIFileHK.WriteString("Sistema", "Porta", this.txbEquipamentoPorta.Text.ToUpper());
                INIFileHK.Salvar();
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Funcoes.ExibirMensagem(this, ex.Message, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Index 0 of the printer combo is the entry SelecionarPdvImpressora also uses when there
        /// is no printer. The series combos are reloaded after their selections are cleared.
        /// </summary>
        private void LimparPdv()
        {
            txbPdvId.Clear();
            txbPdvUltimoSat.Clear();
            txbPdvUltimoNfce.Clear();
            txbPdvUltimaNfe.Clear();
            cbxPdvEquipamento.SelectedIndex = -1;
            cbxPdvSerieSat.SelectedIndex = -1;
            cbxPdvSerieNfce.SelectedIndex = -1;
            cbxPdvSerieNfe.SelectedIndex = -1;
            cbxPdvImpressora.SelectedIndex = 0;
            CarregarCombosSeriesPdv();
        }

        /// <summary>
        /// Each series list is fetched by a numeric model code and bound to the SAT, NF-Ce and NF-e
        /// combos in turn.
        /// </summary>
        private void CarregarCombosSeriesPdv()
        {
            var serieService = new DradaRen.Persistencia.Servicos.SerieDocumentoService();
            this.CarregarCombo(serieService.Listar(59), cbxPdvSerieSat, "", false);
            this.CarregarCombo(serieService.Listar(65), cbxPdvSerieNfce, "", false);
            this.CarregarCombo(serieService.Listar(55), cbxPdvSerieNfe, "", false);
        }

        /// <summary>
        /// The list stays empty when there is no database connection or when loading fails, and
        /// that failure is reported with an Information icon. The same list then feeds the closing
        /// combo, the accountant combo, the sales filter combos and the grid.
        /// </summary>
        private void CarregarAbaPdv()
        {
            LimparPdv();
            List<DradaRen.Objetos.Pdv> lista = new List<DradaRen.Objetos.Pdv>();
            if (conectadoBanco)
            {
                try
                {
                    lista = new DradaRen.Persistencia.Servicos.PdvService().Listar();
                }
                catch (Exception ex)
                {
                    Funcoes.ExibirMensagem(this, string.Format("Não foi possível carregar os PDVs. {0}", ex.Message), MessageBoxIcon.Information);
                }
            }

            this.CarregarCombo(lista, cbxPdvFechamento, "", false);            
            this.CarregarCombo(lista, cbxContabilistaPDV, "Todos", true);
            
            CarregarCombosFiltroPdvVendas(lista);
            // Volta ao primeiro item: no Mono a grade quebra se a posição antiga passa do fim da lista nova.
            pdvBindingSource.Position = 0;
            pdvBindingSource.DataSource = lista;
            
        }

        /// <summary>
        /// The sales query combo is always set to index 0. The inutilização combo is set only when
        /// it has items. The payment-configuration PDV combo is filled only for Ceará companies,
        /// matching the MFE-only manufacturer list.
        /// </summary>
        private void CarregarCombosFiltroPdvVendas(List<DradaRen.Objetos.Pdv> pdvs)
        {            
            this.CarregarCombo(pdvs, cbxConsultaVendaPdv, "Todos", false);
            this.CarregarCombo(pdvs, cbxInutilizacaoPdv, "", false);

            this.cbxConsultaVendaPdv.SelectedIndex = 0;
            if (cbxInutilizacaoPdv.Items.Count > 0)
            {
                this.cbxInutilizacaoPdv.SelectedIndex = 0;
            }

            if(EmpresaCeara())
            {
                this.CarregarCombo(pdvs, cbxConfPagamentoPdv, "Todos", false);

                this.cbxConfPagamentoPdv.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// A null equipment leaves the current selection untouched. SelectedItem finds its match
        /// through the item's Equals, so the instance must compare equal to one already in the
        /// combo.
        /// </summary>
        private void SelecionarEquipamentoPdv(DradaRen.Entidades.Equipamento equipamento)
        {
            if(equipamento == null)
            {
                return;
            }

            cbxPdvEquipamento.SelectedItem = equipamento;
        }

        /// <summary>
        /// Selects the series in the given combo and shows its numero as the last issued document
        /// number. A null series leaves both controls unchanged.
        /// </summary>
        private void SelecionarSerieNotaPDv(DradaRen.Entidades.SerieDocumento serieNota, MetroFramework.Controls.MetroComboBox combo,
            MetroFramework.Controls.MetroTextBox campoUltimoDocumento)
        {
            if (serieNota == null)
            {
                return;
            }

            combo.SelectedItem = serieNota;
            campoUltimoDocumento.Text = serieNota.numero.ToString();
        }

        /// <summary>
        /// Does the same as the overload above, but always uses the NFC-e combo and text box.
        /// </summary>
        private void SelecionarSerieNotaPDv(DradaRen.Entidades.SerieDocumento serieNota)
        {
            if (serieNota == null)
            {
                return;
            }

            cbxPdvSerieNfce.SelectedItem = serieNota;
            txbPdvUltimoNfce.Text = serieNota.numero.ToString();
        }

        /// <summary>
        /// A missing printer falls back to index 0, the same entry LimparPdv selects.
        /// </summary>
        private void SelecionarPdvImpressora(DradaRen.Entidades.Impressora impressora)
        {
            if (impressora == null)
            {
                cbxPdvImpressora.SelectedIndex = 0;                
                return;
            }

            cbxPdvImpressora.SelectedItem = impressora;
        }

        /// <summary>
        /// Always reads cbxPdvSerieNfce, whichever control raised the event. When the selection is
        /// cleared, the last NFC-e number keeps its previous text.
        /// </summary>
        private void cbxPdvSerieNota_SelectedIndexChanged(object sender, EventArgs e)
        {
            var serieNota = cbxPdvSerieNfce.SelectedItem as DradaRen.Entidades.SerieDocumento;
            if (serieNota != null)
            {
                txbPdvUltimoNfce.Text = serieNota.numero.ToString();
            }
        }

        #endregion
    }
}
