using DradaRen.ImpressaoReference;
using DradaRen.Objetos.Vos;
using DradaRen.Persistencia.Daos;
using DradaRen.Persistencia.Servicos;
using MineTra;
using MineTra.Objetos;
using log4net;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace DradaRen.Utils
{
    public static class FuncoesImpressao
    {
        /// <summary>
        /// Logger named after the declaring type, found by reflection; every method logs through it
        /// with a "PDV:" prefix so entries can be matched to a point of sale.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Sends a sale, or its cancellation when cancelamento is true, to the print service;
        /// numeroPdv is used only in log lines. The initial Retorno(1, "", "") is what the catch
        /// updates to code 126 when anything throws before the reply is assigned.
        /// </summary>
        public static Retorno ImprimirVenda(ImpressaoVO impressaoVO, bool cancelamento,int numeroPdv)
        {
            Retorno retorno = new Retorno(1, "", "");

            try
            {
                // Items are reordered by ordem so the service receives them in that order, and the
                // sorted list also replaces venda.itens on the caller's object. OrderBy is stable,
                // so items with ordem 2, 1, 2 come out as 1 and then the two 2s in their original
                // order. A null itens list throws here and ends as code 126.
                impressaoVO.venda.itens = System.Linq.Enumerable.ToList(System.Linq.Enumerable.OrderBy(impressaoVO.venda.itens, x => x.ordem));

                string url = string.Format("http://{0}:{1}/impressao", impressaoVO.dadosImpressora.ip, impressaoVO.dadosImpressora.portaServico);

                log.Info(string.Format("PDV:{0} - URL Impressão => {1}", numeroPdv, url));

                // Each call creates its own client with the binding from GetBasicHttpBinding and
                // the endpoint built above.
                ServicoClient client = new ServicoClient(GetBasicHttpBinding(), new System.ServiceModel.EndpointAddress(url));

                string impressaoVOSerializados = JsonConvert.SerializeObject(impressaoVO);
                // Both branches send the same JSON; only the service operation that receives it
                // differs.
                if (cancelamento)
                {
                    retorno = JsonConvert.DeserializeObject<Retorno>(client.ImprimirCancelamento(impressaoVOSerializados));
                }
                else
                {
                    retorno = JsonConvert.DeserializeObject<Retorno>(client.ImprimirVenda(impressaoVOSerializados));
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}",numeroPdv), ex);
                retorno.AtualizarRetorno(126, string.Empty, ex.Message);
            }

            return retorno;
        }
        /// <summary>
        /// Sends the serialized impressaoVO to the service's test-page operation, with the same
        /// error handling as ImprimirVenda; the PDV number for the log comes from
        /// impressaoVO.numeroPdv.
        /// </summary>
        public static Retorno RealizarImpressaoTeste(ImpressaoVO impressaoVO)
        {
            Retorno retorno = new Retorno(1, "", "");

            try
            {
                string url = string.Format("http://{0}:{1}/impressao", impressaoVO.dadosImpressora.ip, impressaoVO.dadosImpressora.portaServico);

                // The null-conditional only affects the log text: impressaoVO was already
                // dereferenced when the URL was built, so a null impressaoVO throws there and is
                // reported as code 126.
                log.Info(string.Format("PDV:{0} - URL Impressão => {1}", impressaoVO?.numeroPdv, url));

                ServicoClient client = new ServicoClient(GetBasicHttpBinding(), new System.ServiceModel.EndpointAddress(url));

                var impressaoVOSerializados = JsonConvert.SerializeObject(impressaoVO);
                retorno = JsonConvert.DeserializeObject<Retorno>(client.ImprimirPaginaTeste(impressaoVOSerializados));
            }
            catch (Exception ex)
            {
                // The ?. keeps the catch block from throwing a second exception when impressaoVO
                // itself is null.
                log.Error(string.Format("PDV:{0}", impressaoVO?.numeroPdv), ex);
                retorno.AtualizarRetorno(126, string.Empty, ex.Message);
            }

            return retorno;
        }

        /// <summary>
        /// Builds the Redução Z payload by loading ICMS totals, the fiscal cancellation total,
        /// payment forms and several totals groups for movimentoDiario.id, plus sangria/suprimento
        /// by PDV id and opening date, into impressaoVO before serializing it. A failure while
        /// loading is caught like a service failure and returns code 126, so nothing is sent.
        /// </summary>
        public static Retorno EmitirRelatorioReducaoZ(ImpressaoVO impressaoVO)
        {
            Retorno retorno = new Retorno(1, "", "");

            try
            {
                VendaService vendaService = new VendaService();
                
                impressaoVO.movimentoDiario.icms = new DaoMovimentoDiario().ObterTotaisIcms(impressaoVO.movimentoDiario.id);
                // Must follow the previous line, because it writes into the icms object that line
                // just assigned.
                impressaoVO.movimentoDiario.icms.valorCancelamento = new MovimentoDiarioService().ObterTotalCancelamentoFiscal(impressaoVO.movimentoDiario.id);
                impressaoVO.formasPagamento = new FormaPagamentoService().Listar();
                // A new TotaisVO replaces whatever totals the caller had set, so only the values
                // loaded here are sent.
                impressaoVO.totais = new TotaisVO();
                impressaoVO.totais.totaisFormasPagamento = vendaService.GetTotaisFormasPagamento(impressaoVO.movimentoDiario.id);
                impressaoVO.totais.totaisNaoFiscais = new TotalizadorNaoFiscalService().Listar();
                impressaoVO.totais.totalSangriaSuprimento = new EmissaoService().GetTotalSangriaSuprimento(impressaoVO.movimentoDiario.pdv.id, impressaoVO.movimentoDiario.dataAbertura);
                impressaoVO.totais.totaisVendasMovimento = vendaService.ObterTotaisVenda(impressaoVO.movimentoDiario.id);

                // Each totals group goes through ValidarAtributosDecimal with 2 after loading and
                // before serialization, so the JSON reflects whatever that call does to them.
                MineTra.Funcoes.ValidarAtributosDecimal(impressaoVO.totais.totaisFormasPagamento, 2);
                MineTra.Funcoes.ValidarAtributosDecimal(impressaoVO.totais.totaisNaoFiscais, 2);
                MineTra.Funcoes.ValidarAtributosDecimal(impressaoVO.totais.totalSangriaSuprimento, 2);
                MineTra.Funcoes.ValidarAtributosDecimal(impressaoVO.totais.totaisVendasMovimento, 2);

                string url = string.Format("http://{0}:{1}/impressao", impressaoVO.dadosImpressora.ip, impressaoVO.dadosImpressora.portaServico);

                log.Info(string.Format("PDV:{0} - URL Impressão => {1}", impressaoVO?.numeroPdv, url));

                ServicoClient client = new ServicoClient(GetBasicHttpBinding(), new System.ServiceModel.EndpointAddress(url));

                string impressaoVOSerializados = JsonConvert.SerializeObject(impressaoVO);
                retorno = JsonConvert.DeserializeObject<Retorno>(client.EmitirRelatorioReducaoZ(impressaoVOSerializados));
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", impressaoVO?.numeroPdv), ex);
                retorno.AtualizarRetorno(126, string.Empty, ex.Message);
            }

            return retorno;
        }

        /// <summary>
        /// Unlike the methods above, this one keeps no pre-built Retorno: the deserialized reply is
        /// returned directly, and a failure gets a new Retorno(126, "", message). A reply body of
        /// JSON null deserializes to null, and that null is returned.
        /// </summary>
        public static Retorno ImprimircomprovantePagamento(ImpressaoVO impressaoVO)
        {
            try
            {
                string url = string.Format("http://{0}:{1}/impressao", impressaoVO.dadosImpressora.ip, impressaoVO.dadosImpressora.portaServico);

                log.Info(string.Format("PDV:{0} - URL Impressão => {1}", impressaoVO?.numeroPdv, url));

                ServicoClient client = new ServicoClient(GetBasicHttpBinding(), new System.ServiceModel.EndpointAddress(url));

                string impressaoVOSerializados = JsonConvert.SerializeObject(impressaoVO);
                return JsonConvert.DeserializeObject<Retorno>(client.ImprimirComprovantePagamento(impressaoVOSerializados));
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", impressaoVO?.numeroPdv), ex);
                return new Retorno(126, string.Empty, ex.Message);
            }
        }

        /// <summary>
        /// Same flow as ImprimircomprovantePagamento, sent to the managerial report operation.
        /// </summary>
        public static Retorno ImprimirRelatorioGerencial(ImpressaoVO impressaoVO)
        {
            try
            {
                string url = string.Format("http://{0}:{1}/impressao", impressaoVO.dadosImpressora.ip, impressaoVO.dadosImpressora.portaServico);

                log.Info(string.Format("PDV:{0} - URL Impressão => {1}", impressaoVO?.numeroPdv, url));

                ServicoClient client = new ServicoClient(GetBasicHttpBinding(), new System.ServiceModel.EndpointAddress(url));

                string impressaoVOSerializados = JsonConvert.SerializeObject(impressaoVO);
                return JsonConvert.DeserializeObject<Retorno>(client.ImprimirRelatorioGerencial(impressaoVOSerializados));
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", impressaoVO?.numeroPdv), ex);
                return new Retorno(126, string.Empty, ex.Message);
            }
        }

        /// <summary>
        /// Same flow as ImprimircomprovantePagamento, sent to the pre-sale operation.
        /// </summary>
        public static Retorno ImprimirPreVenda(ImpressaoVO impressaoVO)
        {
            try
            {
                string url = string.Format("http://{0}:{1}/impressao", impressaoVO.dadosImpressora.ip, impressaoVO.dadosImpressora.portaServico);

                log.Info(string.Format("PDV:{0} - URL Impressão => {1}", impressaoVO?.numeroPdv, url));

                ServicoClient client = new ServicoClient(GetBasicHttpBinding(), new System.ServiceModel.EndpointAddress(url));

                string impressaoVOSerializados = JsonConvert.SerializeObject(impressaoVO);
                return JsonConvert.DeserializeObject<Retorno>(client.ImprimirPreVenda(impressaoVOSerializados));
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", impressaoVO?.numeroPdv), ex);
                return new Retorno(126, string.Empty, ex.Message);
            }
        }

        /// <summary>
        /// Asks the service for its registered printers and sends no payload; impressaoVO only
        /// supplies the address and the PDV number. On any failure the error is logged and the
        /// empty list created beforehand is returned, the same result as a service that lists no
        /// printers.
        /// </summary>
        public static List<string> ConsultaImpressorasInstaladas(ImpressaoVO impressaoVO)
        {
            Retorno retorno = new Retorno(1, "", "");

            List<string> retornoLista = new List<string>();

            try
            {
                string url = string.Format("http://{0}:{1}/impressao", impressaoVO.dadosImpressora.ip, impressaoVO.dadosImpressora.portaServico);

                log.Info(string.Format("PDV:{0} - URL Impressão => {1}", impressaoVO?.numeroPdv, url));

                ServicoClient client = new ServicoClient(GetBasicHttpBinding(), new System.ServiceModel.EndpointAddress(url));

                retornoLista = JsonConvert.DeserializeObject<List<string>>(client.ConsultarImpressorasCadastradas());

            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", impressaoVO?.numeroPdv), ex);
                retorno.AtualizarRetorno(126, string.Empty, ex.Message);
            }

            return retornoLista;
        }

        /// <summary>
        /// Checks the print service's status with a call that carries no payload; impressaoVO
        /// supplies only the address and the PDV number for the log.
        /// </summary>
        public static Retorno ConsultarStatusServicoImpressao(ImpressaoVO impressaoVO)
        {
            Retorno retorno = new Retorno(1, "", "");

            try
            {
                string url = string.Format("http://{0}:{1}/impressao", impressaoVO.dadosImpressora.ip, impressaoVO.dadosImpressora.portaServico);

                log.Info(string.Format("PDV:{0} - URL Impressão => {1}", impressaoVO?.numeroPdv, url));

                ServicoClient client = new ServicoClient(GetBasicHttpBinding(), new System.ServiceModel.EndpointAddress(url));

                retorno = JsonConvert.DeserializeObject<Retorno>(client.ConsultarStatusDrabeTo());

            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", impressaoVO?.numeroPdv), ex);
                retorno.AtualizarRetorno(126, string.Empty, ex.Message);
            }

            return retorno;
        }

        /// <summary>
        /// Builds a new binding for each client. MaxBufferSize is int.MaxValue and
        /// MaxReceivedMessageSize is the same value, 2147483647, because WCF requires the two to
        /// match in the default buffered transfer mode; reader quotas come from MineTra.Funcoes.
        /// </summary>
        public static System.ServiceModel.BasicHttpBinding GetBasicHttpBinding()
        {
            return new System.ServiceModel.BasicHttpBinding()
            {
                MaxBufferSize = int.MaxValue,
                MaxReceivedMessageSize = 2147483647,
                ReaderQuotas = MineTra.Funcoes.GetXmlDictionaryReaderQuotas()
            };
        }

    }
}
