namespace SelneVex.Formularios
{
    partial class FrmPrincipal
    {

        private void InitializeComponentPart7()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();

            // 
            // txbDiretorio
            // 
            this.txbDiretorio.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbDiretorio.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbDiretorio.CustomButton.TabIndex = 1;
            this.txbDiretorio.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbDiretorio.CustomButton.UseSelectable = true;
            this.txbDiretorio.CustomButton.Visible = false;
            this.txbDiretorio.Lines = new string[0];
            this.txbDiretorio.Location = new System.Drawing.Point(168, 448);
            this.txbDiretorio.MaxLength = 200;
            this.txbDiretorio.Name = "txbDiretorio";
            this.txbDiretorio.PasswordChar = '\0';
            this.txbDiretorio.ReadOnly = true;
            this.txbDiretorio.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbDiretorio.SelectedText = "";
            this.txbDiretorio.SelectionLength = 0;
            this.txbDiretorio.SelectionStart = 0;
            this.txbDiretorio.Size = new System.Drawing.Size(350, 23);
            this.txbDiretorio.TabIndex = 18;
            this.txbDiretorio.TabStop = false;
            this.txbDiretorio.UseSelectable = true;
            this.txbDiretorio.WaterMarkColor = System.Drawing.Color.FromArgb(109, 109, 109);
            this.txbDiretorio.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // lblDiretorioXml
            // 
            this.lblDiretorioXml.AutoSize = true;
            this.lblDiretorioXml.Location = new System.Drawing.Point(15, 448);
            this.lblDiretorioXml.Name = "lblDiretorioXml";
            this.lblDiretorioXml.Size = new System.Drawing.Size(91, 19);
            this.lblDiretorioXml.TabIndex = 16;
            this.lblDiretorioXml.Text = "Diretório XML";
            // 
            // chkUtilizaTruncamento
            // 
            this.chkUtilizaTruncamento.AutoSize = true;
            this.chkUtilizaTruncamento.Location = new System.Drawing.Point(147, 515);
            this.chkUtilizaTruncamento.Name = "chkUtilizaTruncamento";
            this.chkUtilizaTruncamento.Size = new System.Drawing.Size(127, 15);
            this.chkUtilizaTruncamento.TabIndex = 23;
            this.chkUtilizaTruncamento.Text = "Utiliza truncamento";
            this.chkUtilizaTruncamento.UseSelectable = true;
            // 
            // chkUtilizaDescontoIss
            // 
            this.chkUtilizaDescontoIss.AutoSize = true;
            this.chkUtilizaDescontoIss.Location = new System.Drawing.Point(10, 515);
            this.chkUtilizaDescontoIss.Name = "chkUtilizaDescontoIss";
            this.chkUtilizaDescontoIss.Size = new System.Drawing.Size(125, 15);
            this.chkUtilizaDescontoIss.TabIndex = 22;
            this.chkUtilizaDescontoIss.Text = "Utiliza desconto ISS";
            this.chkUtilizaDescontoIss.UseSelectable = true;
            // 
            // txbEndereco
            // 
            this.txbEndereco.CustomButton.Image = null;
            this.txbEndereco.CustomButton.Location = new System.Drawing.Point(328, 1);
            this.txbEndereco.CustomButton.Name = "";
            this.txbEndereco.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbEndereco.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbEndereco.CustomButton.TabIndex = 1;
            this.txbEndereco.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbEndereco.CustomButton.UseSelectable = true;
            this.txbEndereco.CustomButton.Visible = false;
            this.txbEndereco.Lines = new string[0];
            this.txbEndereco.Location = new System.Drawing.Point(168, 198);
            this.txbEndereco.MaxLength = 60;
            this.txbEndereco.Name = "txbEndereco";
            this.txbEndereco.PasswordChar = '\0';
            this.txbEndereco.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbEndereco.SelectedText = "";
            this.txbEndereco.SelectionLength = 0;
            this.txbEndereco.SelectionStart = 0;
            this.txbEndereco.Size = new System.Drawing.Size(350, 23);
            this.txbEndereco.TabIndex = 6;
            this.txbEndereco.UseSelectable = true;
            this.txbEndereco.WaterMarkColor = System.Drawing.Color.FromArgb(109, 109, 109);
            this.txbEndereco.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // lblEndereco
            // 
            this.lblEndereco.AutoSize = true;
            this.lblEndereco.Location = new System.Drawing.Point(15, 202);
            this.lblEndereco.Name = "lblEndereco";
            this.lblEndereco.Size = new System.Drawing.Size(74, 19);
            this.lblEndereco.TabIndex = 12;
            this.lblEndereco.Text = "Endereço *";
            // 
            // txbInscricaoMunicipal
            // 
            this.txbInscricaoMunicipal.CustomButton.Image = null;
            this.txbInscricaoMunicipal.CustomButton.Location = new System.Drawing.Point(123, 1);
            this.txbInscricaoMunicipal.CustomButton.Name = "";
            this.txbInscricaoMunicipal.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbInscricaoMunicipal.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbInscricaoMunicipal.CustomButton.TabIndex = 1;
            this.txbInscricaoMunicipal.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbInscricaoMunicipal.CustomButton.UseSelectable = true;
            this.txbInscricaoMunicipal.CustomButton.Visible = false;
            this.txbInscricaoMunicipal.Lines = new string[0];
            this.txbInscricaoMunicipal.Location = new System.Drawing.Point(168, 168);
            this.txbInscricaoMunicipal.MaxLength = 14;
            this.txbInscricaoMunicipal.Name = "txbInscricaoMunicipal";
            this.txbInscricaoMunicipal.PasswordChar = '\0';
            this.txbInscricaoMunicipal.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbInscricaoMunicipal.SelectedText = "";
            this.txbInscricaoMunicipal.SelectionLength = 0;
            this.txbInscricaoMunicipal.SelectionStart = 0;
            this.txbInscricaoMunicipal.Size = new System.Drawing.Size(145, 23);
            this.txbInscricaoMunicipal.TabIndex = 5;
            this.txbInscricaoMunicipal.UseSelectable = true;
            this.txbInscricaoMunicipal.WaterMarkColor = System.Drawing.Color.FromArgb(109, 109, 109);
            this.txbInscricaoMunicipal.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.txbInscricaoMunicipal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressMaiusculo);
            // 
            // metroLabel23
            // 
            this.metroLabel23.AutoSize = true;
            this.metroLabel23.Location = new System.Drawing.Point(15, 172);
            this.metroLabel23.Name = "metroLabel23";
            this.metroLabel23.Size = new System.Drawing.Size(98, 19);
            this.metroLabel23.TabIndex = 10;
            this.metroLabel23.Text = "Inscr. municipal";
            // 
            // txbIncricaoEstadual
            // 
            this.txbIncricaoEstadual.CustomButton.Image = null;
            this.txbIncricaoEstadual.CustomButton.Location = new System.Drawing.Point(123, 1);
            this.txbIncricaoEstadual.CustomButton.Name = "";
            this.txbIncricaoEstadual.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbIncricaoEstadual.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbIncricaoEstadual.CustomButton.TabIndex = 1;
            this.txbIncricaoEstadual.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbIncricaoEstadual.CustomButton.UseSelectable = true;
            this.txbIncricaoEstadual.CustomButton.Visible = false;
            this.txbIncricaoEstadual.Lines = new string[0];
            this.txbIncricaoEstadual.Location = new System.Drawing.Point(168, 138);
            this.txbIncricaoEstadual.MaxLength = 14;
            this.txbIncricaoEstadual.Name = "txbIncricaoEstadual";
            this.txbIncricaoEstadual.PasswordChar = '\0';
            this.txbIncricaoEstadual.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbIncricaoEstadual.SelectedText = "";
            this.txbIncricaoEstadual.SelectionLength = 0;
            this.txbIncricaoEstadual.SelectionStart = 0;
            this.txbIncricaoEstadual.Size = new System.Drawing.Size(145, 23);
            this.txbIncricaoEstadual.TabIndex = 4;
            this.txbIncricaoEstadual.UseSelectable = true;
            this.txbIncricaoEstadual.WaterMarkColor = System.Drawing.Color.FromArgb(109, 109, 109);
            this.txbIncricaoEstadual.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.txbIncricaoEstadual.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressNumerico);
            this.txbIncricaoEstadual.Validated += new System.EventHandler(this.txbIncricaoEstadual_Validated);
            // 
            // lblIncricaoEstadual
            // 
            this.lblIncricaoEstadual.AutoSize = true;
            this.lblIncricaoEstadual.Location = new System.Drawing.Point(15, 142);
            this.lblIncricaoEstadual.Name = "lblIncricaoEstadual";
            this.lblIncricaoEstadual.Size = new System.Drawing.Size(100, 19);
            this.lblIncricaoEstadual.TabIndex = 8;
            this.lblIncricaoEstadual.Text = "Inscr. estadual *";
            // 
            // txbNomeFantasia
            // 
            this.txbNomeFantasia.CustomButton.Image = null;
            this.txbNomeFantasia.CustomButton.Location = new System.Drawing.Point(328, 1);
            this.txbNomeFantasia.CustomButton.Name = "";
            this.txbNomeFantasia.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbNomeFantasia.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbNomeFantasia.CustomButton.TabIndex = 1;
            this.txbNomeFantasia.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbNomeFantasia.CustomButton.UseSelectable = true;
            this.txbNomeFantasia.CustomButton.Visible = false;
            this.txbNomeFantasia.Lines = new string[0];
            this.txbNomeFantasia.Location = new System.Drawing.Point(168, 108);
            this.txbNomeFantasia.MaxLength = 60;
            this.txbNomeFantasia.Name = "txbNomeFantasia";
            this.txbNomeFantasia.PasswordChar = '\0';
            this.txbNomeFantasia.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbNomeFantasia.SelectedText = "";
            this.txbNomeFantasia.SelectionLength = 0;
            this.txbNomeFantasia.SelectionStart = 0;
            this.txbNomeFantasia.Size = new System.Drawing.Size(350, 23);
            this.txbNomeFantasia.TabIndex = 3;
            this.txbNomeFantasia.UseSelectable = true;
            this.txbNomeFantasia.WaterMarkColor = System.Drawing.Color.FromArgb(109, 109, 109);
            this.txbNomeFantasia.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // lblNomeFantasia
            // 
            this.lblNomeFantasia.AutoSize = true;
            this.lblNomeFantasia.Location = new System.Drawing.Point(15, 112);
            this.lblNomeFantasia.Name = "lblNomeFantasia";
            this.lblNomeFantasia.Size = new System.Drawing.Size(104, 19);
            this.lblNomeFantasia.TabIndex = 6;
            this.lblNomeFantasia.Text = "Nome fantasia *";
            // 
            // txbRazaoSocial
            // 
            this.txbRazaoSocial.CustomButton.Image = null;
            this.txbRazaoSocial.CustomButton.Location = new System.Drawing.Point(328, 1);
            this.txbRazaoSocial.CustomButton.Name = "";
            this.txbRazaoSocial.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbRazaoSocial.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbRazaoSocial.CustomButton.TabIndex = 1;
            this.txbRazaoSocial.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbRazaoSocial.CustomButton.UseSelectable = true;
            this.txbRazaoSocial.CustomButton.Visible = false;
            this.txbRazaoSocial.Lines = new string[0];
            this.txbRazaoSocial.Location = new System.Drawing.Point(168, 78);
            this.txbRazaoSocial.MaxLength = 60;
            this.txbRazaoSocial.Name = "txbRazaoSocial";
            this.txbRazaoSocial.PasswordChar = '\0';
            this.txbRazaoSocial.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbRazaoSocial.SelectedText = "";
            this.txbRazaoSocial.SelectionLength = 0;
            this.txbRazaoSocial.SelectionStart = 0;
            this.txbRazaoSocial.Size = new System.Drawing.Size(350, 23);
            this.txbRazaoSocial.TabIndex = 2;
            this.txbRazaoSocial.UseSelectable = true;
            this.txbRazaoSocial.WaterMarkColor = System.Drawing.Color.FromArgb(109, 109, 109);
            this.txbRazaoSocial.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // lblRazaoSocial
            // 
            this.lblRazaoSocial.AutoSize = true;
            this.lblRazaoSocial.Location = new System.Drawing.Point(15, 80);
            this.lblRazaoSocial.Name = "lblRazaoSocial";
            this.lblRazaoSocial.Size = new System.Drawing.Size(91, 19);
            this.lblRazaoSocial.TabIndex = 4;
            this.lblRazaoSocial.Text = "Razão social *";
            // 
            // txbCNPJ
            // 
            this.txbCNPJ.CustomButton.Image = null;
            this.txbCNPJ.CustomButton.Location = new System.Drawing.Point(123, 1);
            this.txbCNPJ.CustomButton.Name = "";
            this.txbCNPJ.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbCNPJ.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbCNPJ.CustomButton.TabIndex = 1;
            this.txbCNPJ.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbCNPJ.CustomButton.UseSelectable = true;
            this.txbCNPJ.CustomButton.Visible = false;
            this.txbCNPJ.Lines = new string[0];
            this.txbCNPJ.Location = new System.Drawing.Point(168, 48);
            this.txbCNPJ.MaxLength = 14;
            this.txbCNPJ.Name = "txbCNPJ";
            this.txbCNPJ.PasswordChar = '\0';
            this.txbCNPJ.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbCNPJ.SelectedText = "";
            this.txbCNPJ.SelectionLength = 0;
            this.txbCNPJ.SelectionStart = 0;
            this.txbCNPJ.Size = new System.Drawing.Size(145, 23);
            this.txbCNPJ.TabIndex = 1;
            this.txbCNPJ.UseSelectable = true;
            this.txbCNPJ.WaterMarkColor = System.Drawing.Color.FromArgb(109, 109, 109);
            this.txbCNPJ.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.txbCNPJ.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressNumerico);
            // 
            // lblCNPJ
            // 
            this.lblCNPJ.AutoSize = true;
            this.lblCNPJ.Location = new System.Drawing.Point(15, 52);
            this.lblCNPJ.Name = "lblCNPJ";
            this.lblCNPJ.Size = new System.Drawing.Size(51, 19);
            this.lblCNPJ.TabIndex = 2;
            this.lblCNPJ.Text = "CNPJ *";
            // 
            // tpgImpressora
            // 
            this.tpgImpressora.Controls.Add(this.metroLabel91);
            this.tpgImpressora.Controls.Add(this.chkAvancarPapel);
            this.tpgImpressora.Controls.Add(this.txbImpressoraDiretorioPDF);
            this.tpgImpressora.Controls.Add(this.metroLabel72);
            this.tpgImpressora.Controls.Add(this.metroLabel71);
            this.tpgImpressora.Controls.Add(this.chkImpressaoPDF);
            this.tpgImpressora.Controls.Add(this.metroLabel56);
            this.tpgImpressora.Controls.Add(this.chkImpressaoA4);
            this.tpgImpressora.Controls.Add(this.btnConsultaImpressoras);
            this.tpgImpressora.Controls.Add(this.metroLabel55);
            this.tpgImpressora.Controls.Add(this.chkImpressaoSpool);
            this.tpgImpressora.Controls.Add(this.txbImpressoraPortaServico);
            this.tpgImpressora.Controls.Add(this.metroLabel54);
            this.tpgImpressora.Controls.Add(this.tableLayoutPanel4);
            this.tpgImpressora.Controls.Add(this.txbImpressoraNumeroColunas);
            this.tpgImpressora.Controls.Add(this.lblImpNumeroColunas);
            this.tpgImpressora.Controls.Add(this.txbImpressoraPorta);
            this.tpgImpressora.Controls.Add(this.lblImpPorta);
            this.tpgImpressora.Controls.Add(this.txbImpressoraIp);
            this.tpgImpressora.Controls.Add(this.lblImpIP);
            this.tpgImpressora.Controls.Add(this.cbxImpressoraFabricante);
            this.tpgImpressora.Controls.Add(this.cbxImpressoraModelo);
            this.tpgImpressora.Controls.Add(this.txbImpressoraId);
            this.tpgImpressora.Controls.Add(this.lblImpCodigo);
            this.tpgImpressora.Controls.Add(this.grdImpressoras);
            this.tpgImpressora.Controls.Add(this.lblImpFabricante);
            this.tpgImpressora.Controls.Add(this.lblImpModelo);
            this.tpgImpressora.Controls.Add(this.btnSelecionarDiretorioPDFImpressao);
            this.tpgImpressora.HorizontalScrollbarBarColor = true;
            this.tpgImpressora.HorizontalScrollbarHighlightOnWheel = false;
            this.tpgImpressora.HorizontalScrollbarSize = 10;
            this.tpgImpressora.Location = new System.Drawing.Point(4, 38);
            this.tpgImpressora.Name = "tpgImpressora";
            this.tpgImpressora.Size = new System.Drawing.Size(976, 641);
            this.tpgImpressora.TabIndex = 19;
            this.tpgImpressora.Text = "Impressoras";
            this.tpgImpressora.VerticalScrollbarBarColor = true;
            this.tpgImpressora.VerticalScrollbarHighlightOnWheel = false;
            this.tpgImpressora.VerticalScrollbarSize = 10;
            // 
            // metroLabel91
            // 
            this.metroLabel91.AutoSize = true;
            this.metroLabel91.Location = new System.Drawing.Point(35, 98);
            this.metroLabel91.Name = "metroLabel91";
            this.metroLabel91.Size = new System.Drawing.Size(205, 19);
            this.metroLabel91.TabIndex = 94;
            this.metroLabel91.Text = "Avançar papel para corte manual";
            // 
            // chkAvancarPapel
            // 
            this.chkAvancarPapel.AutoSize = true;
            this.chkAvancarPapel.Enabled = false;
            this.chkAvancarPapel.Location = new System.Drawing.Point(20, 102);
            this.chkAvancarPapel.Name = "chkAvancarPapel";
            this.chkAvancarPapel.Size = new System.Drawing.Size(35, 15);
            this.chkAvancarPapel.TabIndex = 93;
            this.chkAvancarPapel.Text = "    ";
            this.chkAvancarPapel.UseSelectable = true;
            // 
            // txbImpressoraDiretorioPDF
            // 
            this.txbImpressoraDiretorioPDF.CustomButton.Image = null;
            this.txbImpressoraDiretorioPDF.CustomButton.Location = new System.Drawing.Point(202, 1);
            this.txbImpressoraDiretorioPDF.CustomButton.Name = "";
            this.txbImpressoraDiretorioPDF.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbImpressoraDiretorioPDF.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbImpressoraDiretorioPDF.CustomButton.TabIndex = 1;
            this.txbImpressoraDiretorioPDF.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbImpressoraDiretorioPDF.CustomButton.UseSelectable = true;
            this.txbImpressoraDiretorioPDF.CustomButton.Visible = false;
            this.txbImpressoraDiretorioPDF.Enabled = false;
            this.txbImpressoraDiretorioPDF.Lines = new string[0];
            this.txbImpressoraDiretorioPDF.Location = new System.Drawing.Point(129, 359);
            this.txbImpressoraDiretorioPDF.MaxLength = 2;
            this.txbImpressoraDiretorioPDF.Name = "txbImpressoraDiretorioPDF";
            this.txbImpressoraDiretorioPDF.PasswordChar = '\0';
            this.txbImpressoraDiretorioPDF.ReadOnly = true;
            this.txbImpressoraDiretorioPDF.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbImpressoraDiretorioPDF.SelectedText = "";
            this.txbImpressoraDiretorioPDF.SelectionLength = 0;
            this.txbImpressoraDiretorioPDF.SelectionStart = 0;
            this.txbImpressoraDiretorioPDF.Size = new System.Drawing.Size(224, 23);
            this.txbImpressoraDiretorioPDF.TabIndex = 11;
            this.txbImpressoraDiretorioPDF.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txbImpressoraDiretorioPDF.UseSelectable = true;
            this.txbImpressoraDiretorioPDF.WaterMarkColor = System.Drawing.Color.FromArgb(109, 109, 109);
            this.txbImpressoraDiretorioPDF.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // metroLabel72
            // 
            this.metroLabel72.AutoSize = true;
            this.metroLabel72.Location = new System.Drawing.Point(19, 363);
            this.metroLabel72.Name = "metroLabel72";
            this.metroLabel72.Size = new System.Drawing.Size(89, 19);
            this.metroLabel72.TabIndex = 91;
            this.metroLabel72.Text = "Diretório PDF";
            // 
            // metroLabel71
            // 
            this.metroLabel71.AutoSize = true;
            this.metroLabel71.Location = new System.Drawing.Point(35, 73);
            this.metroLabel71.Name = "metroLabel71";
            this.metroLabel71.Size = new System.Drawing.Size(97, 19);
            this.metroLabel71.TabIndex = 2;
            this.metroLabel71.Text = "Impressão PDF";
            // 
            // chkImpressaoPDF
            // 
            this.chkImpressaoPDF.AutoSize = true;
            this.chkImpressaoPDF.Enabled = false;
            this.chkImpressaoPDF.Location = new System.Drawing.Point(20, 76);
            this.chkImpressaoPDF.Name = "chkImpressaoPDF";
            this.chkImpressaoPDF.Size = new System.Drawing.Size(35, 15);
            this.chkImpressaoPDF.TabIndex = 88;
            this.chkImpressaoPDF.Text = "    ";
            this.chkImpressaoPDF.UseSelectable = true;
            this.chkImpressaoPDF.Click += new System.EventHandler(this.chkImpressaoPDF_Click);
            // 
            // metroLabel56
            // 
            this.metroLabel56.AutoSize = true;
            this.metroLabel56.Location = new System.Drawing.Point(35, 47);
            this.metroLabel56.Name = "metroLabel56";
            this.metroLabel56.Size = new System.Drawing.Size(89, 19);
            this.metroLabel56.TabIndex = 1;
            this.metroLabel56.Text = "Impressão A4";
            // 
            // chkImpressaoA4
            // 
            this.chkImpressaoA4.AutoSize = true;
            this.chkImpressaoA4.Enabled = false;
            this.chkImpressaoA4.Location = new System.Drawing.Point(20, 50);
            this.chkImpressaoA4.Name = "chkImpressaoA4";
            this.chkImpressaoA4.Size = new System.Drawing.Size(35, 15);
            this.chkImpressaoA4.TabIndex = 86;
            this.chkImpressaoA4.Text = "    ";
            this.chkImpressaoA4.UseSelectable = true;
            this.chkImpressaoA4.Click += new System.EventHandler(this.chkImpressaoA4_Click);
            // 
            // btnConsultaImpressoras
            // 
            this.btnConsultaImpressoras.Location = new System.Drawing.Point(356, 231);
            this.btnConsultaImpressoras.Name = "btnConsultaImpressoras";
            this.btnConsultaImpressoras.Size = new System.Drawing.Size(75, 29);
            this.btnConsultaImpressoras.TabIndex = 7;
            this.btnConsultaImpressoras.Text = "Consultar";
            this.btnConsultaImpressoras.UseSelectable = true;
            this.btnConsultaImpressoras.Click += new System.EventHandler(this.btnConsultaImpressoras_Click);
            // 
            // metroLabel55
            // 
            this.metroLabel55.AutoSize = true;
            this.metroLabel55.Location = new System.Drawing.Point(35, 21);
            this.metroLabel55.Name = "metroLabel55";
            this.metroLabel55.Size = new System.Drawing.Size(125, 19);
            this.metroLabel55.TabIndex = 0;
            this.metroLabel55.Text = "Impressão via spool";
            // 
            // chkImpressaoSpool
            // 
            this.chkImpressaoSpool.AutoSize = true;
            this.chkImpressaoSpool.Location = new System.Drawing.Point(20, 24);
            this.chkImpressaoSpool.Name = "chkImpressaoSpool";
            this.chkImpressaoSpool.Size = new System.Drawing.Size(35, 15);
            this.chkImpressaoSpool.TabIndex = 83;
            this.chkImpressaoSpool.Text = "    ";
            this.chkImpressaoSpool.UseSelectable = true;
            this.chkImpressaoSpool.Click += new System.EventHandler(this.chkImpressaoSpool_Click);
            // 
            // txbImpressoraPortaServico
            // 
            this.txbImpressoraPortaServico.CustomButton.Image = null;
            this.txbImpressoraPortaServico.CustomButton.Location = new System.Drawing.Point(123, 1);
            this.txbImpressoraPortaServico.CustomButton.Name = "";
            this.txbImpressoraPortaServico.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbImpressoraPortaServico.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbImpressoraPortaServico.CustomButton.TabIndex = 1;
            this.txbImpressoraPortaServico.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbImpressoraPortaServico.CustomButton.UseSelectable = true;
            this.txbImpressoraPortaServico.CustomButton.Visible = false;
            this.txbImpressoraPortaServico.Lines = new string[0];
            this.txbImpressoraPortaServico.Location = new System.Drawing.Point(129, 202);
            this.txbImpressoraPortaServico.MaxLength = 5;
            this.txbImpressoraPortaServico.Name = "txbImpressoraPortaServico";
            this.txbImpressoraPortaServico.PasswordChar = '\0';
            this.txbImpressoraPortaServico.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbImpressoraPortaServico.SelectedText = "";
            this.txbImpressoraPortaServico.SelectionLength = 0;
            this.txbImpressoraPortaServico.SelectionStart = 0;
            this.txbImpressoraPortaServico.Size = new System.Drawing.Size(145, 23);
            this.txbImpressoraPortaServico.TabIndex = 5;
            this.txbImpressoraPortaServico.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txbImpressoraPortaServico.UseSelectable = true;
            this.txbImpressoraPortaServico.WaterMarkColor = System.Drawing.Color.FromArgb(109, 109, 109);
            this.txbImpressoraPortaServico.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // metroLabel54
            // 
            this.metroLabel54.AutoSize = true;
            this.metroLabel54.Location = new System.Drawing.Point(19, 206);
            this.metroLabel54.Name = "metroLabel54";
            this.metroLabel54.Size = new System.Drawing.Size(85, 19);
            this.metroLabel54.TabIndex = 80;
            this.metroLabel54.Text = "Porta serviço";
            this.metroLabel54.Click += new System.EventHandler(this.metroLabel54_Click);
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 32F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 68F));
            this.tableLayoutPanel4.Controls.Add(this.flowLayoutPanel3, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.flowLayoutPanel9, 0, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 594);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(976, 47);
            this.tableLayoutPanel4.TabIndex = 78;
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanel3.Controls.Add(this.btnImpressoraSalvar);
            this.flowLayoutPanel3.Controls.Add(this.btnImpressoraCancelar);
            this.flowLayoutPanel3.Controls.Add(this.btnImpressoraEditar);
            this.flowLayoutPanel3.Controls.Add(this.btnImpressoraExcluir);
            this.flowLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel3.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel3.Location = new System.Drawing.Point(315, 3);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Size = new System.Drawing.Size(658, 41);
            this.flowLayoutPanel3.TabIndex = 81;
            // 
            // btnImpressoraSalvar
            // 
            this.btnImpressoraSalvar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImpressoraSalvar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnImpressoraSalvar.Location = new System.Drawing.Point(528, 3);
            this.btnImpressoraSalvar.Name = "btnImpressoraSalvar";
            this.btnImpressoraSalvar.Size = new System.Drawing.Size(127, 37);
            this.btnImpressoraSalvar.TabIndex = 4;
            this.btnImpressoraSalvar.Text = "Salvar";
            this.btnImpressoraSalvar.UseSelectable = true;
            this.btnImpressoraSalvar.Click += new System.EventHandler(this.btnImpressoraSalvar_Click);
            // 
            // btnImpressoraCancelar
            // 
            this.btnImpressoraCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImpressoraCancelar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnImpressoraCancelar.Location = new System.Drawing.Point(395, 3);
            this.btnImpressoraCancelar.Name = "btnImpressoraCancelar";
            this.btnImpressoraCancelar.Size = new System.Drawing.Size(127, 37);
            this.btnImpressoraCancelar.TabIndex = 5;
            this.btnImpressoraCancelar.Text = "Cancelar";
            this.btnImpressoraCancelar.UseSelectable = true;
            this.btnImpressoraCancelar.Click += new System.EventHandler(this.btnImpressoraCancelar_Click);
            // 
            // btnImpressoraEditar
            // 
            this.btnImpressoraEditar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImpressoraEditar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnImpressoraEditar.Location = new System.Drawing.Point(262, 3);
            this.btnImpressoraEditar.Name = "btnImpressoraEditar";
            this.btnImpressoraEditar.Size = new System.Drawing.Size(127, 37);
            this.btnImpressoraEditar.TabIndex = 6;
            this.btnImpressoraEditar.Text = "Editar";
            this.btnImpressoraEditar.UseSelectable = true;
            this.btnImpressoraEditar.Click += new System.EventHandler(this.btnImpressoraEditar_Click);
            // 
            // btnImpressoraExcluir
            // 
            this.btnImpressoraExcluir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImpressoraExcluir.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnImpressoraExcluir.Location = new System.Drawing.Point(129, 3);
            this.btnImpressoraExcluir.Name = "btnImpressoraExcluir";
            this.btnImpressoraExcluir.Size = new System.Drawing.Size(127, 37);
            this.btnImpressoraExcluir.TabIndex = 7;
            this.btnImpressoraExcluir.Text = "Excluir";
            this.btnImpressoraExcluir.UseSelectable = true;
            this.btnImpressoraExcluir.Click += new System.EventHandler(this.btnImpressoraExcluir_Click);
            // 
            // flowLayoutPanel9
            // 
            this.flowLayoutPanel9.Controls.Add(this.btnImpressoraTestarImpressao);
            this.flowLayoutPanel9.Controls.Add(this.btnConfigurarImpressoes);
            this.flowLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel9.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanel9.Name = "flowLayoutPanel9";
            this.flowLayoutPanel9.Size = new System.Drawing.Size(306, 41);
            this.flowLayoutPanel9.TabIndex = 80;
            // 
            // btnImpressoraTestarImpressao
            // 
            this.btnImpressoraTestarImpressao.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImpressoraTestarImpressao.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnImpressoraTestarImpressao.Location = new System.Drawing.Point(3, 3);
            this.btnImpressoraTestarImpressao.Name = "btnImpressoraTestarImpressao";
            this.btnImpressoraTestarImpressao.Size = new System.Drawing.Size(127, 37);
            this.btnImpressoraTestarImpressao.TabIndex = 8;
            this.btnImpressoraTestarImpressao.Text = "Impressão teste";
            this.btnImpressoraTestarImpressao.UseSelectable = true;
            this.btnImpressoraTestarImpressao.Click += new System.EventHandler(this.btnImpressoraTestarImpressao_Click);
            // 
            // btnConfigurarImpressoes
            // 
            this.btnConfigurarImpressoes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfigurarImpressoes.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnConfigurarImpressoes.Location = new System.Drawing.Point(136, 3);
            this.btnConfigurarImpressoes.Name = "btnConfigurarImpressoes";
            this.btnConfigurarImpressoes.Size = new System.Drawing.Size(138, 37);
            this.btnConfigurarImpressoes.TabIndex = 9;
            this.btnConfigurarImpressoes.Text = "Configurar impressões";
            this.btnConfigurarImpressoes.UseSelectable = true;
            this.btnConfigurarImpressoes.Click += new System.EventHandler(this.btnConfigurarImpressoes_Click);
            // 
            // txbImpressoraNumeroColunas
            // 
            this.txbImpressoraNumeroColunas.CustomButton.Image = null;
            this.txbImpressoraNumeroColunas.CustomButton.Location = new System.Drawing.Point(123, 1);
            this.txbImpressoraNumeroColunas.CustomButton.Name = "";
            this.txbImpressoraNumeroColunas.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbImpressoraNumeroColunas.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbImpressoraNumeroColunas.CustomButton.TabIndex = 1;
            this.txbImpressoraNumeroColunas.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbImpressoraNumeroColunas.CustomButton.UseSelectable = true;
            this.txbImpressoraNumeroColunas.CustomButton.Visible = false;
            this.txbImpressoraNumeroColunas.Lines = new string[0];
            this.txbImpressoraNumeroColunas.Location = new System.Drawing.Point(129, 330);
            this.txbImpressoraNumeroColunas.MaxLength = 2;
            this.txbImpressoraNumeroColunas.Name = "txbImpressoraNumeroColunas";
            this.txbImpressoraNumeroColunas.PasswordChar = '\0';
            this.txbImpressoraNumeroColunas.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbImpressoraNumeroColunas.SelectedText = "";
            this.txbImpressoraNumeroColunas.SelectionLength = 0;
            this.txbImpressoraNumeroColunas.SelectionStart = 0;
            this.txbImpressoraNumeroColunas.Size = new System.Drawing.Size(145, 23);
            this.txbImpressoraNumeroColunas.TabIndex = 10;
            this.txbImpressoraNumeroColunas.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txbImpressoraNumeroColunas.UseSelectable = true;
            this.txbImpressoraNumeroColunas.WaterMarkColor = System.Drawing.Color.FromArgb(109, 109, 109);
            this.txbImpressoraNumeroColunas.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.txbImpressoraNumeroColunas.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressNumerico);
            // 
            // lblImpNumeroColunas
            // 
            this.lblImpNumeroColunas.AutoSize = true;
            this.lblImpNumeroColunas.Location = new System.Drawing.Point(19, 334);
            this.lblImpNumeroColunas.Name = "lblImpNumeroColunas";
            this.lblImpNumeroColunas.Size = new System.Drawing.Size(105, 19);
            this.lblImpNumeroColunas.TabIndex = 77;
            this.lblImpNumeroColunas.Text = "Número colunas";
            // 
            // txbImpressoraPorta
            // 
            this.txbImpressoraPorta.CustomButton.Image = null;
            this.txbImpressoraPorta.CustomButton.Location = new System.Drawing.Point(123, 1);
            this.txbImpressoraPorta.CustomButton.Name = "";
            this.txbImpressoraPorta.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbImpressoraPorta.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbImpressoraPorta.CustomButton.TabIndex = 1;
            this.txbImpressoraPorta.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbImpressoraPorta.CustomButton.UseSelectable = true;
            this.txbImpressoraPorta.CustomButton.Visible = false;
            this.txbImpressoraPorta.Lines = new string[0];
            this.txbImpressoraPorta.Location = new System.Drawing.Point(129, 301);
            this.txbImpressoraPorta.MaxLength = 5;
            this.txbImpressoraPorta.Name = "txbImpressoraPorta";
            this.txbImpressoraPorta.PasswordChar = '\0';
            this.txbImpressoraPorta.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbImpressoraPorta.SelectedText = "";
            this.txbImpressoraPorta.SelectionLength = 0;
            this.txbImpressoraPorta.SelectionStart = 0;
            this.txbImpressoraPorta.Size = new System.Drawing.Size(145, 23);
            this.txbImpressoraPorta.TabIndex = 9;
            this.txbImpressoraPorta.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txbImpressoraPorta.UseSelectable = true;
            this.txbImpressoraPorta.WaterMarkColor = System.Drawing.Color.FromArgb(109, 109, 109);
            this.txbImpressoraPorta.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.txbImpressoraPorta.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressMaiusculo);
            // 
            // lblImpPorta
            // 
            this.lblImpPorta.AutoSize = true;
            this.lblImpPorta.Location = new System.Drawing.Point(19, 305);
            this.lblImpPorta.Name = "lblImpPorta";
            this.lblImpPorta.Size = new System.Drawing.Size(77, 19);
            this.lblImpPorta.TabIndex = 75;
            this.lblImpPorta.Text = "Porta COM";
            // 
            // txbImpressoraIp
            // 
            this.txbImpressoraIp.CustomButton.Image = null;
            this.txbImpressoraIp.CustomButton.Location = new System.Drawing.Point(123, 1);
            this.txbImpressoraIp.CustomButton.Name = "";
            this.txbImpressoraIp.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbImpressoraIp.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbImpressoraIp.CustomButton.TabIndex = 1;
            this.txbImpressoraIp.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbImpressoraIp.CustomButton.UseSelectable = true;
            this.txbImpressoraIp.CustomButton.Visible = false;
            this.txbImpressoraIp.Lines = new string[0];
            this.txbImpressoraIp.Location = new System.Drawing.Point(129, 171);
            this.txbImpressoraIp.MaxLength = 30;
            this.txbImpressoraIp.Name = "txbImpressoraIp";
            this.txbImpressoraIp.PasswordChar = '\0';
            this.txbImpressoraIp.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbImpressoraIp.SelectedText = "";
            this.txbImpressoraIp.SelectionLength = 0;
            this.txbImpressoraIp.SelectionStart = 0;
            this.txbImpressoraIp.Size = new System.Drawing.Size(145, 23);
            this.txbImpressoraIp.TabIndex = 4;
            this.txbImpressoraIp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txbImpressoraIp.UseSelectable = true;
            this.txbImpressoraIp.WaterMarkColor = System.Drawing.Color.FromArgb(109, 109, 109);
            this.txbImpressoraIp.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // lblImpIP
            // 
            this.lblImpIP.AutoSize = true;
            this.lblImpIP.Location = new System.Drawing.Point(19, 175);
            this.lblImpIP.Name = "lblImpIP";
            this.lblImpIP.Size = new System.Drawing.Size(20, 19);
            this.lblImpIP.TabIndex = 73;
            this.lblImpIP.Text = "IP";
            // 
            // cbxImpressoraFabricante
            // 
            this.cbxImpressoraFabricante.FormattingEnabled = true;
            this.cbxImpressoraFabricante.ItemHeight = 23;
            this.cbxImpressoraFabricante.Location = new System.Drawing.Point(129, 231);
            this.cbxImpressoraFabricante.Name = "cbxImpressoraFabricante";
            this.cbxImpressoraFabricante.Size = new System.Drawing.Size(224, 29);
            this.cbxImpressoraFabricante.TabIndex = 6;
            this.cbxImpressoraFabricante.UseSelectable = true;
            this.cbxImpressoraFabricante.SelectedIndexChanged += new System.EventHandler(this.cbxImpressoraFabricante_SelectedIndexChanged);
            // 
            // cbxImpressoraModelo
            // 
            this.cbxImpressoraModelo.Enabled = false;
            this.cbxImpressoraModelo.FormattingEnabled = true;
            this.cbxImpressoraModelo.ItemHeight = 23;
            this.cbxImpressoraModelo.Location = new System.Drawing.Point(129, 266);
            this.cbxImpressoraModelo.Name = "cbxImpressoraModelo";
            this.cbxImpressoraModelo.Size = new System.Drawing.Size(224, 29);
            this.cbxImpressoraModelo.TabIndex = 70;
            this.cbxImpressoraModelo.UseSelectable = true;
            this.cbxImpressoraModelo.SelectedIndexChanged += new System.EventHandler(this.cbxImpressoraModelo_SelectedIndexChanged);
            // 
            // txbImpressoraId
            // 
            this.txbImpressoraId.CustomButton.Image = null;
            this.txbImpressoraId.CustomButton.Location = new System.Drawing.Point(123, 1);
            this.txbImpressoraId.CustomButton.Name = "";
            this.txbImpressoraId.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbImpressoraId.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbImpressoraId.CustomButton.TabIndex = 1;
            this.txbImpressoraId.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbImpressoraId.CustomButton.UseSelectable = true;
            this.txbImpressoraId.CustomButton.Visible = false;
            this.txbImpressoraId.Enabled = false;
            this.txbImpressoraId.Lines = new string[0];
            this.txbImpressoraId.Location = new System.Drawing.Point(129, 142);
            this.txbImpressoraId.MaxLength = 0;
            this.txbImpressoraId.Name = "txbImpressoraId";
            this.txbImpressoraId.PasswordChar = '\0';
            this.txbImpressoraId.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbImpressoraId.SelectedText = "";
            this.txbImpressoraId.SelectionLength = 0;
            this.txbImpressoraId.SelectionStart = 0;
            this.txbImpressoraId.Size = new System.Drawing.Size(145, 23);
            this.txbImpressoraId.TabIndex = 3;
            this.txbImpressoraId.TabStop = false;
            this.txbImpressoraId.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txbImpressoraId.UseSelectable = true;
            this.txbImpressoraId.WaterMarkColor = System.Drawing.Color.FromArgb(109, 109, 109);
            this.txbImpressoraId.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.txbImpressoraId.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressNumerico);
            // 
            // lblImpCodigo
            // 
            this.lblImpCodigo.AutoSize = true;
            this.lblImpCodigo.Location = new System.Drawing.Point(19, 146);
            this.lblImpCodigo.Name = "lblImpCodigo";
            this.lblImpCodigo.Size = new System.Drawing.Size(53, 19);
            this.lblImpCodigo.TabIndex = 68;
            this.lblImpCodigo.Text = "Código";
            // 
            // grdImpressoras
            // 
            this.grdImpressoras.AllowUserToAddRows = false;
            this.grdImpressoras.AllowUserToDeleteRows = false;
            this.grdImpressoras.AllowUserToResizeRows = false;
            this.grdImpressoras.AutoGenerateColumns = false;
            this.grdImpressoras.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.grdImpressoras.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grdImpressoras.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.grdImpressoras.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle23.BackColor = System.Drawing.Color.FromArgb(0, 174, 219);
            dataGridViewCellStyle23.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle23.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle23.SelectionBackColor = System.Drawing.Color.FromArgb(36, 211, 255);
            dataGridViewCellStyle23.SelectionForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle23.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdImpressoras.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle23;
            this.grdImpressoras.ColumnHeadersHeight = 30;
            this.grdImpressoras.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grdImpressoras.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.idDataGridViewTextBoxColumn3,
            this.fabricanteDataGridViewTextBoxColumn,
            this.modeloDataGridViewTextBoxColumn1,
            this.ipDataGridViewTextBoxColumn,
            this.portaDataGridViewTextBoxColumn,
            this.portaServico});
            this.grdImpressoras.DataSource = this.impressoraxBindingSource;
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle24.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle24.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle24.ForeColor = System.Drawing.Color.FromArgb(136, 136, 136);
            dataGridViewCellStyle24.SelectionBackColor = System.Drawing.Color.FromArgb(36, 211, 255);
            dataGridViewCellStyle24.SelectionForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle24.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grdImpressoras.DefaultCellStyle = dataGridViewCellStyle24;
            this.grdImpressoras.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.grdImpressoras.EnableHeadersVisualStyles = false;
            this.grdImpressoras.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.grdImpressoras.GridColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.grdImpressoras.HighLightPercentage = 0.5F;
            this.grdImpressoras.Location = new System.Drawing.Point(435, 21);
            this.grdImpressoras.MultiSelect = false;
            this.grdImpressoras.Name = "grdImpressoras";
            this.grdImpressoras.ReadOnly = true;
            this.grdImpressoras.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle25.BackColor = System.Drawing.Color.FromArgb(0, 174, 219);
            dataGridViewCellStyle25.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle25.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle25.SelectionBackColor = System.Drawing.Color.FromArgb(36, 211, 255);
            dataGridViewCellStyle25.SelectionForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle25.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdImpressoras.RowHeadersDefaultCellStyle = dataGridViewCellStyle25;
            this.grdImpressoras.RowHeadersVisible = false;
            this.grdImpressoras.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.grdImpressoras.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdImpressoras.Size = new System.Drawing.Size(542, 525);
            this.grdImpressoras.TabIndex = 65;
            this.grdImpressoras.TabStop = false;
            this.grdImpressoras.DoubleClick += new System.EventHandler(this.grdImpressoras_DoubleClick);
            this.grdImpressoras.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdImpressoras_KeyDown);
            // 
            // portaServico
            // 
            this.portaServico.DataPropertyName = "portaServico";
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.portaServico.DefaultCellStyle = dataGridViewCellStyle26;
            this.portaServico.HeaderText = "Porta Servico";
            this.portaServico.Name = "portaServico";
            this.portaServico.ReadOnly = true;
            this.portaServico.Width = 70;
            // 
            // lblImpFabricante
            // 
            this.lblImpFabricante.AutoSize = true;
            this.lblImpFabricante.Location = new System.Drawing.Point(19, 240);
            this.lblImpFabricante.Name = "lblImpFabricante";
            this.lblImpFabricante.Size = new System.Drawing.Size(74, 19);
        }
    }
}
