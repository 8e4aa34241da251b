/*
 * Tests the sales tabs of FrmPrincipal against sales that are already stored. Each test fires the
 * form's event handlers by name and answers each dialog through a pair of form name and action. It
 * then checks the outcome through the services (VendaService, InutilizacaoService,
 * ParametroService), the mail drop folder and files written to disk. All tests share one
 * BancoVendas fixture, so each test first creates its own sale and picks it out by id instead of
 * relying on the grid being empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DradaRen.Entidades;
using DradaRen.Persistencia.Servicos;
using DradaRen.Solucao;
using SelneVex.Formularios;
using Xunit;
using Xunit.Abstractions;
using static SelneVex.Tests.Vendas;

namespace SelneVex.Tests
{
    /// <summary>
    /// As abas de vendas do SelneVex sobre vendas NFC-e feitas pelo DradaRen, contra a SEFAZ e o SMTP substitutos.
    /// Sem licença os painéis ficam desligados; os eventos são chamados diretamente, como atrás da portaria.
    /// </summary>
    public class VendasTests : IClassFixture<BancoVendas>
    {
        /// <summary>
        /// Receives one line per Acao call, so a failing test shows which steps ran and which
        /// dialogs each step produced.
        /// </summary>
        private readonly ITestOutputHelper saida;

        public VendasTests(ITestOutputHelper saida)
        {
            this.saida = saida;
        }

        /// <summary>
        /// Fires the handler named by evento on form through Dialogos. Each entry in respostas
        /// pairs a dialog's form name with the action to run when that dialog appears. The returned
        /// strings are what the tests match against form names (StartsWith) and message text
        /// (Contains).
        /// </summary>
        private List<string> Acao(string passo, Form form, string evento, params (string, Action<Form>)[] respostas)
        {
            List<string> vistos = Dialogos(() => Evento(form, evento), respostas);
            saida.WriteLine("{0}: {1}", passo, string.Join(" | ", vistos));
            return vistos;
        }

        /// <summary>
        /// Lists only the "new" subfolder of the mail folder. Callers take this snapshot before
        /// sending and later compare against it, so mail from earlier steps or tests is not
        /// counted.
        /// </summary>
        private static string[] Emails() => Directory.GetFiles(Path.Combine(BancoVendas.PastaEmails, "new"));

        /// <summary>
        /// Polls up to 50 times, with a 100 ms pause after each pass that finds nothing, which is
        /// about 5 seconds in total. It returns the full text of the first new file that mentions
        /// destinatario, or null if none turns up in time.
        /// </summary>
        private static string EmailPara(string[] antes, string destinatario)
        {
            for (int i = 0; i < 50; i++, System.Threading.Thread.Sleep(100))
                foreach (string arquivo in Emails().Except(antes))
                    if (File.ReadAllText(arquivo).Contains(destinatario))
                        return File.ReadAllText(arquivo);
            return null;
        }

        /// <summary>
        /// Walks one authorized sale through consult, detail, reprint, email, SEFAZ key query,
        /// resend and resolve, checking that it stays authorized.
        /// </summary>
        [Fact]
        public void J27ConsultaDetalheReimpressaoEmailChaveReenvioEResolucao()
        {
            Venda venda = Vender(12.50m);
            using (FrmPrincipal principal = AbrirPrincipal())
            {
                DataGridView grade = Campo<DataGridView>(principal, "grdVendas");
                // Filters on the authorized status so that the freshly sold sale appears in the
                // grid after consulting.
                Campo<ComboBox>(principal, "cbxConsultaVendaStatus").SelectedItem = "Autorizado";
                Acao("Consultar", principal, "btnVendaConsultar_Click");
                Assert.Contains(grade.Rows.Cast<DataGridViewRow>(), l => ((Venda)l.DataBoundItem).id == venda.id);
                // The sale is selected again before every later action, so each step starts from
                // the same row whatever the previous handler left selected.
                Selecionar(grade, v => v.id == venda.id);
                // Selecting a row fills the key text box with the sale's access key.
                Assert.Equal(venda.chaveAutorizacao, Campo<TextBox>(principal, "txbVendaChave").Text);

                // Double-clicking opens the detail form; the check only requires that its name
                // appears among the dialogs seen.
                Assert.Contains(Acao("Detalhar", principal, "grdVendas_DoubleClick"), d => d.StartsWith(nameof(FrmDetalhamentoVenda)));

                Selecionar(grade, v => v.id == venda.id);
                // The print-copies dialog is answered by turning on the consumer copy and
                // confirming.
                Acao("Reimprimir", principal, "btnVendaImpressao_Click", (nameof(FrmImprimirVias), f =>
                {
                    Campo<CheckBox>(f, "togViaConsumidor").Checked = true;
                    Evento(f, "btnViaConfirmar_Click");
                }));

                // Snapshot taken before sending, so that EmailPara only looks at the message this
                // step produces.
                string[] antes = Emails();
                Selecionar(grade, v => v.id == venda.id);
                List<string> email = Acao("Enviar email", principal, "btnVendaEnviarEmail_Click", (nameof(FrmEmailVenda), f =>
                {
                    Campo<TextBox>(f, "txbEmail").Text = "cliente@teste.com.br";
                    Evento(f, "btnConfirmar_Click");
                }));
                Assert.NotNull(EmailPara(antes, "cliente@teste.com.br"));

                // Assigned inside the dialog's action, because the return text can only be read
                // while FrmConsultaChave is open.
                string xml = null;
                Acao("Consultar chave", principal, "btnConsultarChave_Click", (nameof(FrmConsultaChave), f =>
                {
                    Evento(f, "btnConfirmar_Click");
                    xml = Campo<TextBox>(f, "txbRetorno").Text;
                    f.Close();
                }));
                saida.WriteLine(xml);
                Assert.Contains("<chNFe>" + venda.chaveAutorizacao + "</chNFe>", xml);
                // In the NF-e standard, cStat 100 means the use of the invoice is authorized.
                Assert.Contains("<cStat>100</cStat>", xml);

                Selecionar(grade, v => v.id == venda.id);
                Acao("Reenviar", principal, "btnReenviarVenda_Click");
                Selecionar(grade, v => v.id == venda.id);
                Acao("Resolver", principal, "btnResolverNota_Click");
                // Reads the sale back from the database; after resend and resolve it must still
                // carry status 100.
                Assert.Equal("100", new VendaService().Obter(venda.id).codigoStatus);
            }
        }

        /// <summary>
        /// Covers the empty-grid guard, cancellation with justification checking, and voiding a
        /// single unused number.
        /// </summary>
        [Fact]
        public void J27CancelamentoComJustificativaEInutilizacaoDeFaixa()
        {
            Venda venda = Vender(8.00m);
            using (FrmPrincipal principal = AbrirPrincipal())
            {
                // Grade ainda ligada só ao tipo (nenhuma consulta feita): o clique no cabeçalho ordena uma lista vazia.
                Campo<BindingSource>(principal, "vendaBindingSource").DataSource = typeof(Venda);
                // Column index 1 and row index -1 address a column header, which is what triggers
                // sorting rather than row selection.
                Evento(principal, "grdVendas_ColumnHeaderMouseClick", new DataGridViewCellMouseEventArgs(1, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
                // Sem venda na grade, cancelar só avisa.
                Assert.Empty(Campo<BindingSource>(principal, "vendaBindingSource").List);
                Assert.Contains(Acao("Cancelar sem venda", principal, "btnCancelarVenda_Click"), d => d.Contains("Selecione uma venda"));

                Acao("Consultar", principal, "btnVendaConsultar_Click");
                Selecionar(Campo<DataGridView>(principal, "grdVendas"), v => v.id == venda.id);
                // Counts how often FrmJustificativaCancelamento's action runs, so the first pass
                // leaves the text empty and the second fills it.
                int tentativas = 0;
                List<string> cancelamento = Acao("Cancelar", principal, "btnCancelarVenda_Click", (nameof(FrmJustificativaCancelamento), f =>
                {
                    // Primeiro sem justificativa (a janela avisa e fica), depois com uma válida.
                    Campo<TextBox>(f, "txbJustificativa").Text = tentativas++ == 0 ? "" : "Cancelamento por erro de digitacao";
                    Evento(f, "btnConfirmar_Click");
                }));
                Assert.Contains(cancelamento, d => d.Contains("Justificativa não preenchida"));
                // 135 is the NF-e status for an event that was registered and linked to the
                // invoice, here the cancellation.
                Assert.Equal("135", new VendaService().Obter(venda.id).codigoStatus);

                // A number 50 past the sale's own, used as both start and end. For example, sale
                // number 7 gives the range 57 to 57.
                long numero = venda.serieDocumento.numero + 50;
                Acao("Inutilizar faixa", principal, "btnVendaInutilizar_Click", (nameof(FrmInutiliza), f =>
                {
                    Campo<TextBox>(f, "txbNumeroInicial").Text = numero.ToString();
                    Campo<TextBox>(f, "txbNumeroFinal").Text = numero.ToString();
                    ComboBox pdvs = Campo<ComboBox>(f, "cbxNumeroPdv");
                    // The PDV must be the fixture's Pdv, the same one the range number was derived
                    // from.
                    pdvs.SelectedItem = pdvs.Items.Cast<DradaRen.Objetos.Pdv>().First(p => p.id == Pdv);
                    Campo<TextBox>(f, "txbJustificativa").Text = "Numeracao pulada por falha no sistema";
                    Evento(f, "btnConfirmar_Click");
                }), ("MessageBoxForm", f => f.Close()));
                // Takes the last of today's voids as the one just made, since the fixture's data
                // is shared.
                Inutilizacao inutilizacao = new InutilizacaoService().Listar(DateTime.Today, DateTime.Today).Last();
                saida.WriteLine(inutilizacao.xml);
                Assert.Contains("<nNFIni>" + numero + "</nNFIni>", inutilizacao.xml);
                // 102 is the NF-e status for a number void that was accepted.
                Assert.Contains("<cStat>102</cStat>", inutilizacao.xml);
            }
        }

        [Fact]
        public void J28PendenciasInutilizadasConfirmacaoPagamentoEExtratoDoDia()
        {
            // Returns a sale left without a status, which is what makes it appear among the
            // pending voids.
            Venda aberta = CanceladaPendente();
            Assert.Null(aberta.codigoStatus);

            using (FrmPrincipal principal = AbrirPrincipal())
            {
                Acao("Pendências", principal, "btnConsultarPendenciaInutilizacao_Click");
                Assert.Contains(Campo<BindingSource>(principal, "inutilizacaoBindingSource").List.Cast<Venda>(), v => v.id == aberta.id);
                // The confirmation box is answered by clicking Yes or Sim, ignoring the &
                // accelerator mark. If neither button exists it is simply closed.
                Acao("Inutilizar pendências", principal, "btnInutilizacaoExecutar_Click", ("MessageBoxForm", f =>
                {
                    Button sim = f.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Yes" || b.Text.Replace("&", "") == "Sim");
                    if (sim != null) sim.PerformClick(); else f.Close();
                }));
                // The pending sale itself now carries 102, so the void applies to its number.
                Assert.Equal("102", new VendaService().Obter(aberta.id).codigoStatus);

                // Confirmação de pagamento: nenhuma venda NFC-e espera confirmação; confirmar sem seleção só avisa.
                Acao("Pesquisar pagamentos", principal, "btnConfPagamentoPesquisar_Click");
                Assert.Empty(Campo<BindingSource>(principal, "ConfPagamentoVendasbindingSource").List);
                Assert.Contains(Acao("Confirmar sem venda", principal, "btnConfPagamentoConfirmacao_Click"), d => d.Contains("Selecione uma venda"));

                ComboBox pdvFechamento = Campo<ComboBox>(principal, "cbxPdvFechamento");
                // Index -1 clears the selection, so the statement handler must refuse without a
                // PDV.
                pdvFechamento.SelectedIndex = -1;
                Assert.Contains(Acao("Extrato sem PDV", principal, "btnImprimirExtratoFechamento_Click"), d => d.Contains("Selecione um PDV"));
                pdvFechamento.SelectedItem = pdvFechamento.Items.OfType<DradaRen.Objetos.Pdv>().First(p => p.id == Pdv);
                // Only checks that printing the day statement for a chosen PDV runs without an
                // unanswered dialog or exception.
                Acao("Extrato do dia", principal, "btnImprimirExtratoFechamento_Click");
            }
        }

        /// <summary>
        /// Covers the accountant settings, the PDF report with and without a PDV, and the emailed
        /// XML file.
        /// </summary>
        [Fact]
        public void J29ContabilistaSalvaRelatorioPdfEArquivoXmlPorEmail()
        {
            CanceladaPendente();
            // A fresh folder for each run, so that an old report cannot satisfy the File.Exists
            // checks.
            string pasta = Path.Combine(Path.GetTempPath(), "contabilista-" + Guid.NewGuid().ToString("N"));
            // A subpasta CONTABILISTA é criada na instalação (criar_banco.sh); o DradaRen não a cria.
            Directory.CreateDirectory(Path.Combine(pasta, "CONTABILISTA"));
            using (FrmPrincipal principal = AbrirPrincipal())
            {
                Campo<TextBox>(principal, "txbContabilistaDiretorio").Text = pasta;
                Campo<TextBox>(principal, "txbContabilistaEmail").Text = "invalido";
                Assert.Contains(Acao("Salvar email inválido", principal, "btnContabilistaSalvar_Click"), d => d.Contains("inválido"));
                // An invalid email rejects the whole save, so the directory parameter must not
                // hold the new folder.
                Assert.NotEqual(pasta + "\\", new ParametroService().ObterValor(MineTra.Constantes.PARAMETRO_DIRETORIO_CONTABILISTA));

                Campo<TextBox>(principal, "txbContabilistaEmail").Text = "contador@teste.com.br";
                Campo<TextBox>(principal, "txtEmailCopia").Text = "copia@teste.com.br";
                Acao("Salvar", principal, "btnContabilistaSalvar_Click");
                // The stored directory gets a trailing backslash appended to the folder typed.
                Assert.Equal(pasta + "\\", new ParametroService().ObterValor(MineTra.Constantes.PARAMETRO_DIRETORIO_CONTABILISTA));
                Assert.Equal("contador@teste.com.br", new ParametroService().ObterValor(MineTra.Constantes.PARAMETRO_EMAIL_CONTABILISTA));

                Assert.Contains(Acao("Relatório", principal, "btnGerarRelatorio_Click"), d => d.StartsWith(nameof(FrmRelatorio)));
                // The report is named after its start and end dates, both today here, formatted
                // day.month.year and joined by a dash.
                string pdf = Path.Combine(pasta, DateTime.Today.ToString("dd.MM.yyyy") + "-" + DateTime.Today.ToString("dd.MM.yyyy") + ".pdf");
                Assert.True(File.Exists(pdf), pdf);
                // Checks the file header rather than only its existence, so an empty or text file
                // fails.
                Assert.StartsWith("%PDF", File.ReadAllText(pdf));
                // O relatório de um PDV tem o seu número no nome e não substitui o de todos.
                ComboBox pdvContabilista = Campo<ComboBox>(principal, "cbxContabilistaPDV");
                pdvContabilista.SelectedItem = pdvContabilista.Items.OfType<DradaRen.Objetos.Pdv>().First(p => p.id == Pdv);
                Acao("Relatório do PDV", principal, "btnGerarRelatorio_Click");
                // The PDV report adds "-PDV" plus the PDV id before the extension, leaving the
                // all-PDV file in place.
                Assert.True(File.Exists(pdf.Replace(".pdf", "-PDV" + Pdv + ".pdf")));

                string[] antes = Emails();
                // Generating the file also emails it. The message sent to the accountant's address
                // must mention a name starting with "Vendas_".
                Acao("Gerar arquivo", principal, "btnContabilistaGerar_Click");
                saida.WriteLine(string.Join(", ", Directory.GetFiles(pasta, "*", SearchOption.AllDirectories)));
                string email = EmailPara(antes, "contador@teste.com.br");
                Assert.NotNull(email);
                Assert.Contains("Vendas_", email);
            }
        }
    }
}
