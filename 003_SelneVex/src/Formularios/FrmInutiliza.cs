/*
 * Shows a modal dialog that collects a PDV, a start and end document number and a justification,
 * and sends them to a fiscal solution's RealizarInutilizacao. A caller invokes
 * ExecutaProcessoInutilizacao, which may prefill both numbers after a yes/no question, loads the
 * PDV list into the combo box and blocks on ShowDialog. Confirm validates the input, runs the
 * request, stores its result in retorno and closes the form. Cancel only closes it. After
 * ShowDialog returns, retorno is what the caller gets back, so on a fresh form a cancel returns
 * null.
 */
using SelneVex.Utils;
using DradaRen.Objetos;
using DradaRen.Objetos.Vos;
using DradaRen.Persistencia.Servicos;
using DradaRen.Solucao;
using MineTra.Objetos;
using MetroFramework.Forms;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SelneVex.Formularios
{
    public class FrmInutiliza : MetroForm
    {
        #region Componentes

        #region Componentes Graficos

        private System.ComponentModel.IContainer components = null;
        private FlowLayoutPanel flpConsultaVenda;
        private MetroFramework.Controls.MetroButton btnConfirmar;
        private MetroFramework.Controls.MetroButton btnCancelar;
        private MetroFramework.Controls.MetroTextBox txbNumeroInicial;
        private MetroFramework.Controls.MetroLabel lblNumeroInicial;
        private MetroFramework.Controls.MetroTextBox txbNumeroFinal;
        private MetroFramework.Controls.MetroLabel lblNumeroFinal;
        private MetroFramework.Controls.MetroTextBox txbJustificativa;
        private MetroFramework.Controls.MetroLabel lblJustificativa;
        private MetroFramework.Controls.MetroComboBox cbxNumeroPdv;
        private MetroFramework.Controls.MetroLabel lblNumeroPdv;

        #endregion

        #region Componentes

        private Int32 numeroPdv { get; set; }
        /// <summary>
        /// Written only by btnConfirmar_Click, including when the request throws, and read by
        /// ExecutaProcessoInutilizacao once the dialog closes.
        /// </summary>
        private Retorno retorno { get; set; }

        #endregion

        #endregion

        #region Construtores

        public FrmInutiliza()
        {
            InitializeComponent();
        }

        #endregion

        #region Metodos

        public Retorno ExecutaProcessoInutilizacao(Int32 numeroPdv, Int64 numeroDocumento)
        {
            Boolean exibirInformacoesPdv = false;

            // A zero document number skips the question, so both fields start empty and no PDV is
            // preselected. Otherwise the number fills both fields, for a one-number range, only if
            // the user agrees.
            if (numeroDocumento != 0)
            {
                exibirInformacoesPdv = Funcoes.RealizarConfirmacao(this, string.Format("Deseja inutilizar o numero de nota {0}?", numeroDocumento));

                if (exibirInformacoesPdv)
                {
                    txbNumeroInicial.Text = numeroDocumento.ToString();
                    txbNumeroFinal.Text = numeroDocumento.ToString();
                }
            }

            List<Pdv> listaPdv = new List<Pdv>();

            try
            {
                listaPdv = new PdvService().Listar();

                // Clearing removes the design-time string items so that only Pdv objects remain.
                // ValidaDadosEnvio's type check on SelectedItem relies on this.
                cbxNumeroPdv.Items.Clear();

                foreach (Pdv pdv in listaPdv)
                {
                    cbxNumeroPdv.Items.Add(pdv);

                    if (exibirInformacoesPdv)
                    {
                        if (pdv.id.Equals(numeroPdv))
                        {
                            cbxNumeroPdv.SelectedItem = pdv;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The dialog is still shown with whatever PDVs were added before the failure.
                // Confirm then stays blocked until a Pdv is selected.
                Funcoes.ExibirMensagem(this, string.Format("Não foi possivel obter os pdvs cadastrados. {0}", ex.Message), MessageBoxIcon.Asterisk, 200);
            }

            // Blocks until either button handler calls Close.
            this.ShowDialog();

            return retorno;
        }

        #endregion

        #region Eventos

        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            // ValidaDadosEnvio shows its own message, except for unparsable numbers, so this just
            // returns.
            if (!ValidaDadosEnvio())
            {
                return;
            }

            // The progress window is shown before the request and disposed in the finally block
            // below.
            FrmProgresso frm = new FrmProgresso();
            frm.Exibir();

            // The cast holds because validation has already checked that SelectedItem is a Pdv.
            SolucaoFiscal solucao = new TipoSolucaoNFCe(((Pdv)cbxNumeroPdv.SelectedItem).id);

            InutilizacaoVO InutilizacaoVO = new InutilizacaoVO(Convert.ToInt64(txbNumeroInicial.Text), Convert.ToInt64(txbNumeroFinal.Text), txbJustificativa.Text);
            InutilizacaoVO.modelo = 65;

            try
            {
                retorno = solucao.RealizarInutilizacao(InutilizacaoVO);
            }
            catch (Exception ex)
            {
                retorno = new Retorno(ex);
            }
            finally
            {
                // The progress window goes whether RealizarInutilizacao returned or threw; the
                // failure reaches the caller in retorno.
                frm.Dispose();
            }

            // Closes after both success and failure. The caller tells them apart through retorno.
            this.Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        /// <summary>
        /// Parsing comes first, so an empty or non-numeric field lands in the catch and returns
        /// false with no message. Checks then run in order: PDV selected, start not above end (for
        /// example, 10 to 5 is rejected, 5 to 5 passes), and a justification length from 15 to 255
        /// characters inclusive.
        /// </summary>
        private Boolean ValidaDadosEnvio()
        {
            try
            {
                Int64 inicial = Convert.ToInt64(txbNumeroInicial.Text);
                Int64 final = Convert.ToInt64(txbNumeroFinal.Text);

                if (!(cbxNumeroPdv.SelectedItem is Pdv))
                {
                    Funcoes.ExibirMensagem(this, "Selecione um pdv!", MessageBoxIcon.Hand, 200);
                    return false;
                }
                else if (inicial > final)
                {
                    Funcoes.ExibirMensagem(this, "Numero documento inicial é maior que numero documento final!", MessageBoxIcon.Hand, 200);
                    return false;
                }
                else if (txbJustificativa.Text.Length < 15 || txbJustificativa.Text.Length > 255)
                {
                    Funcoes.ExibirMensagem(this, "Justificativa deve conter entre 15 a 255 caracteres!", MessageBoxIcon.Hand, 200);
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        #region Bloqueadores

        /// <summary>
        /// Accepts only digits and backspace (char 8). Both number boxes use this handler and have
        /// MaxLength 9, so typed values stay far inside Int64.
        /// </summary>
        private void KeyPressNumerico(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != (char)8)
            {
                e.Handled = true;
            }
        }

        #endregion

        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It wires both buttons to their click handlers and both number boxes to
        /// KeyPressNumerico.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmInutiliza));
            this.flpConsultaVenda = new System.Windows.Forms.FlowLayoutPanel();
            this.btnConfirmar = new MetroFramework.Controls.MetroButton();
            this.btnCancelar = new MetroFramework.Controls.MetroButton();
            this.txbNumeroInicial = new MetroFramework.Controls.MetroTextBox();
            this.lblNumeroInicial = new MetroFramework.Controls.MetroLabel();
            this.txbNumeroFinal = new MetroFramework.Controls.MetroTextBox();
            this.lblNumeroFinal = new MetroFramework.Controls.MetroLabel();
            this.txbJustificativa = new MetroFramework.Controls.MetroTextBox();
            this.lblJustificativa = new MetroFramework.Controls.MetroLabel();
            this.cbxNumeroPdv = new MetroFramework.Controls.MetroComboBox();
            this.lblNumeroPdv = new MetroFramework.Controls.MetroLabel();
            this.flpConsultaVenda.SuspendLayout();
            this.SuspendLayout();
            // 
            // flpConsultaVenda
            // 
            this.flpConsultaVenda.BackColor = System.Drawing.Color.Transparent;
            this.flpConsultaVenda.Controls.Add(this.btnConfirmar);
            this.flpConsultaVenda.Controls.Add(this.btnCancelar);
            this.flpConsultaVenda.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flpConsultaVenda.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpConsultaVenda.Location = new System.Drawing.Point(20, 211);
            this.flpConsultaVenda.Name = "flpConsultaVenda";
            this.flpConsultaVenda.Size = new System.Drawing.Size(620, 47);
            this.flpConsultaVenda.TabIndex = 46;
            // 
            // btnConfirmar
            // 
            this.btnConfirmar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfirmar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnConfirmar.Location = new System.Drawing.Point(490, 3);
            this.btnConfirmar.Name = "btnConfirmar";
            this.btnConfirmar.Size = new System.Drawing.Size(127, 37);
            this.btnConfirmar.TabIndex = 10;
            this.btnConfirmar.Text = "Confirmar";
            this.btnConfirmar.UseSelectable = true;
            this.btnConfirmar.Click += new System.EventHandler(this.btnConfirmar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCancelar.Location = new System.Drawing.Point(357, 3);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(127, 37);
            this.btnCancelar.TabIndex = 11;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseSelectable = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // txbNumeroInicial
            // 
            this.txbNumeroInicial.CustomButton.Image = null;
            this.txbNumeroInicial.CustomButton.Location = new System.Drawing.Point(55, 1);
            this.txbNumeroInicial.CustomButton.Name = "";
            this.txbNumeroInicial.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbNumeroInicial.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbNumeroInicial.CustomButton.TabIndex = 1;
            this.txbNumeroInicial.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbNumeroInicial.CustomButton.UseSelectable = true;
            this.txbNumeroInicial.CustomButton.Visible = false;
            this.txbNumeroInicial.Lines = new string[0];
            this.txbNumeroInicial.Location = new System.Drawing.Point(120, 145);
            this.txbNumeroInicial.MaxLength = 9;
            this.txbNumeroInicial.Name = "txbNumeroInicial";
            this.txbNumeroInicial.PasswordChar = '\0';
            this.txbNumeroInicial.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbNumeroInicial.SelectedText = "";
            this.txbNumeroInicial.SelectionLength = 0;
            this.txbNumeroInicial.SelectionStart = 0;
            this.txbNumeroInicial.Size = new System.Drawing.Size(77, 23);
            this.txbNumeroInicial.Style = MetroFramework.MetroColorStyle.Green;
            this.txbNumeroInicial.TabIndex = 2;
            this.txbNumeroInicial.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txbNumeroInicial.UseSelectable = true;
            this.txbNumeroInicial.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.txbNumeroInicial.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.txbNumeroInicial.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressNumerico);
            // 
            // lblNumeroInicial
            // 
            this.lblNumeroInicial.AutoSize = true;
            this.lblNumeroInicial.Location = new System.Drawing.Point(23, 147);
            this.lblNumeroInicial.Name = "lblNumeroInicial";
            this.lblNumeroInicial.Size = new System.Drawing.Size(97, 19);
            this.lblNumeroInicial.TabIndex = 48;
            this.lblNumeroInicial.Text = "Numero inicial:";
            // 
            // txbNumeroFinal
            // 
            this.txbNumeroFinal.CustomButton.Image = null;
            this.txbNumeroFinal.CustomButton.Location = new System.Drawing.Point(55, 1);
            this.txbNumeroFinal.CustomButton.Name = "";
            this.txbNumeroFinal.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbNumeroFinal.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbNumeroFinal.CustomButton.TabIndex = 1;
            this.txbNumeroFinal.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbNumeroFinal.CustomButton.UseSelectable = true;
            this.txbNumeroFinal.CustomButton.Visible = false;
            this.txbNumeroFinal.Lines = new string[0];
            this.txbNumeroFinal.Location = new System.Drawing.Point(120, 175);
            this.txbNumeroFinal.MaxLength = 9;
            this.txbNumeroFinal.Name = "txbNumeroFinal";
            this.txbNumeroFinal.PasswordChar = '\0';
            this.txbNumeroFinal.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbNumeroFinal.SelectedText = "";
            this.txbNumeroFinal.SelectionLength = 0;
            this.txbNumeroFinal.SelectionStart = 0;
            this.txbNumeroFinal.Size = new System.Drawing.Size(77, 23);
            this.txbNumeroFinal.Style = MetroFramework.MetroColorStyle.Green;
            this.txbNumeroFinal.TabIndex = 3;
            this.txbNumeroFinal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txbNumeroFinal.UseSelectable = true;
            this.txbNumeroFinal.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.txbNumeroFinal.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.txbNumeroFinal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressNumerico);
            // 
            // lblNumeroFinal
            // 
            this.lblNumeroFinal.AutoSize = true;
            this.lblNumeroFinal.Location = new System.Drawing.Point(23, 177);
            this.lblNumeroFinal.Name = "lblNumeroFinal";
            this.lblNumeroFinal.Size = new System.Drawing.Size(89, 19);
            this.lblNumeroFinal.TabIndex = 50;
            this.lblNumeroFinal.Text = "Numero final:";
            // 
            // txbJustificativa
            // 
            this.txbJustificativa.CustomButton.Image = null;
            this.txbJustificativa.CustomButton.Location = new System.Drawing.Point(339, 2);
            this.txbJustificativa.CustomButton.Name = "";
            this.txbJustificativa.CustomButton.Size = new System.Drawing.Size(81, 81);
            this.txbJustificativa.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbJustificativa.CustomButton.TabIndex = 1;
            this.txbJustificativa.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbJustificativa.CustomButton.UseSelectable = true;
            this.txbJustificativa.CustomButton.Visible = false;
            this.txbJustificativa.Lines = new string[0];
            this.txbJustificativa.Location = new System.Drawing.Point(214, 110);
            this.txbJustificativa.MaxLength = 255;
            this.txbJustificativa.Multiline = true;
            this.txbJustificativa.Name = "txbJustificativa";
            this.txbJustificativa.PasswordChar = '\0';
            this.txbJustificativa.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbJustificativa.SelectedText = "";
            this.txbJustificativa.SelectionLength = 0;
            this.txbJustificativa.SelectionStart = 0;
            this.txbJustificativa.Size = new System.Drawing.Size(423, 86);
            this.txbJustificativa.Style = MetroFramework.MetroColorStyle.Green;
            this.txbJustificativa.TabIndex = 4;
            this.txbJustificativa.UseSelectable = true;
            this.txbJustificativa.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.txbJustificativa.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // lblJustificativa
            // 
            this.lblJustificativa.AutoSize = true;
            this.lblJustificativa.Location = new System.Drawing.Point(214, 88);
            this.lblJustificativa.Name = "lblJustificativa";
            this.lblJustificativa.Size = new System.Drawing.Size(76, 19);
            this.lblJustificativa.TabIndex = 52;
            this.lblJustificativa.Text = "Justificativa:";
            // 
            // cbxNumeroPdv
            // 
            this.cbxNumeroPdv.FormattingEnabled = true;
            this.cbxNumeroPdv.ItemHeight = 23;
            this.cbxNumeroPdv.Items.AddRange(new object[] {
            "BEMATECH",
            "DIMEP"});
            this.cbxNumeroPdv.Location = new System.Drawing.Point(120, 110);
            this.cbxNumeroPdv.Name = "cbxNumeroPdv";
            this.cbxNumeroPdv.Size = new System.Drawing.Size(77, 29);
            this.cbxNumeroPdv.Style = MetroFramework.MetroColorStyle.Green;
            this.cbxNumeroPdv.TabIndex = 1;
            this.cbxNumeroPdv.UseSelectable = true;
            // 
            // lblNumeroPdv
            // 
            this.lblNumeroPdv.AutoSize = true;
            this.lblNumeroPdv.Location = new System.Drawing.Point(23, 112);
            this.lblNumeroPdv.Name = "lblNumeroPdv";
            this.lblNumeroPdv.Size = new System.Drawing.Size(33, 19);
            this.lblNumeroPdv.TabIndex = 54;
            this.lblNumeroPdv.Text = "Pdv:";
            // 
            // FrmInutiliza
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(660, 278);
            this.Controls.Add(this.cbxNumeroPdv);
            this.Controls.Add(this.lblNumeroPdv);
            this.Controls.Add(this.lblJustificativa);
            this.Controls.Add(this.txbJustificativa);
            this.Controls.Add(this.txbNumeroFinal);
            this.Controls.Add(this.lblNumeroFinal);
            this.Controls.Add(this.txbNumeroInicial);
            this.Controls.Add(this.lblNumeroInicial);
            this.Controls.Add(this.flpConsultaVenda);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmInutiliza";
            this.Resizable = false;
            this.Style = MetroFramework.MetroColorStyle.Green;
            this.Text = "Faixa de inutilização";
            this.flpConsultaVenda.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
