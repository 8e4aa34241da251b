/*
 * Builds, line by line, the text a spool printer prints for NFC-e and SAT receipts, pre-sales,
 * card vouchers, managerial reports, daily summaries and a test page. Each public Get method calls
 * Iniciar to empty the shared registros buffer, appends lines through the Adicionar helpers, and
 * ends with Finalizar, which returns a copy of the buffer. Because every call reuses that one
 * buffer, a single instance must not build two documents at the same time. All layout follows
 * numeroColunas: Quebrar wraps text to that width and Colunas puts left and right text on one line
 * of exactly that width. GetClienteSpooler returns a plain string instead of records.
 */
using DradaRen.Entidades;
using DradaRen.Objetos;
using DradaRen.Objetos.Enums;
using DradaRen.Objetos.Vos;
using DrabeTo.Objetos;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace DrabeTo.Impressoes
{
    /// <summary>
    /// Lays out the lines of each print for the spool printer (FrmImpressao draws them one under
    /// the other). Text columns are filled to numeroColunas characters.
    /// </summary>
    public class Spooler
    {
        /// <summary>
        /// Lines are aligned only by padding with spaces, which works because every character of
        /// this typewriter face has the same width.
        /// </summary>
        private const string FONTE = "Lucida Sans Typewriter Regular";

        /// <summary>
        /// Default width. SetNumeroColunas is the only way to change it.
        /// </summary>
        private int numeroColunas = 48;
        /// <summary>
        /// Every record shares one of these two Font instances, so the records returned hold
        /// references to them.
        /// </summary>
        private readonly Font fonteNormal = new Font(FONTE, 6.5f, FontStyle.Regular);
        private readonly Font fonteNegrito = new Font(FONTE, 6.5f, FontStyle.Bold);

        /// <summary>
        /// Shared by every Get method; Iniciar empties it and Finalizar copies it.
        /// </summary>
        private readonly List<RegistroImpressaoSpool> registros = new List<RegistroImpressaoSpool>();

        public void SetNumeroColunas(int numeroColunas)
        {
            // Zero or a negative width is ignored and the previous width stays.
            if (numeroColunas > 0)
                this.numeroColunas = numeroColunas;
        }

        #region Consumidor

        /// <summary>
        /// Writes in token the consumer block printed beside the NFC-e QR code, cut to
        /// numeroColunas per line, and returns how many lines it has beyond the first.
        /// incluirEndereco adds the consumer's address; viaEstabelecimento names the copy.
        /// </summary>
        public int GetClienteSpooler(ref string token, Venda venda, bool incluirEndereco, bool viaEstabelecimento)
        {
            var linhas = new List<string>();
            VendaCliente cliente = venda?.cliente;

            // A null sale, a null customer or a blank CPF/CNPJ all print the same single line.
            if (cliente == null || string.IsNullOrWhiteSpace(cliente.cpfCnpj))
            {
                linhas.Add("CONSUMIDOR NÃO IDENTIFICADO");
            }
            else
            {
                // More than 11 characters is labelled CNPJ, otherwise CPF; for example, 14 digits
                // give "CNPJ" and 11 give "CPF".
                linhas.AddRange(Quebrar($"CONSUMIDOR - {(cliente.cpfCnpj.Length > 11 ? "CNPJ" : "CPF")} {cliente.cpfCnpj}"));
                if (!string.IsNullOrWhiteSpace(cliente.nomeRazao))
                    linhas.AddRange(Quebrar(cliente.nomeRazao));
                // The address needs both the flag and a non-blank street. A null numero or bairro
                // is interpolated as empty text.
                if (incluirEndereco && !string.IsNullOrWhiteSpace(cliente.endereco))
                    linhas.AddRange(Quebrar($"{cliente.endereco}, {cliente.numero} {cliente.bairro}"));
            }

            if (viaEstabelecimento)
                linhas.Add("Via Estabelecimento");

            token = string.Join("\r\n", linhas);
            // Counts only the lines after the first. For example, an unidentified consumer on the
            // establishment copy gives 2 lines and returns 1.
            return linhas.Count - 1;
        }

        #endregion

        #region Venda

        /// <summary>
        /// NFC-e receipt lines drawn before the QR code.
        /// </summary>
        public List<RegistroImpressaoSpool> GetVendaNfceSpooler(Venda venda, DetalhamentoVO detalhamento, bool cancelamento)
        {
            // Order is the printed order: header, title, status notices, items, totals, payments,
            // then the consultation data and the key.
            Iniciar();
            AdicionarCabecalho(detalhamento.empresa);
            AdicionarCentro("Documento Auxiliar da Nota Fiscal de Consumidor Eletrônica", true);
            if (cancelamento)
                AdicionarCentro("NFC-e CANCELADA", true);
            if (venda.emitidoHomologacao)
                AdicionarCentro("EMITIDA EM AMBIENTE DE HOMOLOGAÇÃO - SEM VALOR FISCAL", true);
            if (venda.emitidoContingencia)
                AdicionarCentro("EMITIDA EM CONTINGÊNCIA", true);
            AdicionarItens(venda);
            AdicionarTotais(venda);
            AdicionarPagamentos(venda);
            AdicionarSeparador();
            AdicionarCentro("Consulte pela Chave de Acesso em", true);
            // A null URL becomes empty, and AdicionarCentro adds no line for blank text.
            AdicionarCentro(detalhamento.urlSefaz ?? string.Empty);
            AdicionarChave(venda.chaveAutorizacao);
            if (cancelamento)
                AdicionarCentro($"Protocolo de Cancelamento {venda.protocoloCancelamento}");
            AdicionarSeparador();
            return Finalizar();
        }

        /// <summary>
        /// NFC-e lines drawn after the QR code (second page): taxes, messages and the copy.
        /// </summary>
        public List<RegistroImpressaoSpool> GetVendaNfcePosQRCodeSpooler(Venda venda, TViaImpressao via)
        {
            Iniciar();
            AdicionarColunas("Tributos Totais Incidentes (Lei 12.741/2012)", FormatarValor(venda.valorAproximadoTributos));
            // Null or blank texts add no line, so absent information is simply skipped.
            AdicionarTexto(venda.fonteTributos);
            AdicionarTexto(venda.informacaoComplementar);
            AdicionarTexto(venda.observacao);
            // Any copy other than ESTABELECIMENTO is printed as the consumer copy.
            AdicionarCentro(via == TViaImpressao.ESTABELECIMENTO ? "Via Estabelecimento" : "Via Consumidor", true);
            return Finalizar();
        }

        /// <summary>
        /// SAT CF-e extract lines. With cancelamento the last two lines are the cancellation's
        /// number and key, which FrmImpressao repeats under the QR code.
        /// </summary>
        public List<RegistroImpressaoSpool> GetVendaSatSpooler(Venda venda, DetalhamentoVO detalhamento, bool cancelamento)
        {
            Iniciar();
            AdicionarCabecalho(detalhamento.empresa);
            // The extract number is padded to 6 digits; for example, 123 prints as "000123".
            AdicionarCentro($"Extrato No. {venda.numeroCFe.ToString().PadLeft(6, '0')}", true);
            AdicionarCentro("CUPOM FISCAL ELETRÔNICO - SAT", true);
            if (venda.emitidoHomologacao)
                AdicionarCentro("= T E S T E =", true);
            // When there is no customer, the label is printed with nothing after it.
            AdicionarTexto($"CPF/CNPJ do Consumidor: {venda.cliente?.cpfCnpj}");
            AdicionarItens(venda);
            AdicionarTotais(venda);
            AdicionarPagamentos(venda);
            AdicionarColunas("Tributos Totais Incidentes (Lei 12.741/2012)", FormatarValor(venda.valorAproximadoTributos));
            AdicionarTexto(venda.observacao);
            AdicionarSeparador();
            AdicionarCentro($"SAT No. {detalhamento.numeroSerie}", true);
            AdicionarCentro(venda.dataHoraEmissao.ToString("dd/MM/yyyy - HH:mm:ss"));
            AdicionarChave(venda.chaveAutorizacao);
            // Added last so that the cancellation number and key are the final two lines.
            if (cancelamento)
            {
                AdicionarCentro("DADOS DO CUPOM FISCAL ELETRÔNICO DE CANCELAMENTO", true);
                AdicionarCentro($"Extrato No. {venda.numeroCfeCancelamento.ToString().PadLeft(6, '0')}", true);
                AdicionarChave(venda.chaveCancelamento);
            }
            return Finalizar();
        }

        /// <summary>
        /// Pre-sale (not a fiscal document). venda carries the pre-sale as DradaRen builds it:
        /// identificacaoObservacaoFisco holds its number and dataAutorizacaoXml its date.
        /// </summary>
        public List<RegistroImpressaoSpool> GetPreVendaSpooler(Venda venda, DetalhamentoVO detalhamento, string via)
        {
            Iniciar();
            AdicionarCabecalho(detalhamento.empresa);
            AdicionarCentro("PRÉ-VENDA", true);
            AdicionarCentro("NÃO É DOCUMENTO FISCAL", true);
            // The date goes in the right column, so a long number on the left is cut to leave room
            // for it.
            AdicionarColunas($"Nº {venda.identificacaoObservacaoFisco}", venda.dataAutorizacaoXml);
            AdicionarTexto($"Vendedor: {venda.nomeVendedor}");
            if (venda.cliente != null)
                AdicionarTexto($"Cliente: {venda.cliente.cpfCnpj} {venda.cliente.nomeRazao}");
            AdicionarItens(venda);
            AdicionarTotais(venda);
            AdicionarTexto(venda.mensagemPv);
            AdicionarTexto(venda.observacao);
            AdicionarTexto(venda.observacaoDavPv);
            // A blank via adds no line.
            AdicionarCentro(via, true);
            return Finalizar();
        }

        #endregion

        #region Relatórios

        public List<RegistroImpressaoSpool> GetPaginaTesteSpooler(Impressora impressora, DetalhamentoVO detalhamento)
        {
            Iniciar();
            // detalhamento and impressora may be null here; the header is then skipped and the
            // printer fields print empty.
            AdicionarCabecalho(detalhamento?.empresa);
            AdicionarCentro("PÁGINA DE TESTE", true);
            AdicionarColunas("Impressora", impressora?.porta);
            AdicionarColunas("Fabricante", impressora?.fabricante);
            AdicionarColunas("Modelo", impressora?.modelo.ToString());
            AdicionarColunas("Colunas", numeroColunas.ToString());
            AdicionarColunas("Data/Hora", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));
            // A row exactly numeroColunas wide, so it is never wrapped and shows whether the
            // chosen width fits the paper.
            AdicionarTexto(new string('0', numeroColunas));
            return Finalizar();
        }

        /// <summary>
        /// Credit/debit voucher (CCD) of a payment linked to the last sale.
        /// </summary>
        public List<RegistroImpressaoSpool> GetComprovantePagamentoSpooler(Venda venda, DetalhamentoVO detalhamento)
        {
            // documentoVinculado is used without a null check, so it must be set for this call.
            DocumentoVinculado ccd = detalhamento.documentoVinculado;
            Iniciar();
            AdicionarCabecalho(detalhamento.empresa);
            AdicionarCentro("COMPROVANTE DE CRÉDITO OU DÉBITO", true);
            if (ccd.reimpressao)
                AdicionarCentro("REIMPRESSÃO", true);
            AdicionarColunas($"COO: {ccd.coo}", $"CDC: {ccd.cdc}");
            AdicionarColunas("Documento", venda?.numeroDocumento);
            AdicionarColunas("Forma de pagamento", ccd.formaPagamento);
            AdicionarColunas("Valor R$", FormatarValor(ccd.valorPagamento));
            AdicionarColunas("Parcelas", ccd.quantidadeParcelas.ToString());
            AdicionarSeparador();
            // Each line of the acquirer's text is wrapped separately; a null list prints nothing.
            foreach (var linha in ccd.conteudoImpressao ?? new List<string>())
                AdicionarTexto(linha);
            return Finalizar();
        }

        /// <summary>
        /// Managerial report (RG): each record has one, two (left/right) or three
        /// (left/centre/right) columns.
        /// </summary>
        public List<RegistroImpressaoSpool> GetRelatorioGerencialSpooler(DetalhamentoVO detalhamento)
        {
            DocumentoVinculado rg = detalhamento.documentoVinculado;
            Iniciar();
            AdicionarCabecalho(detalhamento.empresa);
            AdicionarCentro("RELATÓRIO GERENCIAL", true);
            AdicionarCentro(rg.tituloRelatorio, true);
            AdicionarColunas($"COO: {rg.coo}", rg.emissao.ToString("dd/MM/yyyy HH:mm:ss"));
            AdicionarColunas($"GNF: {rg.gnf}  GRG: {rg.grg}", $"CER: {rg.cer}");
            AdicionarSeparador();
            foreach (var registro in rg.registros ?? new List<RegistroImpressaoVO>())
            {
                var colunas = registro.colunas ?? new List<string>();
                // Columns after the third are dropped, and a record with no columns prints
                // nothing.
                if (colunas.Count >= 3)
                    AdicionarColunas(colunas[0], colunas[1], colunas[2]);
                else if (colunas.Count == 2)
                    AdicionarColunas(colunas[0], colunas[1]);
                else if (colunas.Count == 1)
                    AdicionarTexto(colunas[0]);
            }
            return Finalizar();
        }

        /// <summary>
        /// Daily summary: "REDUÇÃO Z" for a closed movement, "LEITURA X" for an open one.
        /// </summary>
        public List<RegistroImpressaoSpool> GetReducaoZSpooler(ImpressaoVO impressaoVO)
        {
            // movimentoDiario is read without a null check, while missing totals and counters
            // become empty objects that print zeros.
            MovimentoDiario movimento = impressaoVO.movimentoDiario;
            TotaisVO totais = impressaoVO.totais ?? new TotaisVO();
            Contadores contadores = movimento.contadores ?? new Contadores();

            Iniciar();
            AdicionarCabecalho(impressaoVO.detalhamento?.empresa);
            // RealizadoFechamento decides both the title and whether the closing date is printed,
            // which is read through .Value only in that case.
            AdicionarCentro(movimento.RealizadoFechamento() ? "REDUÇÃO Z" : "LEITURA X", true);
            AdicionarColunas("PDV", impressaoVO.numeroPdv.ToString());
            AdicionarColunas("Movimento", movimento.dataAbertura.ToString("dd/MM/yyyy"));
            if (movimento.RealizadoFechamento())
                AdicionarColunas("Fechamento", movimento.dataFechamento.Value.ToString("dd/MM/yyyy HH:mm:ss"));
            AdicionarSeparador();
            AdicionarCentro("CONTADORES", true);
            AdicionarColunas("COO inicial/final", $"{contadores.cooFiscalInicial}/{contadores.cooFiscalFinal}");
            AdicionarColunas("CRZ", contadores.crz.ToString());
            AdicionarColunas("CRO", contadores.cro.ToString());
            AdicionarColunas("CCF", contadores.ccf.ToString());
            AdicionarColunas("CDC", contadores.cdc.ToString());
            AdicionarColunas("GNF", contadores.gnf.ToString());
            AdicionarColunas("GRG", contadores.grg.ToString());
            AdicionarSeparador();
            AdicionarCentro("TOTALIZADORES", true);
            AdicionarColunas("GT inicial", FormatarValor(movimento.gtInicial));
            AdicionarColunas("GT final", FormatarValor(movimento.gtFinal));
            AdicionarColunas("Venda bruta", FormatarValor(movimento.vendaBruta));
            // A missing sales total prints as 0,00 instead of failing.
            AdicionarColunas("Vendas (bruto)", FormatarValor(totais.totaisVendasMovimento?.valorBruto ?? 0));
            AdicionarColunas("Vendas (líquido)", FormatarValor(totais.totaisVendasMovimento?.valorLiquido ?? 0));
            if (movimento.icms != null)
            {
                AdicionarColunas("Cancelamentos ICMS", FormatarValor(movimento.icms.valorCancelamento));
                AdicionarColunas("Descontos ICMS", FormatarValor(movimento.icms.valorDesconto));
                AdicionarColunas("Acréscimos ICMS", FormatarValor(movimento.icms.valorAcrescimo));
                AdicionarColunas("Isento", FormatarValor(movimento.icms.valorIsento));
                AdicionarColunas("Não incidência", FormatarValor(movimento.icms.valorNaoIncidente));
                AdicionarColunas("Substituição tributária", FormatarValor(movimento.icms.valorSubstituicao));
            }
            foreach (var aliquota in movimento.aliquotas ?? new List<AliquotaMovimentoDiario>())
                AdicionarColunas($"Alíquota {aliquota.aliquota?.valor.ToString("N2")}%", FormatarValor(aliquota.baseCalculo));
            AdicionarSeparador();
            AdicionarCentro("MEIOS DE PAGAMENTO", true);
            // Entries are grouped by the registered payment description, falling back to
            // descricaoFormaPagamento, and summed per group; for example, two cash entries of
            // 10,00 and 5,50 print one line of 15,50.
            foreach (var forma in (totais.totaisFormasPagamento ?? new List<VendaFinanceiro>()).GroupBy(x => x.formaPagamento?.descricao ?? x.descricaoFormaPagamento))
                AdicionarColunas(forma.Key, FormatarValor(forma.Sum(x => x.valor)));
            AdicionarSeparador();
            AdicionarCentro("NÃO FISCAIS", true);
            foreach (var totalizador in totais.totaisNaoFiscais ?? new List<TotalizadorNaoFiscal>())
                AdicionarTexto(totalizador.descricao);
            AdicionarColunas("Sangria", FormatarValor(totais.totalSangriaSuprimento?.totalSangria ?? 0));
            AdicionarColunas("Suprimento", FormatarValor(totais.totalSangriaSuprimento?.totalSuprimento ?? 0));
            return Finalizar();
        }

        #endregion

        #region Linhas

        private void Iniciar()
        {
            registros.Clear();
        }

        private List<RegistroImpressaoSpool> Finalizar()
        {
            // A copy, so the next Iniciar cannot empty a list already handed to the caller.
            return new List<RegistroImpressaoSpool>(registros);
        }

        private void AdicionarCabecalho(Empresa empresa)
        {
            // Without a company, neither the header nor its separator is printed.
            if (empresa == null)
                return;

            // The trade name is printed in bold when present; otherwise the corporate name takes
            // its place and so appears twice.
            AdicionarCentro(string.IsNullOrWhiteSpace(empresa.nomeFantasia) ? empresa.razaoSocial : empresa.nomeFantasia, true);
            AdicionarCentro(empresa.razaoSocial);
            AdicionarCentro(empresa.enderecoFormatado);
            AdicionarCentro($"CNPJ: {empresa.cnpj}   IE: {empresa.inscricaoEstadual}   IM: {empresa.inscricaoMunicipal}");
            AdicionarSeparador();
        }

        private void AdicionarItens(Venda venda)
        {
            AdicionarSeparador();
            AdicionarColunas("# Código Descrição", "Qtd Un x Vl Unit  Vl Total");
            foreach (VendaItem item in venda.itens ?? new List<VendaItem>())
            {
                // The item order is padded to 3 digits; for example, 7 prints as "007".
                AdicionarTexto($"{item.ordem.ToString().PadLeft(3, '0')} {item.codigo} {item.descricao}");
                // Cancelled items are still listed, with a marker in the left column. The quantity
                // uses "0.###", so 2 prints as "2" and fractional quantities show up to three
                // decimals.
                AdicionarColunas(item.cancelado ? "  CANCELADO" : string.Empty,
                    $"{item.quantidade.ToString("0.###")} {item.unidade} x {FormatarValor(item.valorUnitario)}  {FormatarValor(item.valorBruto)}");
            }
            AdicionarSeparador();
        }

        private void AdicionarTotais(Venda venda)
        {
            // Cancelled items are not counted.
            AdicionarColunas("Qtde. total de itens", (venda.itens ?? new List<VendaItem>()).Count(x => !x.cancelado).ToString());
            AdicionarColunas("Valor total R$", FormatarValor(venda.totalItensVenda));
            // Discount and surcharge lines appear only when their value is positive.
            if (venda.totalDescontos > 0)
                AdicionarColunas("Desconto R$", FormatarValor(venda.totalDescontos));
            if (venda.valorAcrescimo > 0)
                AdicionarColunas("Acréscimo R$", FormatarValor(venda.valorAcrescimo));
            // Built with Colunas and Adicionar directly because AdicionarColunas always uses the
            // regular font, and this line must be bold.
            Adicionar(Colunas("Valor a Pagar R$", FormatarValor(venda.totalLiquido)), true);
        }

        private void AdicionarPagamentos(Venda venda)
        {
            AdicionarColunas("FORMA PAGAMENTO", "VALOR PAGO R$");
            decimal troco = 0;
            foreach (VendaFinanceiro financeiro in venda.financeiro ?? new List<VendaFinanceiro>())
            {
                // Change entries are summed instead of listed as payments.
                if (financeiro.troco)
                {
                    troco += financeiro.valor;
                    continue;
                }
                AdicionarColunas(financeiro.formaPagamento?.descricao ?? financeiro.descricaoFormaPagamento, FormatarValor(financeiro.valor));
            }
            // Printed even when there is no change, as 0,00.
            AdicionarColunas("Troco R$", FormatarValor(troco));
        }

        private void AdicionarSeparador()
        {
            Adicionar(new string('-', numeroColunas), false);
        }

        private void AdicionarCentro(string texto, bool negrito = false)
        {
            foreach (var linha in Quebrar(texto))
                Adicionar(linha.PadLeft((numeroColunas + linha.Length) / 2), negrito);
        }

        /// <summary>
        /// The access key is one line even past numeroColunas, so it is never split.
        /// </summary>
        private void AdicionarChave(string chave)
        {
            // A null result still adds a line, made only of spaces.
            string linha = MineTra.Funcoes.FormatarChaveAutorizacao(chave) ?? string.Empty;
            // A key longer than numeroColunas starts at column 0 and prints wider than the other
            // lines.
            Adicionar(linha.PadLeft(Math.Max(linha.Length, (numeroColunas + linha.Length) / 2)), false);
        }

        private void AdicionarTexto(string texto)
        {
            // Left aligned; each wrapped piece becomes its own record.
            foreach (var linha in Quebrar(texto))
                Adicionar(linha, false);
        }

        private void AdicionarColunas(string esquerda, string direita)
        {
            Adicionar(Colunas(esquerda, direita), false);
        }

        private void AdicionarColunas(string esquerda, string centro, string direita)
        {
            esquerda = esquerda ?? string.Empty;
            centro = centro ?? string.Empty;
            direita = direita ?? string.Empty;
            // The centre text starts at the middle of the line but at least one space after the
            // left text. For example, with 48 columns, left "A" and centre "10" give max(2, 23) =
            // 23.
            int inicioCentro = Math.Max(esquerda.Length + 1, (numeroColunas - centro.Length) / 2);
            string linha = esquerda.PadRight(inicioCentro) + centro;
            // Colunas then adds the right text and may cut the joined left and centre text.
            Adicionar(Colunas(linha, direita), false);
        }

        /// <summary>
        /// Left text and right text on one line of numeroColunas characters; a left text too
        /// long for both is cut.
        /// </summary>
        private string Colunas(string esquerda, string direita)
        {
            esquerda = esquerda ?? string.Empty;
            direita = direita ?? string.Empty;
            // The minus one keeps at least one space between the two texts.
            int espaco = numeroColunas - direita.Length - 1;
            if (esquerda.Length > espaco)
                esquerda = esquerda.Substring(0, Math.Max(0, espaco));
            // For example, with 48 columns and right text "1.234,56" (8 characters), the left text
            // is cut to 39 characters and padded to 40, so the line is exactly 48 wide.
            return esquerda.PadRight(numeroColunas - direita.Length) + direita;
        }

        private void Adicionar(string texto, bool negrito)
        {
            registros.Add(new RegistroImpressaoSpool(texto, negrito ? fonteNegrito : fonteNormal));
        }

        private List<string> Quebrar(string texto)
        {
            var linhas = new List<string>();
            // Null or blank text gives no lines, which is why the callers add nothing for it.
            if (string.IsNullOrWhiteSpace(texto))
                return linhas;

            // Carriage returns are dropped and the text is split on line feeds, so existing line
            // breaks are kept and an empty line inside the text becomes an empty record.
            foreach (var parte in texto.Replace("\r", string.Empty).Split('\n'))
            {
                string resto = parte.Trim();
                while (resto.Length > numeroColunas)
                {
                    // Searches backward from index numeroColunas for the last space. For example,
                    // with 10 columns "ABCDE FGHIJKLMN" is cut at 5 into "ABCDE" and "FGHIJKLMN".
                    int corte = resto.LastIndexOf(' ', numeroColunas);
                    // With no usable space, the word is cut hard at the column width.
                    if (corte <= 0)
                        corte = numeroColunas;
                    linhas.Add(resto.Substring(0, corte).TrimEnd());
                    resto = resto.Substring(corte).TrimStart();
                }
                linhas.Add(resto);
            }
            return linhas;
        }

        private static string FormatarValor(decimal valor)
        {
            // Always uses pt-BR grouping and two decimals; for example, 1234.5 prints as
            // "1.234,50".
            return valor.ToString("N2", CultureInfo.GetCultureInfo("pt-BR"));
        }

        #endregion
    }
}
