using DradaRen.Entidades;
using DradaRen.ImpressaoReference;
using DradaRen.Objetos.Enums;
using DradaRen.Objetos.Vos;
using DradaRen.Solucao.Gerenciadores;
using DrabeTo.Formularios;
using DrabeTo.Impressoes;
using DrabeTo.Objetos;
using log4net;
using MineTra;
using MineTra.Objetos;
using Newtonsoft.Json;
using QRCoder;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using ZXing;
using ZXing.Common;

namespace DrabeTo
{
    /// <summary>
    /// Server side of the printing contract DradaRen calls (ImpressaoReference.IServico). Every
    /// print operation receives the ImpressaoVO JSON that DradaRen's FuncoesImpressao sends, lays
    /// out its lines with the Spooler and prints them through FrmImpressao on the printer named in
    /// dadosImpressora.porta (the default printer when blank). The answer is a Retorno in JSON:
    /// code 1, or 126 with the error message.
    /// </summary>
    public class Servico : IServico
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public string ImprimirVenda(string conteudo)
        {
            return Executar(conteudo, impressaoVO => ImprimirDocumentoVenda(impressaoVO, false));
        }

        public string ImprimirCancelamento(string conteudo)
        {
            return Executar(conteudo, impressaoVO => ImprimirDocumentoVenda(impressaoVO, true));
        }

        public string ImprimirPreVenda(string conteudo)
        {
            return Executar(conteudo, impressaoVO =>
            {
                List<string> vias = impressaoVO.imprimeDuasVias
                    ? new List<string> { "Via Estabelecimento", "Via Cliente" }
                    : new List<string> { "Via Consumidor" };
                foreach (var via in vias)
                    ImprimirLinhas(impressaoVO, spooler => spooler.GetPreVendaSpooler(impressaoVO.venda, impressaoVO.detalhamento, via));
            });
        }

        public string ImprimirPaginaTeste(string conteudo)
        {
            return Executar(conteudo, impressaoVO =>
                ImprimirLinhas(impressaoVO, spooler => spooler.GetPaginaTesteSpooler(impressaoVO.dadosImpressora, impressaoVO.detalhamento)));
        }

        public string ImprimirComprovantePagamento(string conteudo)
        {
            return Executar(conteudo, impressaoVO =>
                ImprimirLinhas(impressaoVO, spooler => spooler.GetComprovantePagamentoSpooler(impressaoVO.venda, impressaoVO.detalhamento)));
        }

        public string ImprimirRelatorioGerencial(string conteudo)
        {
            return Executar(conteudo, impressaoVO =>
                ImprimirLinhas(impressaoVO, spooler => spooler.GetRelatorioGerencialSpooler(impressaoVO.detalhamento)));
        }

        public string EmitirRelatorioReducaoZ(string conteudo)
        {
            return Executar(conteudo, impressaoVO =>
                ImprimirLinhas(impressaoVO, spooler => spooler.GetReducaoZSpooler(impressaoVO)));
        }

        /// <summary>
        /// JSON list of the printers installed on this machine.
        /// </summary>
        public string ConsultarImpressorasCadastradas()
        {
            return JsonConvert.SerializeObject(PrinterSettings.InstalledPrinters.Cast<string>().ToList());
        }

        public string ConsultarStatusDrabeTo()
        {
            return JsonConvert.SerializeObject(new Retorno(Constantes.COD_SUCESSO, string.Empty, "Serviço de impressão em execução"));
        }

        private string Executar(string conteudo, Action<ImpressaoVO> impressao)
        {
            Retorno retorno = new Retorno(Constantes.COD_SUCESSO, "", "");
            try
            {
                ImpressaoVO impressaoVO = JsonConvert.DeserializeObject<ImpressaoVO>(conteudo ?? string.Empty);
                if (impressaoVO == null)
                    throw new ArgumentException("Conteúdo de impressão não informado");

                log.Info($"PDV:{impressaoVO.numeroPdv} - Impressora => {NomeImpressora(impressaoVO.dadosImpressora)}");
                impressao(impressaoVO);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                retorno.AtualizarRetorno(Constantes.COD_FALHA_IMPRESSAO, string.Empty, ex.Message);
            }
            return JsonConvert.SerializeObject(retorno);
        }

        private void ImprimirLinhas(ImpressaoVO impressaoVO, Func<Spooler, List<RegistroImpressaoSpool>> layout)
        {
            List<RegistroImpressaoSpool> linhas = layout(CriarSpooler(impressaoVO.dadosImpressora));
            using (FrmImpressao frm = new FrmImpressao(linhas, NomeImpressora(impressaoVO.dadosImpressora)))
            {
                frm.ImprimirImagemDocumento();
            }
        }

