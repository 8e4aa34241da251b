using AtualizadorExecutaveis.Objetos;
using AtualizadorExecutaveis.Utils;

using MetroFramework.Controls;

using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AtualizadorExecutaveis.Formularios
{
    /// <summary>
    /// Tela principal: escolhe os aplicativos, módulos e diretórios e realiza a atualização a partir
    /// da pasta ARQUIVOS ao lado do executável.
    /// </summary>
    public partial class FrmPrincipal : MetroFramework.Forms.MetroForm
    {
        public FrmPrincipal()
        {
            InitializeComponent();
            // InstallUtil.exe do .NET Framework em execução, ex: C:\Windows\Microsoft.NET\Framework\v4.0.30319\InstallUtil.exe
            txbInstallUtil.Text = Path.Combine(RuntimeEnvironment.GetRuntimeDirectory(), "InstallUtil.exe");
        }

        /// <summary>
        /// Monta os módulos do OPaf conforme a seleção da tela.
        /// </summary>
        /// <returns></returns>
        private Modulos ObterModulos()
        {
            return new Modulos(false)
            {
                opaf = chkModuloOPaf.Checked,
                odav = chkModuloODav.Checked,
                opv = chkModuloOPv.Checked,
                nfe = chkModuloNfe.Checked,
                wsopaf = chkModuloWSOPaf.Checked,
                configuradorNfe = chkModuloConfiguradorNfe.Checked
            };
        }

        /// <summary>
        /// Valida os dados informados para a atualização.
        /// </summary>
        /// <returns></returns>
        private bool ValidarAtualizacao()
        {
            if (!chkOPaf.Checked && !chkSelneVex.Checked && !chkDrabeTo.Checked)
            {
                Mensagens.ExibirMensagem(this, Mensagens.MSG_NENHUM_APP_SELECIONADO);
                return false;
            }

            if (chkOPaf.Checked && !ObterModulos().ValidarModuloAtivo())
            {
                Mensagens.ExibirMensagem(this, Mensagens.MSG_NENHUM_MODULO_SELECIONADO);
                return false;
            }

            if ((chkOPaf.Checked && !ValidarDiretorio(txbDiretorioOPaf))
                || (chkSelneVex.Checked && !ValidarDiretorio(txbDiretorioSelneVex))
                || (chkDrabeTo.Checked && !ValidarDiretorio(txbDiretorioDrabeTo)))
            {
                return false;
            }

            if ((chkSelneVex.Checked || chkDrabeTo.Checked) && !File.Exists(Funcoes.GetTexto(txbInstallUtil)))
            {
                Mensagens.ExibirMensagemComFoco(this, Mensagens.MSG_ARQUIVO_INSTALL_UTIL_NAO_ENCONTRADO, txbInstallUtil);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Valida se o diretório da aplicação foi informado e existe.
        /// </summary>
        /// <param name="campo"></param>
        /// <returns></returns>
        private bool ValidarDiretorio(MetroTextBox campo)
        {
            if (!Funcoes.ValidarPreenchimento(campo))
            {
                Mensagens.ExibirMensagemComFoco(this, Mensagens.MSG_DIRETORIO_NAO_INFORMADO, campo);
                return false;
            }

            if (!Directory.Exists(Funcoes.GetTexto(campo)))
            {
                Mensagens.ExibirMensagemComFoco(this, Mensagens.MSG_DIRETORIO_NAO_ENCONTRADO, campo);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Atualiza o serviço do manager (SelneVex) ou do printer (DrabeTo).
        /// </summary>
        /// <param name="campoDiretorio"></param>
        /// <param name="servicoManager"></param>
        private void AtualizarServico(MetroTextBox campoDiretorio, bool servicoManager)
        {
            new AtualizadorServico(new DadosAtualizacao(txbLog, Funcoes.GetTexto(campoDiretorio), servicoManager, Funcoes.GetTexto(txbInstallUtil))).RealizarAtualizacao();
        }

        private void btnAtualizar_Click(object sender, EventArgs e)
        {
            if (!ValidarAtualizacao() || !Mensagens.RealizarConfirmacao(this, "Confirma a atualização dos aplicativos selecionados?"))
            {
                return;
            }

            try
            {
                btnAtualizar.Enabled = false;
                txbLog.Clear();

                // O OPaf é atualizado antes dos serviços, pois a atualização do manager move a pasta
                // ARQUIVOS\Schema que o módulo NFE também utiliza.
                if (chkOPaf.Checked)
                {
                    new AtualizadorPaf(new DadosAtualizacao(txbLog, Funcoes.GetTexto(txbDiretorioOPaf), ObterModulos())).RealizarAtualizacao();
                }

                if (chkSelneVex.Checked)
                {
                    AtualizarServico(txbDiretorioSelneVex, true);
                }

                if (chkDrabeTo.Checked)
                {
                    AtualizarServico(txbDiretorioDrabeTo, false);
                }

                Mensagens.ExibirMensagem(this, "Atualização realizada com sucesso!");
            }
            catch (Exception ex)
            {
                Mensagens.ExibirMensagem(this, Funcoes.GetDetalhamentoException(ex), MessageBoxIcon.Error);
            }
            finally
            {
                btnAtualizar.Enabled = true;
            }
        }

        private void chkOPaf_CheckedChanged(object sender, EventArgs e)
        {
            pnlModulos.Enabled = chkOPaf.Checked;
        }
    }
}
