/*
 * Prints sale receipts, plain text, and QR-code or barcode images to a named printer through
 * System.Drawing printing. The parameterised constructors store the printer name and the content
 * for one print path. Most Imprimir methods then build a PrintDocument, attach one private
 * PrintPage handler, call Print, and finish in MonitorarFilaImpressao, which blocks until that
 * printer's jobs stop printing. Handlers read shared fields (conteudoImpressao, imagem, venda and
 * the flags) rather than arguments, so the constructor used decides which Imprimir method has its
 * data. ImprimeDocumentoImagemNfce also keeps page-to-page state in novaPagina and
 * conteudoImpressao across successive PrintPage calls.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Printing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace DrabeTo.Formularios
{
    public class FrmImpressao : Form
    {

        /// <summary>
        /// Logger named after the declaring type; ImprimirImagemDocumentoSpool writes its start and
        /// end times through it.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Queue name, used both as PrinterSettings.PrinterName and as the exact FullName matched
        /// in MonitorarFilaImpressao.
        /// </summary>
        private string impressora;
        private string conteudo;
        /// <summary>
        /// Font size in points for the text drawn by ImprimeTexto.
        /// </summary>
        float tamanho;
        bool negrito;
        Image imagem;
        Image imagemCodigoBarras;
        /// <summary>
        /// Together with codigoBarras, picks the horizontal offset of the image in ImprimeQRCode.
        /// </summary>
        DradaRen.Objetos.Enums.TSolucao tipoSolucao;
        bool codigoBarras;
        DradaRen.Entidades.Venda venda;
        /// <summary>
        /// Text records, each drawn with its own fonte; the handlers place them on successive lines
        /// a fixed number of units apart.
        /// </summary>
        List<Objetos.RegistroImpressaoSpool> conteudoImpressao;
        /// <summary>
        /// Records for the NFC-e page that follows the QR-code page, drawn 12 units apart.
        /// </summary>
        List<Objetos.RegistroImpressaoSpool> conteudoImpressaoPosQRCode;
        private IContainer components = null;
        /// <summary>
        /// Only this constructor calls InitializeComponent; the others just store printing state.
        /// </summary>
        public FrmImpressao()
        {
            InitializeComponent();
        }

        /// <summary>
        /// State for drawing a single string with ImprimeTexto.
        /// </summary>
        public FrmImpressao(string impressora, string conteudo, float tamanho)
        {
            this.impressora = impressora;
            this.conteudo = conteudo;
            this.tamanho = tamanho;
        }

        /// <summary>
        /// State for ImprimirImagemDocumento, which prints the records as plain lines.
        /// </summary>
        public FrmImpressao(List<Objetos.RegistroImpressaoSpool> conteudo, string impressora)
        {
            this.impressora = impressora;
            this.conteudoImpressao = conteudo;
        }

        /// <summary>
        /// State for the SAT receipt; cancelamento makes the handler repeat the last two records
        /// and both images.
        /// </summary>
        public FrmImpressao(DradaRen.Entidades.Venda venda, string impressora, Image imagem, Image imagemCodigoBarras, List<Objetos.RegistroImpressaoSpool> conteudo, bool cancelamento)
        {
            this.impressora = impressora;
            this.venda = venda;
            this.imagem = imagem;
            this.conteudoImpressao = conteudo;
            this.imagemCodigoBarras = imagemCodigoBarras;
            this.cancelamento = cancelamento;
        }

        /// <summary>
        /// State for the NFC-e receipt; danfeCancelamento is stored as ocultarProtocoloAutorizacao,
        /// and novaPagina starts true so the first page carries the body and the QR code.
        /// </summary>
        public FrmImpressao(DradaRen.Entidades.Venda venda, List<Objetos.RegistroImpressaoSpool> conteudo, List<Objetos.RegistroImpressaoSpool> conteudoPosQRCode, string impressora, Image imagem, float tamanho, bool danfeCancelamento)
        {
            this.impressora = impressora;
            this.venda = venda;
            this.imagem = imagem;
            this.tamanho = tamanho;
            this.conteudoImpressao = conteudo;
            this.conteudoImpressaoPosQRCode = conteudoPosQRCode;
            this.ocultarProtocoloAutorizacao = danfeCancelamento;
            this.novaPagina = true;
        }


        /// <summary>
        /// State for ImprimirQRCodeSpool: one image and the flags that place it.
        /// </summary>
        public FrmImpressao(string impressora, Image imagem, DradaRen.Objetos.Enums.TSolucao tipoSolucao, bool codigoBarras)
        {
            this.impressora = impressora;
            this.imagem = imagem;
            this.tipoSolucao = tipoSolucao;
            this.codigoBarras = codigoBarras;
        }
        /// <summary>
        /// Stores the bold flag, then blocks in MonitorarFilaImpressao until the printer's current
        /// jobs finish.
        /// </summary>
        public void ImprimirTextoSpool(bool negrito = true)
        {
            using (PrintDocument prod = new PrintDocument())
            {
                this.negrito = negrito;
            }
            PrintServer p = new PrintServer();
            p.GetPrintQueues();
            MonitorarFilaImpressao();
        }

        /// <summary>
        /// True until the NFC-e body and QR page has been drawn; the handler clears it so the next
        /// PrintPage call draws the post-QR records.
        /// </summary>
        bool novaPagina = false;
        /// <summary>
        /// When true, the protocol line is skipped and the gap below the QR image grows from 45 to
        /// 70 points.
        /// </summary>
        bool ocultarProtocoloAutorizacao = false;
        /// <summary>
        /// Prints the stored image on one page via ImprimeQRCode, pausing 500 ms after Print
        /// returns before polling the queue.
        /// </summary>
        public void ImprimirQRCodeSpool()
        {
            using (PrintDocument prod = new PrintDocument())
            {
                prod.PrintPage += new PrintPageEventHandler(ImprimeQRCode);
                prod.PrinterSettings.PrinterName = impressora;
                prod.Print();
                Thread.Sleep(500);
            }
            MonitorarFilaImpressao();
        }

        public void ImprimirImagemDocumento()
        {
            using (PrintDocument prod = new PrintDocument())
            {
                prod.PrintPage += new PrintPageEventHandler(ImprimeDocumento);
                prod.PrinterSettings.PrinterName = impressora;
                prod.Print();
                Thread.Sleep(700);
            }
            MonitorarFilaImpressao();
        }

        /// <summary>
        /// Needs the SAT constructor's venda, imagem, imagemCodigoBarras and conteudoImpressao.
        /// </summary>
        public void ImprimirImagemDocumentoSpoolSat()
        {
            using (PrintDocument prod = new PrintDocument())
            {
                prod.PrintPage += new PrintPageEventHandler(ImprimeDocumentoImagemSat);
                prod.PrinterSettings.PrinterName = impressora;
                prod.Print();
                Thread.Sleep(700);
            }
            MonitorarFilaImpressao();
        }

         /// <summary>
         /// Read by ImprimeDocumentoImagemSat to add a second block after the first copy of the
         /// images.
         /// </summary>
         bool cancelamento = false;
        /// <summary>
        /// Prints the NFC-e using the state set by the seven-argument constructor.
        /// </summary>
        public void ImprimirImagemDocumentoSpool()
        {
            using (PrintDocument prod = new PrintDocument())
            {
                log.Error($"teste impressao INI => {DateTime.Now.TimeOfDay}");
                prod.PrinterSettings.PrinterName = impressora;
                prod.PrintPage += new PrintPageEventHandler(ImprimeDocumentoImagemNfce);
                // Print keeps raising PrintPage while the handler sets HasMorePages, so this one
                // call covers every page.
                prod.Print();

                log.Error($"teste impressao FIM =>{DateTime.Now.TimeOfDay}");
            }
            MonitorarFilaImpressao();
        }

        /// <summary>
        /// Lists the local print server's queues and picks the one whose FullName equals impressora
        /// exactly. For each job it spins until IsPrinting turns false. If no queue matches, it
        /// returns at once. Jobs not printing when checked are passed over. The calling thread is
        /// blocked throughout.
        /// </summary>
        public void MonitorarFilaImpressao()
        {
            PrintServer ps = new PrintServer();
            PrintQueueCollection pqc = ps.GetPrintQueues();
            foreach (PrintQueue pq in pqc)
            {
                if (pq.FullName.Equals(impressora))
                {
                    pq.Refresh();
                    foreach (PrintSystemJobInfo job in pq.GetPrintJobInfoCollection())
                    {
                        while (job.IsPrinting)
                        {
                            // PrintSystemJobInfo keeps the status it read until Refresh, so
                            // without this call IsPrinting would never change.
                            job.Refresh();
                        }
                    }
                }
            }
        }

        private void ImprimeTexto(object sender, PrintPageEventArgs e)
        {
            PrintDocument pd = (sender as PrintDocument);
            if (pd != null)
            {
                using (Font font = new Font("Lucida Sans Typewriter Regular", tamanho, FontStyle.Regular))
                {
                    using (SolidBrush pincel = new SolidBrush(Color.Black))
                    {
                        e.Graphics.DrawString(conteudo, font, pincel,
                              new RectangleF(0, 0, pd.DefaultPageSettings.PrintableArea.Width, pd.DefaultPageSettings.PrintableArea.Height));
                    }
                }
            }
        }

        /// <summary>
        /// Draws each record 10 points below the previous one, then the barcode 5 points lower and
        /// the QR image 45 points below the barcode at x 50. For example, 30 records leave linha at
        /// 300, so the barcode is drawn at 305 and the image at 350.
        /// </summary>
        private void ImprimeDocumentoImagemSat(object sender, PrintPageEventArgs e)
        {
            PrintDocument pd = (sender as PrintDocument);
            if (pd != null)
            {
                // Mono's printer graphics places text in points whatever the unit, so the images too.
                e.Graphics.PageUnit = GraphicsUnit.Point;
                Impressoes.Spooler clienteSpoler = new Impressoes.Spooler();
                clienteSpoler.SetNumeroColunas(40);
                string token = string.Empty;
                // Fills token by reference from the sale.
                clienteSpoler.GetClienteSpooler(ref token, venda, false, false);

                using (SolidBrush pincel = new SolidBrush(Color.Black))
                {
                    using (Bitmap bitmap = new Bitmap((int)Math.Truncate(imagem.Width * 2.5), 500))
                    {
                        using (Graphics g = Graphics.FromImage(bitmap))
                        {
                            var linha = 0;
                            foreach (var registro in conteudoImpressao)
                            {
                                e.Graphics.DrawString(registro.conteudo, registro.fonte, pincel,
                                     new RectangleF(0, linha, pd.DefaultPageSettings.PrintableArea.Width, pd.DefaultPageSettings.PrintableArea.Height));
                                linha += 10;
                            }
                            linha += 5;
                            e.Graphics.DrawImage(imagemCodigoBarras, 0, linha);
                            e.Graphics.DrawImage(imagem, 50, linha + 45);


                            // Moves below the QR image by its height plus 65, redraws the
                            // second-to-last and last records 10 apart, then redraws both images
                            // 15 lower. With fewer than two records the indexing throws
                            // ArgumentOutOfRangeException.
                            if (cancelamento)
                            {
                                linha += imagem.Height + 65;
                                e.Graphics.DrawString(conteudoImpressao[conteudoImpressao.Count - 2].conteudo, conteudoImpressao[conteudoImpressao.Count - 2].fonte, pincel,
                                     new RectangleF(0, linha, pd.DefaultPageSettings.PrintableArea.Width, pd.DefaultPageSettings.PrintableArea.Height));
                                linha += 10;
                                e.Graphics.DrawString(conteudoImpressao[conteudoImpressao.Count - 1].conteudo, conteudoImpressao[conteudoImpressao.Count - 1].fonte, pincel,
                                     new RectangleF(0, linha, pd.DefaultPageSettings.PrintableArea.Width, pd.DefaultPageSettings.PrintableArea.Height));
                                linha += 15;
                                e.Graphics.DrawImage(imagemCodigoBarras, 0, linha);
                                e.Graphics.DrawImage(imagem, 50, linha + 45);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Called once per page. While novaPagina is true it draws the body records, the QR image
        /// and the document data at x 124 beside it, then asks for another page. On the next call
        /// it draws conteudoImpressaoPosQRCode.
        /// </summary>
        private void ImprimeDocumentoImagemNfce(object sender, PrintPageEventArgs e)
        {
            PrintDocument pd = (sender as PrintDocument);
            if (pd != null)
            {
                Impressoes.Spooler clienteSpoler = new Impressoes.Spooler();
                clienteSpoler.SetNumeroColunas(40);
                string token = string.Empty;
                // A nonzero compensacao pushes the right-hand text down by compensacao × 4 points;
                // for example, 3 shifts it 12 points.
                var compensacao = clienteSpoler.GetClienteSpooler(ref token, venda, false, false);
                var novaLista = new List<Objetos.RegistroImpressaoSpool>();
                // Coordinates are in points from here on, so each 10-unit line step is 10/72 inch.
                e.Graphics.PageUnit = GraphicsUnit.Point;

                // Uses the fourth resolution the driver lists. If the driver lists fewer than
                // four, the current resolution is kept.
                if (e.PageSettings.PrinterSettings.PrinterResolutions.Count > 3)
                    e.PageSettings.PrinterResolution = e.PageSettings.PrinterSettings.PrinterResolutions[3];

                using (SolidBrush pincel = new SolidBrush(Color.Black))
                {
                    using (Bitmap bitmap = new Bitmap((int)Math.Truncate(imagem.Width * 2.5), 500))
                    {
                        using (Graphics g = Graphics.FromImage(bitmap))
                        {
                            var linha = 0;

                            // With an empty list nothing is drawn and HasMorePages stays false, so
                            // the job ends after this page.
                            if (conteudoImpressao.Count > 0)
                            {
                                // novaLista starts as a full copy, and each drawn record is
                                // removed from it. The loop enumerates the other list, so the
                                // removals keep the foreach valid. With 100 records the loop stops
                                // after drawing 71 (100 − 29 > 70), leaves 29 in novaLista and
                                // makes them the new conteudoImpressao.
                                if (novaPagina)
                                {
                                    novaLista = new List<Objetos.RegistroImpressaoSpool>();
                                    novaLista.AddRange(conteudoImpressao);
                                    foreach (var registro in conteudoImpressao)
                                    {
                                        e.Graphics.DrawString(registro.conteudo, registro.fonte, pincel,
                                             new RectangleF(0, linha, pd.DefaultPageSettings.PrintableArea.Width, pd.DefaultPageSettings.PrintableArea.Height));
                                        linha += 10;
                                        novaLista.Remove(registro);
                                        if ((conteudoImpressao.Count - novaLista.Count) > 70)
                                            break;
                                    }
                                    if ((conteudoImpressao.Count - novaLista.Count) > 70)
                                    {
                                        conteudoImpressao = novaLista;
                                        e.HasMorePages = true;
                                    }
                                }

                                // Draws whatever remains in novaLista right after the lines above,
                                // then the QR image at x 0 with the token to its right.
                                if (novaPagina)
                                {
                                    foreach (var registro in novaLista)
                                    {
                                        e.Graphics.DrawString(registro.conteudo, registro.fonte, pincel,
                                             new RectangleF(0, linha, pd.DefaultPageSettings.PrintableArea.Width, pd.DefaultPageSettings.PrintableArea.Height));
                                        linha += 10;
                                    }

                                    // Requests another page so that Print calls back for the
                                    // post-QR records.
                                    e.HasMorePages = true;
                                    linha += 5;
                                    e.Graphics.DrawImage(imagem, 0, linha);
                                    Font font = new Font("Lucida Sans Typewriter Regular", 6.25f, FontStyle.Regular);
                                    e.Graphics.DrawString($"{token}", font, pincel,
                                    new RectangleF(124, linha, pd.DefaultPageSettings.PrintableArea.Width, pd.DefaultPageSettings.PrintableArea.Height));
                                    linha += ocultarProtocoloAutorizacao ? 70 : 45;

                                    font = new Font("Lucida Sans Typewriter Regular", 6.5f, FontStyle.Regular);
                                    // The number is padded to nine digits, so 123 prints as
                                    // 000000123.
                                    e.Graphics.DrawString($"NFC-e nº: {venda.serieDocumento.numero.ToString().PadLeft(9, '0')} Série: {venda.serieDocumento.serie}\r\nEmissão: {venda.dataHoraEmissao.ToString("dd/MM/yyyy - HH:mm:ss")}", font, pincel,
                                        new RectangleF(124, compensacao == 0 ? linha : (linha + (compensacao * 4)), pd.DefaultPageSettings.PrintableArea.Width, pd.DefaultPageSettings.PrintableArea.Height));

                                    font = new Font("Arial", 7, FontStyle.Regular);
                                    linha += 25;
                                    if (ocultarProtocoloAutorizacao == false)
                                    {
                                        e.Graphics.DrawString($"Protocolo:{venda.protocoloAutorizacao}", font, pincel,
                                        new RectangleF(124, compensacao == 0 ? linha : (linha + (compensacao * 4)), pd.DefaultPageSettings.PrintableArea.Width, pd.DefaultPageSettings.PrintableArea.Height));
                                        font = new Font("Lucida Sans Typewriter Regular", 6.5f, FontStyle.Regular);
                                        linha += 15;
                                    }
                                    // The font is Arial 7 when the protocol line is hidden, and
                                    // Lucida 6.5 when it was printed just above.
                                    e.Graphics.DrawString($"Autorização:{Convert.ToDateTime(venda.dataAutorizacaoXml).ToString("dd/MM/yyyy HH:mm:ss")}", font, pincel,
                                        new RectangleF(124, compensacao == 0 ? linha : (linha + (compensacao * 4)), pd.DefaultPageSettings.PrintableArea.Width, pd.DefaultPageSettings.PrintableArea.Height));

                                    linha += 25;
                                    e.HasMorePages = true;
                                    // Clearing the flag sends the next call to the else branch,
                                    // which does not set HasMorePages and so ends the job. A later
                                    // Print on the same instance would start at that branch.
                                    novaPagina = false;
                                }
                                else
                                {
                                    foreach (var registro in conteudoImpressaoPosQRCode)
                                    {
                                        e.Graphics.DrawString(registro.conteudo, registro.fonte, pincel,
                                             new RectangleF(0, linha, pd.DefaultPageSettings.PrintableArea.Width, pd.DefaultPageSettings.PrintableArea.Height));
                                        linha += 12;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws every record 10 units apart on a single page without requesting further pages. An
        /// empty list gives a zero-width Bitmap, which the Bitmap constructor rejects with
        /// ArgumentException.
        /// </summary>
        private void ImprimeDocumento(object sender, PrintPageEventArgs e)
        {
            PrintDocument pd = (sender as PrintDocument);
            if (pd != null)
            {
                using (SolidBrush pincel = new SolidBrush(Color.Black))
                {
                    using (Bitmap bitmap = new Bitmap((conteudoImpressao.Count * 10), 400))
                    {
                        using (Graphics g = Graphics.FromImage(bitmap))
                        {
                            var linha = 0;
                            foreach (var registro in conteudoImpressao)
                            {
                                e.Graphics.DrawString(registro.conteudo, registro.fonte, pincel,
                                     new RectangleF(0, linha, pd.DefaultPageSettings.PrintableArea.Width, pd.DefaultPageSettings.PrintableArea.Height));
                                linha += 10;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// SAT with a barcode draws at (0,0), SAT without one at (50,0), and any other solution at
        /// (70,10).
        /// </summary>
        private void ImprimeQRCode(object sender, PrintPageEventArgs e)
        {
            if (sender is PrintDocument)
            {
                if (DradaRen.Objetos.Enums.TSolucao.SAT.Equals(tipoSolucao))
                {
                    if (codigoBarras)
                        e.Graphics.DrawImage(imagem, 0, 0);
                    else
                        e.Graphics.DrawImage(imagem, 50, 0);
                }
                else
                    e.Graphics.DrawImage(imagem, 70, 10);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets only the form's size, name and title; no controls are added.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(743, 282);
            this.Name = "FrmImpressao";
            this.Text = "FrmImpressao";
            this.ResumeLayout(false);
        }
    }
}
