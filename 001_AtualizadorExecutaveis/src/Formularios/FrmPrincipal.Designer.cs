namespace AtualizadorExecutaveis.Formularios
{
    partial class FrmPrincipal
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkOPaf = new MetroFramework.Controls.MetroToggle();
            this.lblOPaf = new MetroFramework.Controls.MetroLabel();
            this.chkSelneVex = new MetroFramework.Controls.MetroToggle();
            this.lblSelneVex = new MetroFramework.Controls.MetroLabel();
            this.chkDrabeTo = new MetroFramework.Controls.MetroToggle();
            this.lblDrabeTo = new MetroFramework.Controls.MetroLabel();
            this.chkModuloOPaf = new MetroFramework.Controls.MetroToggle();
            this.lblModuloOPaf = new MetroFramework.Controls.MetroLabel();
            this.chkModuloODav = new MetroFramework.Controls.MetroToggle();
            this.lblModuloODav = new MetroFramework.Controls.MetroLabel();
            this.chkModuloOPv = new MetroFramework.Controls.MetroToggle();
            this.lblModuloOPv = new MetroFramework.Controls.MetroLabel();
            this.chkModuloNfe = new MetroFramework.Controls.MetroToggle();
            this.lblModuloNfe = new MetroFramework.Controls.MetroLabel();
            this.chkModuloWSOPaf = new MetroFramework.Controls.MetroToggle();
            this.lblModuloWSOPaf = new MetroFramework.Controls.MetroLabel();
            this.chkModuloConfiguradorNfe = new MetroFramework.Controls.MetroToggle();
            this.lblModuloConfiguradorNfe = new MetroFramework.Controls.MetroLabel();
            this.txbDiretorioOPaf = new MetroFramework.Controls.MetroTextBox();
            this.lblDiretorioOPaf = new MetroFramework.Controls.MetroLabel();
            this.txbDiretorioSelneVex = new MetroFramework.Controls.MetroTextBox();
            this.lblDiretorioSelneVex = new MetroFramework.Controls.MetroLabel();
            this.txbDiretorioDrabeTo = new MetroFramework.Controls.MetroTextBox();
            this.lblDiretorioDrabeTo = new MetroFramework.Controls.MetroLabel();
            this.txbInstallUtil = new MetroFramework.Controls.MetroTextBox();
            this.lblInstallUtil = new MetroFramework.Controls.MetroLabel();
            this.pnlModulos = new System.Windows.Forms.Panel();
            this.pbxIcone = new System.Windows.Forms.PictureBox();
            this.btnAtualizar = new MetroFramework.Controls.MetroButton();
            this.txbLog = new MetroFramework.Controls.MetroTextBox();
            this.pnlModulos.SuspendLayout();
            this.SuspendLayout();
            //
            // lblOPaf
            //
            this.lblOPaf.AutoSize = true;
            this.lblOPaf.Location = new System.Drawing.Point(23, 70);
            this.lblOPaf.Name = "lblOPaf";
            this.lblOPaf.Text = "OPaf";
            //
            // chkOPaf
            //
            this.chkOPaf.Checked = true;
            this.chkOPaf.Location = new System.Drawing.Point(173, 70);
            this.chkOPaf.Name = "chkOPaf";
            this.chkOPaf.Size = new System.Drawing.Size(80, 17);
            this.chkOPaf.UseSelectable = true;
            //
            // lblSelneVex
            //
            this.lblSelneVex.AutoSize = true;
            this.lblSelneVex.Location = new System.Drawing.Point(23, 98);
            this.lblSelneVex.Name = "lblSelneVex";
            this.lblSelneVex.Text = "SelneVex (Manager)";
            //
            // chkSelneVex
            //
            this.chkSelneVex.Checked = false;
            this.chkSelneVex.Location = new System.Drawing.Point(173, 98);
            this.chkSelneVex.Name = "chkSelneVex";
            this.chkSelneVex.Size = new System.Drawing.Size(80, 17);
            this.chkSelneVex.UseSelectable = true;
            //
            // lblDrabeTo
            //
            this.lblDrabeTo.AutoSize = true;
            this.lblDrabeTo.Location = new System.Drawing.Point(23, 126);
            this.lblDrabeTo.Name = "lblDrabeTo";
            this.lblDrabeTo.Text = "DrabeTo (Printer)";
            //
            // chkDrabeTo
            //
            this.chkDrabeTo.Checked = false;
            this.chkDrabeTo.Location = new System.Drawing.Point(173, 126);
            this.chkDrabeTo.Name = "chkDrabeTo";
            this.chkDrabeTo.Size = new System.Drawing.Size(80, 17);
            this.chkDrabeTo.UseSelectable = true;
            //
            // lblModuloOPaf
            //
            this.lblModuloOPaf.AutoSize = true;
            this.lblModuloOPaf.Location = new System.Drawing.Point(10, 10);
            this.lblModuloOPaf.Name = "lblModuloOPaf";
            this.lblModuloOPaf.Text = "OPaf";
            //
            // chkModuloOPaf
            //
            this.chkModuloOPaf.Checked = true;
            this.chkModuloOPaf.Location = new System.Drawing.Point(160, 10);
            this.chkModuloOPaf.Name = "chkModuloOPaf";
            this.chkModuloOPaf.Size = new System.Drawing.Size(80, 17);
            this.chkModuloOPaf.UseSelectable = true;
            //
            // lblModuloODav
            //
            this.lblModuloODav.AutoSize = true;
            this.lblModuloODav.Location = new System.Drawing.Point(10, 36);
            this.lblModuloODav.Name = "lblModuloODav";
            this.lblModuloODav.Text = "ODav";
            //
            // chkModuloODav
            //
            this.chkModuloODav.Checked = true;
            this.chkModuloODav.Location = new System.Drawing.Point(160, 36);
            this.chkModuloODav.Name = "chkModuloODav";
            this.chkModuloODav.Size = new System.Drawing.Size(80, 17);
            this.chkModuloODav.UseSelectable = true;
            //
            // lblModuloOPv
            //
            this.lblModuloOPv.AutoSize = true;
            this.lblModuloOPv.Location = new System.Drawing.Point(10, 62);
            this.lblModuloOPv.Name = "lblModuloOPv";
            this.lblModuloOPv.Text = "OPv";
            //
            // chkModuloOPv
            //
            this.chkModuloOPv.Checked = true;
            this.chkModuloOPv.Location = new System.Drawing.Point(160, 62);
            this.chkModuloOPv.Name = "chkModuloOPv";
            this.chkModuloOPv.Size = new System.Drawing.Size(80, 17);
            this.chkModuloOPv.UseSelectable = true;
            //
            // lblModuloNfe
            //
            this.lblModuloNfe.AutoSize = true;
            this.lblModuloNfe.Location = new System.Drawing.Point(10, 88);
            this.lblModuloNfe.Name = "lblModuloNfe";
            this.lblModuloNfe.Text = "NFE";
            //
            // chkModuloNfe
            //
            this.chkModuloNfe.Checked = true;
            this.chkModuloNfe.Location = new System.Drawing.Point(160, 88);
            this.chkModuloNfe.Name = "chkModuloNfe";
            this.chkModuloNfe.Size = new System.Drawing.Size(80, 17);
            this.chkModuloNfe.UseSelectable = true;
            //
            // lblModuloWSOPaf
            //
            this.lblModuloWSOPaf.AutoSize = true;
            this.lblModuloWSOPaf.Location = new System.Drawing.Point(10, 114);
            this.lblModuloWSOPaf.Name = "lblModuloWSOPaf";
            this.lblModuloWSOPaf.Text = "WSOPaf";
            //
            // chkModuloWSOPaf
            //
            this.chkModuloWSOPaf.Checked = true;
            this.chkModuloWSOPaf.Location = new System.Drawing.Point(160, 114);
            this.chkModuloWSOPaf.Name = "chkModuloWSOPaf";
            this.chkModuloWSOPaf.Size = new System.Drawing.Size(80, 17);
            this.chkModuloWSOPaf.UseSelectable = true;
            //
            // lblModuloConfiguradorNfe
            //
            this.lblModuloConfiguradorNfe.AutoSize = true;
            this.lblModuloConfiguradorNfe.Location = new System.Drawing.Point(10, 140);
            this.lblModuloConfiguradorNfe.Name = "lblModuloConfiguradorNfe";
            this.lblModuloConfiguradorNfe.Text = "Configurador NFE";
            //
            // chkModuloConfiguradorNfe
            //
            this.chkModuloConfiguradorNfe.Checked = false;
            this.chkModuloConfiguradorNfe.Location = new System.Drawing.Point(160, 140);
            this.chkModuloConfiguradorNfe.Name = "chkModuloConfiguradorNfe";
            this.chkModuloConfiguradorNfe.Size = new System.Drawing.Size(80, 17);
            this.chkModuloConfiguradorNfe.UseSelectable = true;
            //
            // lblDiretorioOPaf
            //
            this.lblDiretorioOPaf.AutoSize = true;
            this.lblDiretorioOPaf.Location = new System.Drawing.Point(23, 330);
            this.lblDiretorioOPaf.Name = "lblDiretorioOPaf";
            this.lblDiretorioOPaf.Text = "Diretório OPaf";
            //
            // txbDiretorioOPaf
            //
            this.txbDiretorioOPaf.Location = new System.Drawing.Point(173, 330);
            this.txbDiretorioOPaf.Name = "txbDiretorioOPaf";
            this.txbDiretorioOPaf.Size = new System.Drawing.Size(400, 23);
            this.txbDiretorioOPaf.Text = "C:\\OPaf\\";
            this.txbDiretorioOPaf.UseSelectable = true;
            //
            // lblDiretorioSelneVex
            //
            this.lblDiretorioSelneVex.AutoSize = true;
            this.lblDiretorioSelneVex.Location = new System.Drawing.Point(23, 359);
            this.lblDiretorioSelneVex.Name = "lblDiretorioSelneVex";
            this.lblDiretorioSelneVex.Text = "Diretório SelneVex";
            //
            // txbDiretorioSelneVex
            //
            this.txbDiretorioSelneVex.Location = new System.Drawing.Point(173, 359);
            this.txbDiretorioSelneVex.Name = "txbDiretorioSelneVex";
            this.txbDiretorioSelneVex.Size = new System.Drawing.Size(400, 23);
            this.txbDiretorioSelneVex.Text = "C:\\OPaf\\SelneVex\\";
            this.txbDiretorioSelneVex.UseSelectable = true;
            //
            // lblDiretorioDrabeTo
            //
            this.lblDiretorioDrabeTo.AutoSize = true;
            this.lblDiretorioDrabeTo.Location = new System.Drawing.Point(23, 388);
            this.lblDiretorioDrabeTo.Name = "lblDiretorioDrabeTo";
            this.lblDiretorioDrabeTo.Text = "Diretório DrabeTo";
            //
            // txbDiretorioDrabeTo
            //
            this.txbDiretorioDrabeTo.Location = new System.Drawing.Point(173, 388);
            this.txbDiretorioDrabeTo.Name = "txbDiretorioDrabeTo";
            this.txbDiretorioDrabeTo.Size = new System.Drawing.Size(400, 23);
            this.txbDiretorioDrabeTo.Text = "C:\\OPaf\\DrabeTo\\";
            this.txbDiretorioDrabeTo.UseSelectable = true;
            //
            // lblInstallUtil
            //
            this.lblInstallUtil.AutoSize = true;
            this.lblInstallUtil.Location = new System.Drawing.Point(23, 417);
            this.lblInstallUtil.Name = "lblInstallUtil";
            this.lblInstallUtil.Text = "InstallUtil.exe";
            //
            // txbInstallUtil
            //
            this.txbInstallUtil.Location = new System.Drawing.Point(173, 417);
            this.txbInstallUtil.Name = "txbInstallUtil";
            this.txbInstallUtil.Size = new System.Drawing.Size(400, 23);
            this.txbInstallUtil.Text = "";
            this.txbInstallUtil.UseSelectable = true;
            //
            // pnlModulos
            //
            this.pnlModulos.Location = new System.Drawing.Point(330, 60);
            this.pnlModulos.Name = "pnlModulos";
            this.pnlModulos.Size = new System.Drawing.Size(260, 165);
            //
            // pbxIcone
            //
            this.pbxIcone.Image = global::AtualizadorExecutaveis.Properties.Resources.icone;
            this.pbxIcone.Location = new System.Drawing.Point(620, 60);
            this.pbxIcone.Name = "pbxIcone";
            this.pbxIcone.Size = new System.Drawing.Size(64, 64);
            this.pbxIcone.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            //
            // btnAtualizar
            //
            this.btnAtualizar.Location = new System.Drawing.Point(583, 446);
            this.btnAtualizar.Name = "btnAtualizar";
            this.btnAtualizar.Size = new System.Drawing.Size(100, 23);
            this.btnAtualizar.Text = "Atualizar";
            this.btnAtualizar.UseSelectable = true;
            this.btnAtualizar.Click += new System.EventHandler(this.btnAtualizar_Click);
            //
            // txbLog
            //
            this.txbLog.Location = new System.Drawing.Point(23, 480);
            this.txbLog.Multiline = true;
            this.txbLog.Name = "txbLog";
            this.txbLog.ReadOnly = true;
            this.txbLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txbLog.Size = new System.Drawing.Size(660, 200);
            this.txbLog.UseSelectable = true;
            this.chkOPaf.CheckedChanged += new System.EventHandler(this.chkOPaf_CheckedChanged);
            this.pnlModulos.Controls.Add(this.lblModuloOPaf);
            this.pnlModulos.Controls.Add(this.chkModuloOPaf);
            this.pnlModulos.Controls.Add(this.lblModuloODav);
            this.pnlModulos.Controls.Add(this.chkModuloODav);
            this.pnlModulos.Controls.Add(this.lblModuloOPv);
            this.pnlModulos.Controls.Add(this.chkModuloOPv);
            this.pnlModulos.Controls.Add(this.lblModuloNfe);
            this.pnlModulos.Controls.Add(this.chkModuloNfe);
            this.pnlModulos.Controls.Add(this.lblModuloWSOPaf);
            this.pnlModulos.Controls.Add(this.chkModuloWSOPaf);
            this.pnlModulos.Controls.Add(this.lblModuloConfiguradorNfe);
            this.pnlModulos.Controls.Add(this.chkModuloConfiguradorNfe);
            this.Controls.Add(this.lblOPaf);
            this.Controls.Add(this.chkOPaf);
            this.Controls.Add(this.lblSelneVex);
            this.Controls.Add(this.chkSelneVex);
            this.Controls.Add(this.lblDrabeTo);
            this.Controls.Add(this.chkDrabeTo);
            this.Controls.Add(this.lblDiretorioOPaf);
            this.Controls.Add(this.txbDiretorioOPaf);
            this.Controls.Add(this.lblDiretorioSelneVex);
            this.Controls.Add(this.txbDiretorioSelneVex);
            this.Controls.Add(this.lblDiretorioDrabeTo);
            this.Controls.Add(this.txbDiretorioDrabeTo);
            this.Controls.Add(this.lblInstallUtil);
            this.Controls.Add(this.txbInstallUtil);
            this.Controls.Add(this.pnlModulos);
            this.Controls.Add(this.pbxIcone);
            this.Controls.Add(this.btnAtualizar);
            this.Controls.Add(this.txbLog);
            //
            // FrmPrincipal
            //
            this.ClientSize = new System.Drawing.Size(706, 700);
            this.MaximizeBox = false;
            this.Name = "FrmPrincipal";
            this.Resizable = false;
            this.Text = "Atualizador de executáveis";
            this.pnlModulos.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private MetroFramework.Controls.MetroToggle chkOPaf;
        private MetroFramework.Controls.MetroLabel lblOPaf;
        private MetroFramework.Controls.MetroToggle chkSelneVex;
        private MetroFramework.Controls.MetroLabel lblSelneVex;
        private MetroFramework.Controls.MetroToggle chkDrabeTo;
        private MetroFramework.Controls.MetroLabel lblDrabeTo;
        private MetroFramework.Controls.MetroToggle chkModuloOPaf;
        private MetroFramework.Controls.MetroLabel lblModuloOPaf;
        private MetroFramework.Controls.MetroToggle chkModuloODav;
        private MetroFramework.Controls.MetroLabel lblModuloODav;
        private MetroFramework.Controls.MetroToggle chkModuloOPv;
        private MetroFramework.Controls.MetroLabel lblModuloOPv;
        private MetroFramework.Controls.MetroToggle chkModuloNfe;
        private MetroFramework.Controls.MetroLabel lblModuloNfe;
        private MetroFramework.Controls.MetroToggle chkModuloWSOPaf;
        private MetroFramework.Controls.MetroLabel lblModuloWSOPaf;
        private MetroFramework.Controls.MetroToggle chkModuloConfiguradorNfe;
        private MetroFramework.Controls.MetroLabel lblModuloConfiguradorNfe;
        private MetroFramework.Controls.MetroTextBox txbDiretorioOPaf;
        private MetroFramework.Controls.MetroLabel lblDiretorioOPaf;
        private MetroFramework.Controls.MetroTextBox txbDiretorioSelneVex;
        private MetroFramework.Controls.MetroLabel lblDiretorioSelneVex;
        private MetroFramework.Controls.MetroTextBox txbDiretorioDrabeTo;
        private MetroFramework.Controls.MetroLabel lblDiretorioDrabeTo;
        private MetroFramework.Controls.MetroTextBox txbInstallUtil;
        private MetroFramework.Controls.MetroLabel lblInstallUtil;
        private System.Windows.Forms.Panel pnlModulos;
        private System.Windows.Forms.PictureBox pbxIcone;
        private MetroFramework.Controls.MetroButton btnAtualizar;
        private MetroFramework.Controls.MetroTextBox txbLog;
    }
}