        /// <summary>
        /// Sale or cancellation: the SAT extract (barcode and QR code of the CF-e) or the NFC-e
        /// receipt (QR code, consumer and authorisation beside it), once per copy.
        /// </summary>
        private void ImprimirDocumentoVenda(ImpressaoVO impressaoVO, bool cancelamento)
        {
            Venda venda = impressaoVO.venda;
            if (venda == null)
                throw new ArgumentException("Venda não informada");

            string impressora = NomeImpressora(impressaoVO.dadosImpressora);
            Spooler spooler = CriarSpooler(impressaoVO.dadosImpressora);

            if (TSolucao.SAT.Equals(impressaoVO.detalhamento.tipoSolucao))
            {
                using (Image qrCode = GerarQRCode(GerarConteudoQRCodeSat(venda), 3))
                using (Image codigoBarras = GerarCodigoBarras(venda.chaveAutorizacao))
                using (FrmImpressao frm = new FrmImpressao(venda, impressora, qrCode, codigoBarras, spooler.GetVendaSatSpooler(venda, impressaoVO.detalhamento, cancelamento), cancelamento))
                {
                    frm.ImprimirImagemDocumentoSpoolSat();
                }
                return;
            }

            List<TViaImpressao> vias = TViaImpressao.TODOS.Equals(venda.viaImpressao)
                ? new List<TViaImpressao> { TViaImpressao.CONSUMIDOR, TViaImpressao.ESTABELECIMENTO }
                : new List<TViaImpressao> { venda.viaImpressao };

            foreach (var via in vias)
            {
                using (Image qrCode = GerarQRCode(GerarConteudoQRCodeNfce(venda, impressaoVO.detalhamento), 2))
                using (FrmImpressao frm = new FrmImpressao(venda, spooler.GetVendaNfceSpooler(venda, impressaoVO.detalhamento, cancelamento),
                    spooler.GetVendaNfcePosQRCodeSpooler(venda, via), impressora, qrCode, 6.5f, cancelamento))
                {
                    frm.ImprimirImagemDocumentoSpool();
                }
            }
        }

        /// <summary>
        /// The NFC-e QR code as the XML carries it (GerenciadorNfce): key|2|environment|token and
        /// the SHA-1 of those values plus the CSC; in contingency also the issue day, the total and
        /// the digest value.
        /// </summary>
        private static string GerarConteudoQRCodeNfce(Venda venda, DetalhamentoVO detalhamento)
        {
            string valores = venda.emitidoContingencia
                ? $"{venda.chaveAutorizacao}|2|{detalhamento.ambienteEmissao}|{venda.dataHoraEmissao.Day.ToString("00")}|{Funcoes.FormatarDecimalEua(venda.valorDocumento, 2)}|{Funcoes.ConverteStringParaHexadecimalQrCode(venda.digitValue, true)}|{int.Parse(venda.token)}"
                : $"{venda.chaveAutorizacao}|2|{detalhamento.ambienteEmissao}|{int.Parse(venda.token)}";

            return $"{detalhamento.urlSefazConsulta}?p={valores}|{GerenciadorNfce.CalcularSHA1($"{valores}{venda.csc}", Encoding.ASCII)}";
        }

        /// <summary>
        /// The CF-e-SAT QR code: key|issue date and time|total|consumer CPF/CNPJ|QR signature.
        /// </summary>
        private static string GerarConteudoQRCodeSat(Venda venda)
        {
            return $"{venda.chaveAutorizacao}|{venda.dataHoraEmissao.ToString("yyyyMMddHHmmss")}|{venda.totalLiquido.ToString("0.00", CultureInfo.InvariantCulture)}|{venda.cliente?.cpfCnpj}|{venda.assinaturaQrCode}";
        }

        private static Image GerarQRCode(string conteudo, int pixelsPorModulo)
        {
            using (QRCodeGenerator gerador = new QRCodeGenerator())
            using (QRCodeData dados = gerador.CreateQrCode(conteudo, QRCodeGenerator.ECCLevel.M))
            using (QRCode qrCode = new QRCode(dados))
            {
                return qrCode.GetGraphic(pixelsPorModulo);
            }
        }

        private static Image GerarCodigoBarras(string chave)
        {
            BarcodeWriter escritor = new BarcodeWriter
            {
                Format = BarcodeFormat.CODE_128,
                Options = new EncodingOptions { Width = 280, Height = 40, PureBarcode = true, Margin = 0 }
            };
            return escritor.Write(chave ?? string.Empty);
        }

        private static Spooler CriarSpooler(Impressora impressora)
        {
            Spooler spooler = new Spooler();
            spooler.SetNumeroColunas(impressora?.numeroColunas ?? 0);
            return spooler;
        }

        private static string NomeImpressora(Impressora impressora)
        {
            return string.IsNullOrWhiteSpace(impressora?.porta) ? new PrinterSettings().PrinterName : impressora.porta;
        }
    }
}
