namespace DradaRen.Formularios
{
    partial class FrmRelatorio
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            this.VendaBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.rltVendas = new Microsoft.Reporting.WinForms.ReportViewer();
            ((System.ComponentModel.ISupportInitialize)(this.VendaBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // VendaBindingSource
            // 
            this.VendaBindingSource.DataSource = typeof(DradaRen.Entidades.Venda);
            // 
            // rltVendas
            // 
            this.rltVendas.Dock = System.Windows.Forms.DockStyle.Fill;
            reportDataSource1.Name = "DataSet1";
            reportDataSource1.Value = this.VendaBindingSource;
            this.rltVendas.LocalReport.DataSources.Add(reportDataSource1);
            this.rltVendas.LocalReport.ReportEmbeddedResource = "SelneVex.Formularios.RelatorioVendas.rdlc";
            this.rltVendas.Location = new System.Drawing.Point(20, 60);
            this.rltVendas.Name = "rltVendas";
            this.rltVendas.ServerReport.ReportServerUrl = new System.Uri("", System.UriKind.Relative);
            this.rltVendas.Size = new System.Drawing.Size(812, 380);
            this.rltVendas.TabIndex = 0;
            // 
            // FrmRelatorio
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(852, 460);
            this.Controls.Add(this.rltVendas);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRelatorio";
            this.Text = "Relatório";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmRelatorio_Load);
            ((System.ComponentModel.ISupportInitialize)(this.VendaBindingSource)).EndInit();
            this.ResumeLayout(false);
        }

        private Microsoft.Reporting.WinForms.ReportViewer rltVendas;
        private System.Windows.Forms.BindingSource VendaBindingSource;
    }
}
