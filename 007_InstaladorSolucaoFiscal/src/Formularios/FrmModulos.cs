using System;

using Modulos = AtualizadorExecutaveis.Objetos.Modulos;

namespace InstaladorSolucaoFiscal.Formularios
{
    /// <summary>
    /// Escolha dos módulos do OPaf a instalar.
    /// </summary>
    public partial class FrmModulos : MetroFramework.Forms.MetroForm
    {
        public FrmModulos()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Exibe a tela e retorna os módulos marcados.
        /// </summary>
        public Modulos Configurar()
        {
            ShowDialog();

            return new Modulos
            {
                opaf = chkOPaf.Checked,
                odav = chkODav.Checked,
                opv = chkOPv.Checked,
                nfe = chkNfe.Checked,
                wsopaf = chkWSOPaf.Checked
            };
        }

        private void btnConcluir_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
