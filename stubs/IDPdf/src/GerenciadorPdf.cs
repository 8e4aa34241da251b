// Stand-in for the maker's PDF renderer (IDPdf; the first commit's SAT code named it QuadeNo), which no registry
// serves. Called members only: ImprimirVenda / ImprimirCancelamento take the JSON of DradaRen's ImpressaoVO and
// write the document's lines into a PDF in dadosImpressora.diretorioPdf; the answer is the JSON of a MineTra
// Retorno (codigo 1, valor = full path of the PDF; codigo -1 and the message on failure).
using MineTra.Objetos;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace IDPdf
{
    public static class GerenciadorPdf
    {
        private static readonly CultureInfo culturaBrasil = new CultureInfo("pt-BR");
        private const string Separador = "------------------------------------------------------------------------";

        public static string ImprimirVenda(string jsonImpressaoVO, bool sat)
        {
            return Imprimir(jsonImpressaoVO, sat, false);
        }

        public static string ImprimirCancelamento(string jsonImpressaoVO, bool sat)
        {
            return Imprimir(jsonImpressaoVO, sat, true);
        }

        private static string Imprimir(string jsonImpressaoVO, bool sat, bool cancelamento)
        {
            try
            {
                JObject impressao = JObject.Parse(jsonImpressaoVO);
                JToken venda = impressao["venda"];
                if (venda == null || venda.Type == JTokenType.Null)
                {
                    throw new Exception("Dados da venda não informados para geração do PDF");
                }
                string diretorio = Texto(impressao, "dadosImpressora.diretorioPdf");
                if (string.IsNullOrWhiteSpace(diretorio))
                {
                    throw new Exception("Diretório do PDF não informado");
                }
                Directory.CreateDirectory(diretorio);

                string chave = Texto(venda, "chaveAutorizacao");
                string nome = string.IsNullOrWhiteSpace(chave)
                    ? string.Format("{0}-{1}-{2}", Texto(venda, "serieDocumento.modelo"), Texto(venda, "serieDocumento.serie"), Texto(venda, "serieDocumento.numero"))
                    : chave;
                string caminho = Path.Combine(diretorio, string.Format("{0}{1}.pdf", nome, cancelamento ? "-canc" : string.Empty));
                File.WriteAllBytes(caminho, EscritorPdf.Gerar(GerarLinhas(impressao, venda, sat, cancelamento)));
                return JsonConvert.SerializeObject(new Retorno(1, caminho, "PDF gerado com sucesso"));
            }
            catch (Exception ex)
            {
                return JsonConvert.SerializeObject(new Retorno(ex));
            }
        }

        private static List<string> GerarLinhas(JObject impressao, JToken venda, bool sat, bool cancelamento)
        {
            JToken empresa = impressao.SelectToken("detalhamento.empresa");
            List<string> linhas = new List<string>();
            linhas.Add(Texto(empresa, "razaoSocial"));
            linhas.Add(string.Format("CNPJ: {0}   IE: {1}", Texto(empresa, "cnpj"), Texto(empresa, "inscricaoEstadual")));
            linhas.Add(string.Format("{0}, {1} - {2} - {3}/{4}", Texto(empresa, "endereco"), Texto(empresa, "numero"),
                Texto(empresa, "bairro"), Texto(empresa, "cidade.nome"), Texto(empresa, "cidade.uf")));
            linhas.Add(Separador);
            linhas.Add(sat ? string.Format("Extrato No. {0} do CUPOM FISCAL ELETRÔNICO - SAT", Texto(venda, "numeroCFe"))
                           : "DANFE NFC-e - Documento Auxiliar da Nota Fiscal de Consumidor Eletrônica");
            if (cancelamento)
            {
                linhas.Add("CANCELAMENTO");
            }
            linhas.Add(string.Format("Número: {0}   Série: {1}   Emissão: {2}", Texto(venda, "serieDocumento.numero"),
                Texto(venda, "serieDocumento.serie"), Data(venda, "dataHoraEmissao")));
            if ("2".Equals(Texto(venda, "ambienteEmissao")))
            {
                linhas.Add("EMITIDA EM AMBIENTE DE HOMOLOGAÇÃO - SEM VALOR FISCAL");
            }
            if ("9".Equals(Texto(venda, "formaEmissao")))
            {
                linhas.Add("EMITIDA EM CONTINGÊNCIA");
            }
            linhas.Add(Separador);
            linhas.Add("#   CÓDIGO   DESCRIÇÃO   QTD   UN   VL.UNIT   VL.TOTAL");
            int quantidadeItens = 0;
            foreach (JToken item in Lista(venda, "itens"))
            {
                bool cancelado = item.Value<bool?>("cancelado") ?? false;
                decimal quantidade = Decimal(item, "quantidade");
                decimal valorUnitario = Decimal(item, "valorUnitario");
                linhas.Add(string.Format("{0}   {1}   {2}   {3}   {4}   {5}   {6}{7}", Texto(item, "ordem"), Texto(item, "codigo"),
                    Texto(item, "descricao"), quantidade.ToString("N3", culturaBrasil), Texto(item, "unidade"),
                    valorUnitario.ToString("N2", culturaBrasil), Decimal(item, "valorBruto").ToString("N2", culturaBrasil),
                    cancelado ? "   ITEM CANCELADO" : string.Empty));
                if (!cancelado)
                {
                    quantidadeItens++;
                }
            }
            linhas.Add(Separador);
            linhas.Add(string.Format("Qtd. total de itens: {0}", quantidadeItens));
            linhas.Add(string.Format("Valor total R$: {0}", Decimal(venda, "totalItensVenda").ToString("N2", culturaBrasil)));
            linhas.Add(string.Format("Descontos R$: {0}", Decimal(venda, "totalDescontos").ToString("N2", culturaBrasil)));
            linhas.Add(string.Format("Acréscimos R$: {0}", Decimal(venda, "valorAcrescimo").ToString("N2", culturaBrasil)));
            linhas.Add(string.Format("Valor a pagar R$: {0}", Decimal(venda, "totalLiquido").ToString("N2", culturaBrasil)));
            linhas.Add("FORMA DE PAGAMENTO   VALOR PAGO R$");
            foreach (JToken pagamento in Lista(venda, "financeiro"))
            {
                bool troco = pagamento.Value<bool?>("troco") ?? false;
                linhas.Add(string.Format("{0}   {1}", troco ? "Troco" : Texto(pagamento, "descricaoFormaPagamento"),
                    Decimal(pagamento, "valor").ToString("N2", culturaBrasil)));
            }
            linhas.Add(Separador);
            string cliente = Texto(venda, "cliente.cpfCnpj");
            linhas.Add(string.IsNullOrWhiteSpace(cliente) ? "CONSUMIDOR NÃO IDENTIFICADO"
                : string.Format("CONSUMIDOR CPF/CNPJ: {0} {1}", cliente, Texto(venda, "cliente.nomeRazao")));
            if (!sat)
            {
                linhas.Add(string.Format("Consulte pela Chave de Acesso em {0}", Texto(impressao, "detalhamento.urlSefazConsulta")));
            }
            linhas.Add(string.Format("Chave de acesso: {0}", Texto(venda, "chaveAutorizacao")));
            linhas.Add(string.Format("Protocolo de autorização: {0} {1}", Texto(venda, "protocoloAutorizacao"), Texto(venda, "dataAutorizacaoXml")));
            if (cancelamento)
            {
                linhas.Add(string.Format("Chave de cancelamento: {0}", Texto(venda, "chaveCancelamento")));
                linhas.Add(string.Format("Protocolo de cancelamento: {0}", Texto(venda, "protocoloCancelamento")));
            }
            string observacao = Texto(venda, "observacao");
            if (!string.IsNullOrWhiteSpace(observacao))
            {
                linhas.Add(string.Format("Informações complementares: {0}", observacao));
            }
            return linhas;
        }

        private static string Texto(JToken origem, string caminho)
        {
            JToken valor = origem?.SelectToken(caminho);
            if (valor == null || valor.Type == JTokenType.Null)
            {
                return string.Empty;
            }
            return valor is JValue simples ? Convert.ToString(simples.Value, culturaBrasil) : valor.ToString(Formatting.None);
        }

        private static decimal Decimal(JToken origem, string caminho)
        {
            JToken valor = origem?.SelectToken(caminho);
            return valor == null || valor.Type == JTokenType.Null ? 0m : valor.Value<decimal>();
        }

        private static string Data(JToken origem, string caminho)
        {
            JToken valor = origem?.SelectToken(caminho);
            return valor == null || valor.Type == JTokenType.Null ? string.Empty : valor.Value<DateTime>().ToString("dd/MM/yyyy HH:mm:ss");
        }

        private static IEnumerable<JToken> Lista(JToken origem, string caminho)
        {
            JToken lista = origem?.SelectToken(caminho);
            return lista is JArray ? (IEnumerable<JToken>)lista : new JToken[0];
        }
    }
}
