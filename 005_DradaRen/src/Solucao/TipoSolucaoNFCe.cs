/*
 * Issues, cancels and voids NFC-e documents for one PDV, and reconciles stored sales with the
 * authority's records. ConcluirVenda checks the certificate, signs a new sale XML or reuses one
 * already signed in contingency, and records each signed XML in the sale history. It then
 * transmits synchronously, and on communication failures, a paused service or an uncatalogued
 * error it goes through ConcluirEmContingencia and EntrarModoContingencia, which call
 * ConcluirVenda again to store the sale without sending it. RealizarCorrecaoVenda reads that
 * history to find which signed version the authority authorized and rewrites the sale through
 * CorrigirVendaBD, which relies on the gerenciador field being set first. Most methods fetch the
 * service configuration again through ConfiguracaoServicoService rather than keeping it, so
 * settings saved during contingency entry are read back by the next call.
 */
using IDNfe.Servicos;
using IDNfe.Utils;
using DradaRen.Excecoes;
using DradaRen.Objetos;
using DradaRen.Objetos.Enums;
using DradaRen.Objetos.Retornos;
using DradaRen.Objetos.Retornos.Mfe;
using DradaRen.Objetos.Vos;
using DradaRen.Objetos.Xmls.XmlNfe;
using DradaRen.Objetos.Xmls.XmlNfe.Retorno;
using DradaRen.Persistencia.Servicos;
using DradaRen.Solucao.Gerenciadores;
using DradaRen.Utils;
using MineTra;
using MineTra.Excecoes;
using MineTra.Objetos;
using log4net;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.ServiceModel;

namespace DradaRen.Solucao
{
    /// <summary>
    /// Most overrides report failure through the returned Retorno, which starts with code 1 and is
    /// changed by AtualizarRetorno or AtualizarRetornoExcecao; exceptions are mostly caught and
    /// logged. ValidarCliente, ValidarReimpressao and SalvarHistoricoVenda throw instead.
    /// </summary>
    public class TipoSolucaoNFCe : SolucaoFiscal
    {
        /// <summary>
        /// Static, so all instances share one logger; most messages carry numeroPdv so entries from
        /// different terminals can be told apart.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Built with an empty argument in the constructor; EntrarModoContingencia builds its own
        /// Configuracao to read tipoContingencia.
        /// </summary>
        private Configuracao configuracao;

        /// <summary>
        /// Backs GetConfiguracaoServico; ConcluirEmContingencia calls that method again after
        /// EntrarModoContingencia and expects to see the saved contingency setting.
        /// </summary>
        private ConfiguracaoServicoService service;

        /// <summary>
        /// Assigned from GetGerenciador by ConcluirVenda and RealizarCorrecaoVenda; CorrigirVendaBD
        /// reads it, so it must be set before that method runs.
        /// </summary>
        private GerenciadorNfce gerenciador;

        /// <summary>
        /// numeroPdv goes to the base class and is used here to tag logs and to look up authorized
        /// sales for this terminal before contingency is allowed.
        /// </summary>
        public TipoSolucaoNFCe(int numeroPdv) : base(numeroPdv)
        {
            tipoSolucao = TSolucao.NFCE;
            configuracao = new Configuracao("");
            service = new ConfiguracaoServicoService();
        }

        /// <summary>
        /// Calls service.Obter on every use; ConcluirVenda changes formaEmissao on the returned
        /// object without saving it.
        /// </summary>
        public Entidades.ConfiguracaoServico GetConfiguracaoServico()
        {
            return service.Obter();
        }

        /// <summary>
        /// Creates a new layout-4 manager on each call, so the manager holds no state from one call
        /// to the next.
        /// </summary>
        public GerenciadorNfce GetGerenciador()
        {
            return new GerenciadorNfceLayout4();
        }

        /// <summary>
        /// Joins "ID", state code, year, CNPJ and model, then the series left-padded to 3 digits
        /// and the start and end numbers left-padded to 9 digits each. Example: series 1 with range
        /// 15 to 20 ends the Id with "001000000015000000020". PadLeft never shortens longer values.
        /// Inutilizar later strips "ID" from this value to get the stored key.
        /// </summary>
        private string GeraIdInutilizacao(InfInut dados)
        {
            return string.Concat("ID", dados.cUF, dados.ano, dados.CNPJ, dados.mod, dados.serie.ToString().PadLeft(3, '0'), dados.nNFIni.PadLeft(9, '0'), dados.nNFFin.PadLeft(9, '0'));
        }

        /// <summary>
        /// Copies environment and emission form from the service configuration into the print data
        /// and adds the timezone and the two SEFAZ URLs used on the printout.
        /// </summary>
        protected override void AtualizarDadosImpressao(ImpressaoVO impressaoVO)
        {
            Entidades.ConfiguracaoServico configuracaoServico = service.Obter();
            // The URL record is chosen by environment, the company's state and the layout version,
            // so both URLs change together when any of these changes.
            Entidades.UrlConsulta urlConsulta = new UrlConsultaService().Obter(configuracaoServico.ambiente, new EmpresaService().Obter().cidade.uf, configuracaoServico.ObterVersaoLayout());
            impressaoVO.detalhamento.ambienteEmissao = configuracaoServico.ambiente;
            impressaoVO.detalhamento.formaEmissao = configuracaoServico.formaEmissao;
            impressaoVO.detalhamento.fusoHorario = MineTra.Funcoes.GetFusoHorario(true);
            impressaoVO.detalhamento.urlSefaz = urlConsulta.urlSefaz;
            impressaoVO.detalhamento.urlSefazConsulta = urlConsulta.urlQrCode;
        }

        /// <summary>
        /// Builds the unsigned cancellation event for an authorized sale; CancelarVenda signs the
        /// result, so nothing here may change after signing.
        /// </summary>
        private string GerarXmlCancelamento(Entidades.Venda venda)
        {
            Entidades.Empresa empresa = new EmpresaService().Obter();
            Entidades.ConfiguracaoServico configuracaoServico = new ConfiguracaoServicoService().Obter();
            // nProt comes from the stored authorization protocol. When the sale has no
            // justification, a fixed text is used; otherwise special characters are removed before
            // it goes into the XML.
            DetEvento detEvento = new DetEvento
            {
                versao = "1.00",
                nProt = venda.protocoloAutorizacao,
                xJust = ((String.IsNullOrWhiteSpace(venda.justificativaCancelamento)) ? "CANCELAMENTO DE NFC-E" : MineTra.Funcoes.RemoveCaracteresEspeciais(venda.justificativaCancelamento, true))
            };
            // The Id joins "ID", event type "110111", the access key and "01". The same event type
            // is set in tpEvento, and the trailing "01" pairs with nSeqEvento = 1, so a change to
            // either needs a matching change to the other. dhEvento is the current local time.
            InformacoesCancelamento value = new InformacoesCancelamento
            {
                Id = string.Format("ID{0}{1}01", "110111", venda.chaveAutorizacao),
                cOrgao = empresa.cidade.uf.GetCodigoUf(),
                tpAmb = configuracaoServico.ambiente,
                CNPJ = empresa.cnpj,
                chNFe = venda.chaveAutorizacao,
                dhEvento = DradaRen.Utils.Funcoes.FormatarDataHoraNFe(new DateTime?(DateTime.Now)),
                tpEvento = "110111",
                nSeqEvento = 1,
                verEvento = "1.00",
                detEvento = detEvento
            };
            // Nests the event in EnvEvento; every layer gets version "1.00", matching verEvento
            // and the detEvento version.
            Evento value2 = new Evento("1.00")
            {
                infEvento = value
            };
            EnvEvento @class = new EnvEvento("1.00")
            {
                evento = value2
            };
            // Whitespace is normalized on the serialized XML before it is handed back for signing.
            return @class
    .ConverteClassEmXmlString()
    .NormalizarEspacosEmBranco();
        }

        /// <summary>
        /// Signs and sends the cancellation event, saves request and response files, and on
        /// acceptance stores the event proc, status and cancellation protocol on the sale. A
        /// rejected event returns code 78 after the sale is persisted with the rejection reason.
        /// </summary>
        protected override Retorno CancelarVenda(Entidades.Venda venda)
        {
            Retorno retorno = new Retorno(1);
            try
            {
                Entidades.ConfiguracaoServico confServico = GetConfiguracaoServico();
                // The event-reception service version labels the ProcEventoNFe built on success,
                // independent of the "1.00" inside the event.
                string versao = confServico.versaoRecepcaoEvento.VersaoServicoParaString();
                // The signed XML is kept on venda.xmlEnvio and written to disk before
                // transmission, so the request exists on disk even if the call fails.
                string text = CertificadoUtils.RealizarAssinatura(confServico.certificado, GerarXmlCancelamento(venda), TAssinatura.CANCELAMENTO);
                venda.xmlEnvio = text;
                DradaRen.Utils.Funcoes.SalvarXmlEnvio(new DadosDocumentoDTO(venda));
                log.Info(string.Format("PDV:{0} - Xml cancelamento assinado => {1}", numeroPdv, text));
                // The raw response text is logged and saved before any parsing, so a response that
                // cannot be parsed is still kept.
                string text2 = ((IDNfe.Servicos.Retorno.RetornoBasico)ObjectFactory.GetSServicosNfe(ObjectFactory.GetConfiguracaoServicoNfe(confServico)).RecepcaoEvento(IDNfe.Classes.Servicos.Tipos.TipoRecepcaoEvento.Cancelamento, text)).RetornoCompletoStr;
                log.Info(string.Format("PDV:{0} - Xml cancelamento retorno => {1}", numeroPdv, text2));
                venda.xmlRetorno = text2;
                DradaRen.Utils.Funcoes.SalvarXmlRetorno(new DadosDocumentoDTO(venda));
                try
                {
                    // The signed request is parsed back so its evento can be placed unchanged
                    // inside the proc document.
                    EnvEvento envEvento = text.ConverteXmlStringEmClass<EnvEvento>();
                    RetornoEventoServico retornoEventoServico = text2.ConverteXmlStringEmClass<RetornoEventoServico>();
                    // The returned retEvento gets version "1.00" before it is embedded next to the
                    // sent event.
                    retornoEventoServico.retEvento.versao = "1.00";
                    // On rejection the reason is stored and the sale persisted, then code 78
                    // carries the same reason back to the caller.
                    if (!retornoEventoServico.ValidarSucesso())
                    {
                        venda.informacaoRetornoEnvio = retornoEventoServico.GetMotivo();
                        log.Debug(string.Format("PDV:{0} - Venda:{1} => Persistindo", numeroPdv, venda.numeroDocumento));
                        new VendaService().Salvar(venda);
                        retorno.AtualizarRetorno(78, "0", retornoEventoServico.GetMotivo());
                        return retorno;
                    }
                    // ProcEventoNFe pairs the event exactly as sent with the authority's
                    // retEvento.
                    ProcEventoNFe procEventoNFe = new ProcEventoNFe();
                    procEventoNFe.versao = versao;
                    procEventoNFe.evento = envEvento.evento;
                    procEventoNFe.retEvento = retornoEventoServico.retEvento;
                    // Runs of three spaces in the serialized proc are turned into one before the
                    // text is stored on the sale.
                    venda.xmlCancelamento = procEventoNFe.ConverteClassEmXmlString().Replace("   ", " ");
                    venda.codigoStatus = retornoEventoServico.GetCodigoStatus();
                    // The null-conditional chain leaves protocoloCancelamento null when the
                    // response has no infEvento.
                    venda.protocoloCancelamento = procEventoNFe?.retEvento?.infEvento?.nProt;
                    venda.informacaoRetornoEnvio = retornoEventoServico.GetMotivo();
                    // Only the recipient XML file is written on success; the sale entity is not
                    // passed to VendaService here.
                    DradaRen.Utils.Funcoes.SalvarXmlDestinatario(new DadosDocumentoDTO(venda));
                }
                catch (Exception ex)
                {
                    // A failure while parsing or handling the response returns the raw response
                    // text as the message, so the authority's answer is not lost.
                    log.Error(string.Format("PDV:{0}", numeroPdv), ex);
                    retorno.AtualizarRetornoExcecao(text2);
                }
            }
            catch (IDNfe.Classes.Excecoes.NfeValidacaoException nfeValidacaoException)
            {
                // Library validation errors become code 127 with their details; anything else
                // before the response arrives is reported with the exception message.
                log.Error(nfeValidacaoException);
                retorno.AtualizarRetorno(127, string.Empty, nfeValidacaoException.GetDetalhamentoException());
            }
            catch (Exception ex2)
            {
                log.Error(ex2);
                retorno.AtualizarRetornoExcecao(ex2.Message);
            }
            return retorno;
        }

        /// <summary>
        /// Concludes a sale: validates the certificate, prepares or reuses the signed XML, records
        /// history, then either stops in contingency or transmits and stores the authorization.
        /// entrandoContingencia is true only on the nested call from ConcluirEmContingencia.
        /// </summary>
        protected override Retorno ConcluirVenda(ref Entidades.Venda venda, bool entrandoContingencia = false)
        {
            try
            {
                // The certificate is checked before anything is built; a ValidacaoException ends
                // the call with a Retorno made from it and leaves the sale untouched.
                ValidarConfiguracaoCertificado();
            }
            catch (ValidacaoException ex)
            {
                log.Debug(string.Format("PDV:{0}", numeroPdv), ex);
                return new Retorno(ex);
            }
            Retorno retorno = new Retorno(1);
            Entidades.ConfiguracaoServico configuracaoServico = GetConfiguracaoServico();
            // The authorization service version labels the nfeProc wrapper built after a
            // successful authorization.
            string versao = configuracaoServico.versaoAutorizacao.VersaoServicoParaString();
            // Unless contingency was set manually or is being entered now, this in-memory
            // configuration is put back to formaEmissao 1; the change is not saved here.
            if (!entrandoContingencia && !configuracaoServico.contingenciaManual)
            {
                configuracaoServico.formaEmissao = 1;
            }
            gerenciador = GetGerenciador();
            // formaAtualizada makes the reset to form 1 happen only once per sale, so the
            // contingency form set by EntrarModoContingencia survives the nested call.
            if (!venda.formaAtualizada)
            {
                venda.formaEmissao = 1;
                venda.formaAtualizada = true;
            }
            // When the configuration is not in normal mode, the sale takes form 9 and copies the
            // configuration's justification and entry time.
            if (!configuracaoServico.ModoEmissaoNormal())
            {
                venda.justificativaContingencia = configuracaoServico.justificativaContingencia;
                venda.entradaContingencia = configuracaoServico.entradaContingencia;
                venda.formaEmissao = 9;
            }
            string text = venda.xmlEnvio;
            enviNFe enviNFe;
            // A contingency sale that already has a signed XML is not signed again, so its key,
            // signature and emission time stay as first issued.
            if (venda.formaEmissao.FormaEmissaoContingencia() && !string.IsNullOrWhiteSpace(text))
            {
                log.Debug(string.Format("PDV:{0} => Carregando xml gerado anteriormente", numeroPdv));
                // The stored text goes through FormatarTagPagamentoAutorizado before it is parsed
                // into enviNFe and through FormatarTagPagamento before it is sent.
                text = gerenciador.FormatarTagPagamentoAutorizado(text);
                enviNFe = text.ConverteXmlStringEmClass<enviNFe>();
                text = gerenciador.FormatarTagPagamento(text);
            }
            else
            {
                log.Debug(string.Format("PDV:{0} => RealizarAssinatura", numeroPdv));
                // Only normal-mode sales get the current time; a contingency sale keeps its
                // earlier emission time.
                if (!venda.formaEmissao.FormaEmissaoContingencia())
                {
                    venda.dataHoraEmissao = DateTime.Now;
                }
                // Free-text fields are cleaned before GerarXmlVenda places them in the document.
                venda.observacao = venda.observacao.NormalizarEspacosEmBranco();
                venda.observacao = venda.observacao.RemoveCaracteresEspeciais();
                venda.nomeOperador = venda.nomeOperador.RemoveCaracteresEspeciais();
                venda.nomeVendedor = venda.nomeVendedor.RemoveCaracteresEspeciais();
                // Order matters: the sale XML is signed, parsed into enviNFe, extended with
                // supplementary information, serialized and formatted. The values below are read
                // from the object parsed before the supplementary step.
                text = CertificadoUtils.RealizarAssinatura(configuracaoServico.certificado, gerenciador.GerarXmlVenda(venda), TAssinatura.VENDA);
                enviNFe = gerenciador.GerarEnviNFe(text);
                text = gerenciador.GerarInformacoesSuplementares(venda, enviNFe).ConverteClassEmXmlString();
                text = gerenciador.FormatarXml(text);
                log.Info(string.Format("PDV:{0} - Xml assinado => {1}", numeroPdv, text));
                // The access key is the infNFe Id without its "NFe" prefix; it stays null if the
                // Id is missing.
                venda.chaveAutorizacao = enviNFe?.NFe?.infNFe?.Id?.Replace("NFe", string.Empty);
                // dhEmi from the generated document replaces dataHoraEmissao, so the stored time
                // always matches the signed XML.
                venda.dataHoraEmissao = Convert.ToDateTime(enviNFe.NFe.infNFe.ide.dhEmi);
                // The Base64 digest of the signature is stored; RealizarCorrecaoVenda compares
                // this same encoding with the digVal returned by the authority.
                venda.digitValue = Convert.ToBase64String(enviNFe?.NFe?.Signature?.SignedInfo?.Reference?.DigestValue);
                // Each total is copied from ICMSTot, and any missing node along the chain yields
                // zero.
                venda.valorICMS = enviNFe?.NFe?.infNFe?.total?.ICMSTot?.vICMS ?? 0m;
                venda.valorDesonerado = enviNFe?.NFe?.infNFe?.total?.ICMSTot?.vICMSDeson ?? 0.00m;
                venda.valorTotalAutorizado = enviNFe?.NFe?.infNFe?.total?.ICMSTot?.vNF ?? 0.00m;
                venda.baseCalculoICMS = enviNFe?.NFe?.infNFe?.total?.ICMSTot?.vBC ?? 0.00m;
                venda.valorST = enviNFe?.NFe?.infNFe?.total?.ICMSTot?.vST ?? 0.00m;
                venda.baseCalculoST = enviNFe?.NFe?.infNFe?.total?.ICMSTot?.vBCST ?? 0.00m;
                venda.valorProdutos = enviNFe?.NFe?.infNFe?.total?.ICMSTot?.vProd ?? 0.00m;
                venda.valorTotalDesconto = enviNFe?.NFe?.infNFe?.total?.ICMSTot?.vDesc ?? 0.00m;
                venda.valorTotalPis = enviNFe?.NFe?.infNFe?.total?.ICMSTot?.vPIS ?? 0.00m;
                venda.valorCofins = enviNFe?.NFe?.infNFe?.total?.ICMSTot?.vCOFINS ?? 0.00m;
                venda.valorOutros = enviNFe?.NFe?.infNFe?.total?.ICMSTot?.vOutro ?? 0.00m;
                venda.informacaoComplementar = (enviNFe?.NFe?.infNFe?.infAdic?.infCpl ?? string.Empty);
                venda.xmlEnvio = text;
                // num counts cancelled items met so far, in ordem order; it shifts the XML item
                // numbers so they line up with sale items.
                int num = 0;
                // After this block, list holds the sale items in ascending ordem.
                var orderedEnumerable = from v in venda.itens.Cast<Entidades.VendaItem>()
                                        orderby v.ordem
                                        select v;
                List<Entidades.VendaItem> list = new List<Entidades.VendaItem>();
                list = venda.itens.ToList();
                list.Clear();
                List<Entidades.VendaItem> list2 = orderedEnumerable.ToList();
                if (list2.Count > 0)
                {
                    foreach (Entidades.VendaItem vendaItemClassificado in list2)
                    {
                        foreach (Entidades.VendaItem vendaItem in venda.itens)
                        {
                            if (vendaItem.ordem == vendaItemClassificado.ordem)
                            {
                                list.Add(vendaItem);
                            }
                        }
                    }
                }
                // Example: ordem 1, 2 and 3 with item 2 cancelled. Item 1 matches nItem 1 with num
                // 0; item 2 raises num to 1; item 3 matches nItem 2, since 2 + 1 = 3. This lines
                // up when det leaves out cancelled items and ordem starts at 1.
                foreach (Entidades.VendaItem vendaItem2 in list)
                {
                    if (vendaItem2.cancelado)
                    {
                        num++;
                        continue;
                    }
                    // The first det entry matching the shifted number ends the search for this
                    // sale item.
                    foreach (DradaRen.Objetos.Xmls.XmlNfe.DetalhamentoProduto item in enviNFe?.NFe?.infNFe?.det)
                    {
                        if (item.nItem + num == vendaItem2.ordem)
                        {
                            foreach (Entidades.VendaItem vendaItem3 in venda.itens)
                            {
                                if (vendaItem3.ordem == vendaItem2.ordem)
                                {
                                    // The XML values use "." as decimal separator; it is replaced
                                    // with "," before Convert.ToDecimal, which parses with the
                                    // current culture. A missing value becomes null and converts
                                    // to 0.
                                    vendaItem3.totalDescontoComRateio = Convert.ToDecimal(item?.prod?.vDesc?.Replace(".", ","));
                                    vendaItem3.totalAcrescimoComRateio = Convert.ToDecimal(item?.prod?.vOutro?.Replace(".", ","));
                                    break;
                                }
                            }
                            break;
                        }
                    }
                }
                log.Debug(string.Format("PDV:{0} => SalvarXmlEnvio", numeroPdv));
                // The final signed and formatted XML is written to disk only after the item
                // discounts and surcharges have been filled in.
                DradaRen.Utils.Funcoes.SalvarXmlEnvio(new DadosDocumentoDTO(venda, cancelamento: false));
            }
            // History is written on both paths, so every signed version is kept. This call sits
            // outside any try, so its exception ends ConcluirVenda before transmission.
            SalvarHistoricoVenda(ref venda);
            // In contingency the sale gets status "1" and the call returns code 1 without
            // transmitting; manual contingency also sets a message.
            if (!configuracaoServico.ModoEmissaoNormal())
            {
                venda.codigoStatus = "1";
                log.Info(string.Format("PDV:{0} => Venda concluída em contigência", numeroPdv));
                if (configuracaoServico.contingenciaManual)
                {
                    retorno.mensagem = "Modo contingencia devido falha de comunicacao com o servico.";
                }
                return retorno;
            }
            try
            {
                log.Info(string.Format("PDV:{0} - Venda => {1} => Envio", numeroPdv, venda.numeroDocumento));
                // Synchronous authorization. The raw response is logged and saved before parsing,
                // so a later parse failure still leaves it on disk.
                string xmlRetorno = ((IDNfe.Servicos.Retorno.RetornoBasico)ObjectFactory.GetSServicosNfe(ObjectFactory.GetConfiguracaoServicoNfe(configuracaoServico)).NFeAutorizacao(IDNfe.Classes.Servicos.Tipos.IndicadorSincronizacao.Sincrono, text)).RetornoCompletoStr;
                log.Info(string.Format("PDV:{0} - Venda => {1} - Xml retorno envio => {2}", numeroPdv, venda.numeroDocumento, xmlRetorno));
                venda.xmlRetorno = xmlRetorno;
                DradaRen.Utils.Funcoes.SalvarXmlRetorno(new DadosDocumentoDTO(venda, cancelamento: false));
                try
                {
                    // The root name is rewritten so a receipt-query response can still be parsed
                    // as RetornoEnvioNfe.
                    xmlRetorno = xmlRetorno.Replace("retConsReciNFe", "retEnviNFe");
                    venda.xmlRetorno = xmlRetorno;
                    RetornoEnvioNfe retorno60 = xmlRetorno.ConverteXmlStringEmClass<RetornoEnvioNfe>();
                    // A non-authorized response is stored and the sale persisted first. A paused
                    // service or an uncatalogued error is then thrown to the catches below, which
                    // switch to contingency. Otherwise code 40 carries the protocol's cStat and
                    // reason when the batch was processed and has one, or else the response's own.
                    if (!retorno60.ValidarAutorizacao())
                    {
                        venda.codigoStatus = retorno60.GetCodigoStatus();
                        venda.informacaoRetornoEnvio = retorno60.GetMotivo();
                        log.Info(string.Format("PDV:{0} - Venda => {1} - cStat => {2} - Motivo => {3}", numeroPdv, venda.numeroDocumento, venda.codigoStatus, venda.informacaoRetornoEnvio));
                        new VendaService().Salvar(venda);
                        if (retorno60.VerificarServicoParalisado())
                        {
                            throw new IDNfe.Classes.Excecoes.NfeServicoException("Serviço Paralisado");
                        }
                        if (retorno60.VerificarErroNaoCatalogado())
                        {
                            throw new IDNfe.Classes.Excecoes.NfeErroNaoCatalogadoException(retorno60.GetMotivo());
                        }
                        if (retorno60.ValidarProcessamentoLote() && retorno60.protNFe?.infProt != null)
                        {
                            retorno.AtualizarRetorno(40, retorno60.protNFe.infProt.cStat, retorno60.protNFe.infProt.xMotivo);
                        }
                        else
                        {
                            retorno.AtualizarRetorno(40, retorno60.cStat, retorno60.xMotivo);
                        }
                        return retorno;
                    }
                    // Authorized: the nfeProc joins the NFe as sent with the returned protocol,
                    // and its payment tags are formatted before storage.
                    RetornoNfeProc retornoNfeProc = new RetornoNfeProc
                    {
                        versao = versao,
                        NFe = enviNFe.NFe,
                        protocoloRetorno = retorno60.protNFe
                    };
                    venda.xmlAutorizado = gerenciador.FormatarTagPagamento(retornoNfeProc.ConverteClassEmXmlString());
                    venda.dataAutorizacaoXml = retorno60.GetDataHoraAutorizacaoXml();
                    venda.protocoloAutorizacao = retorno60.GetProtocoloAutorizacao();
                    venda.codigoStatus = retorno60.GetCodigoStatus();
                    venda.ambienteEmissao = retorno60.tpAmb;
                    venda.informacaoRetornoEnvio = retorno60.GetMotivo();
                    DradaRen.Utils.Funcoes.SalvarXmlDestinatario(new DadosDocumentoDTO(venda, cancelamento: false));
                }
                catch (IDNfe.Classes.Excecoes.NfeServicoException nfeServicoException)
                {
                    // These catches see only what happens after the response arrived: the two
                    // thrown cases switch to contingency, and any other error returns the raw
                    // response text.
                    log.Error(string.Format("PDV:{0} - Venda => {1} - WebException => {2}", numeroPdv, venda.numeroDocumento, nfeServicoException.GetType()), nfeServicoException);
                    retorno = ConcluirEmContingencia(venda, "Modo contingencia devido falha de comunicacao com o servico.");
                }
                catch (IDNfe.Classes.Excecoes.NfeErroNaoCatalogadoException nfeErroNaoCatalogadoException)
                {
                    log.Error(string.Format("PDV:{0} - Venda => {1}", numeroPdv, venda.numeroDocumento), nfeErroNaoCatalogadoException);
                    retorno = ConcluirEmContingencia(venda, "Modo contingencia devido ao retorno de erro nao catalogado pela SEFAZ.");
                }
                catch (Exception ex)
                {
                    log.Error(string.Format("PDV:{0} - Venda => {1}", numeroPdv, venda.numeroDocumento), ex);
                    retorno.AtualizarRetornoExcecao(xmlRetorno);
                }
            }
            catch (IDNfe.Classes.Excecoes.NfeValidacaoException nfeValidacaoException)
            {
                // These catches cover the transmission call and response saving. Library
                // validation gives code 127; web, invalid-operation, endpoint and timeout errors
                // switch to contingency.
                log.Error(string.Format("PDV:{0} - Venda => {1} - NfeValidacaoException => {2}", numeroPdv, venda.numeroDocumento, nfeValidacaoException.GetType()), nfeValidacaoException);
                retorno.AtualizarRetorno(127, string.Empty, nfeValidacaoException.GetDetalhamentoException());
            }
            catch (WebException ex2)
            {
                log.Error(string.Format("PDV:{0} - Venda => {1} - WebException => {2}  status=> {3}", numeroPdv, venda.numeroDocumento, ex2.GetType(), ex2.Status.ToString()), ex2);
                retorno = ConcluirEmContingencia(venda, "Modo contingencia devido falha de comunicacao com o servico.");
            }
            catch (InvalidOperationException ex3)
            {
                log.Error(string.Format("PDV:{0} - Venda => {1} - InvalidOperationException => {2}", numeroPdv, venda.numeroDocumento, ex3.GetType()), ex3);
                retorno = ConcluirEmContingencia(venda, "Modo contingencia devido falha de comunicacao com o servico.");
            }
            catch (EndpointNotFoundException ex4)
            {
                log.Error(string.Format("PDV:{0} - Venda => {1} - EndpointNotFoundException => {2}", numeroPdv, venda.numeroDocumento, ex4.GetType()), ex4);
                retorno = ConcluirEmContingencia(venda, "Modo contingencia devido falha de comunicacao com o servico.");
            }
            catch (TimeoutException ex5)
            {
                log.Error(string.Format("PDV:{0} - Venda => {1} - TimeoutException => {2}", numeroPdv, venda.numeroDocumento, ex5.GetType()), ex5);
                retorno = ConcluirEmContingencia(venda, "Modo contingencia devido falha de comunicacao com o servico.");
            }
            catch (Exception ex6)
            {
                log.Error(string.Format("PDV:{0} - Venda => {1} - Exception => {2}", numeroPdv, venda.numeroDocumento, ex6.GetType()), ex6);
                // Any other error is reported with its details and the sale stays as saved so far.
                retorno.AtualizarRetornoExcecao(ex6.GetDetalhamentoException());
            }
            return retorno;
        }

        /// <summary>
        /// Operations that apply to other fiscal solutions return code 152 with a fixed message and
        /// do nothing else; the same holds for the complementary-document and TEF overrides below.
        /// </summary>
        protected override Retorno ConfirmarPagamentoCartao(ref Entidades.Venda venda)
        {
            return new Retorno(152, string.Empty, "Operação inválida para uso de NFC-e");
        }

        protected override Retorno TransmitirCfeComplementar(Entidades.Venda venda, ref Entidades.CfeComplementar cfeComplementar)
        {
            return new Retorno(152, string.Empty, "Operação inválida para uso de NFC-e");
        }

        protected override Retorno CancelarCfeComplementar(Entidades.CfeComplementar cfeComplementar)
        {
            return new Retorno(152, string.Empty, "Operação inválida para uso de NFC-e");
        }

        /// <summary>
        /// The print data is serialized to JSON for the PDF library, and its JSON reply is turned
        /// back into a Retorno; cancelled sales use the cancellation layout.
        /// </summary>
        protected override Retorno GerarPdf(ImpressaoVO dadosImpressao)
        {
            if (dadosImpressao.venda.Cancelada())
            {
                return JsonConvert.DeserializeObject<Retorno>(IDPdf.GerenciadorPdf.ImprimirCancelamento(JsonConvert.SerializeObject(dadosImpressao), false));
            }
            return JsonConvert.DeserializeObject<Retorno>(IDPdf.GerenciadorPdf.ImprimirVenda(JsonConvert.SerializeObject(dadosImpressao), false));
        }

        /// <summary>
        /// Records the sale's current xmlEnvio with series, number and the PDV id reached through
        /// the sale's daily movement.
        /// </summary>
        private void SalvarHistoricoVenda(ref Entidades.Venda venda)
        {
            try
            {
                log.Info(string.Format("PDV:{0} - Venda => {1} - Forma emissão =>  {2}", numeroPdv, venda.numeroDocumento, venda.formaEmissao));
                Entidades.VendaHistorico value = new Entidades.VendaHistorico
                {
                    serie = venda.serieDocumento.serie,
                    numeroDocumento = Convert.ToInt64(venda.numeroDocumento),
                    numeroPdv = new MovimentoDiarioService().Obter(venda.movimentoDiario.id).pdv.id,
                    xmlEnvio = venda.xmlEnvio
                };
                new VendaHistoricoService().Salvar(value);
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0} => Não foi possível gravar o histórico da venda.", numeroPdv), ex);
                // Any failure is logged and rethrown as a plain Exception carrying only the inner
                // message.
                throw new Exception($"Não foi possível gravar o histórico da venda. {ex.Message}");
            }
        }

        /// <summary>
        /// Switches to contingency and concludes the sale again. It refuses with code 121 when this
        /// PDV has no authorized sale yet.
        /// </summary>
        private Retorno ConcluirEmContingencia(Entidades.Venda venda, string motivoEntrada)
        {
            log.Info(string.Format("PDV:{0} - Venda => {1} - Contingência => {2}", numeroPdv, venda.numeroDocumento, motivoEntrada));
            Retorno retorno = new Retorno(1);
            try
            {
                log.Info("Verificando de existem notas autorizadas no banco.");
                if (!new VendaService().VerificarExistenciaNotaAutorizada(numeroPdv))
                {
                    log.Info(string.Format("PDV:{0} => Não existem vendas autorizadas.", numeroPdv));
                    retorno.AtualizarRetorno(121, string.Empty, "Não foi possível entrar em modo Contingência, é necessário haver pelo menos um registro de venda emitida em modo normal no sistema");
                }
                else
                {
                    log.Info(string.Format("PDV:{0} => Existem vendas autorizadas, iniciando entrada em contingência", numeroPdv));
                    EntrarModoContingencia(ref venda, motivoEntrada);
                    // The configuration is read again; if it is still normal, for example because
                    // tipoContingencia is not NFC-e, an error is returned instead of retrying.
                    if (GetConfiguracaoServico().ModoEmissaoNormal())
                    {
                        log.Info(string.Format("PDV:{0} => Configuração permanece em modo normal.", numeroPdv));
                        retorno.AtualizarRetornoExcecao("Não foi possível entrar em modo Contingência.");
                    }
                    else
                    {
                        // The nested call passes entrandoContingencia, so the configuration is not
                        // reset to normal; it then stores the sale in contingency and returns
                        // before transmitting, which stops further recursion.
                        retorno = ConcluirVenda(ref venda, entrandoContingencia: true);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0} => Erro ao concluir em modo de contingência. ", numeroPdv), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }
            return retorno;
        }

        /// <summary>
        /// Puts the configuration back to form 1 with an empty justification and saves it; a sale
        /// with form 0 also becomes form 1. Errors are only logged.
        /// </summary>
        private void SairModoContingencia(ref Entidades.ConfiguracaoServico confServico, ref Entidades.Venda venda)
        {
            try
            {
                if (venda.formaEmissao == 0)
                {
                    venda.formaEmissao = 1;
                    venda.justificativaContingencia = string.Empty;
                }
                confServico.formaEmissao = 1;
                confServico.justificativaContingencia = string.Empty;
                new ConfiguracaoServicoService().Salvar(confServico);
                log.Info("Saindo do modo de contingência");
            }
            catch (Exception ex)
            {
                log.Error("Não foi possivel sair do modo de contingência...", ex);
            }
        }

        /// <summary>
        /// Saves the configuration in contingency (form 9, entry time, reason) when it is in normal
        /// mode, then moves the sale to contingency if it is not there already.
        /// </summary>
        public void EntrarModoContingencia(ref Entidades.Venda venda, string motivo)
        {
            try
            {
                ConfiguracaoServicoService configuracaoServicoService = new ConfiguracaoServicoService();
                Entidades.ConfiguracaoServico configuracaoServico = GetConfiguracaoServico();
                Configuracao configuracao = new Configuracao("");
                log.Info(string.Format("PDV:{0} - Forma emissão atual => {1} - Forma emissão venda => {2}", numeroPdv, configuracaoServico.formaEmissao, venda.formaEmissao));
                // Contingency is entered only when the configured contingency type is NFC-e.
                // Otherwise nothing changes and the caller reports that contingency was not entered.
                if (!configuracao.tipoContingencia.Equals(TSolucao.NFCE))
                {
                    log.Info("Tipo Solucao diferente de NFCE...");
                    return;
                }
                // Only a configuration in normal mode is changed, so an existing contingency keeps
                // its first entry time and justification.
                if (configuracaoServico.ModoEmissaoNormal())
                {
                    log.Info($"Entrando em modo de contigência ... {motivo}");
                    configuracaoServico.formaEmissao = 9;
                    configuracaoServico.entradaContingencia = DateTime.Now;
                    configuracaoServico.justificativaContingencia = motivo;
                    configuracaoServicoService.Salvar(configuracaoServico);
                }
                // The sale copies the configuration's justification and entry time, gets status
                // "1", and loses its xmlEnvio, which makes ConcluirVenda sign a new document.
                if (!venda.formaEmissao.FormaEmissaoContingencia())
                {
                    log.Info(string.Format("PDV:{0} - Venda => {1} => Atualizando forma de emissão venda para contingência", numeroPdv, venda.numeroDocumento));
                    venda.formaEmissao = 9;
                    venda.justificativaContingencia = configuracaoServico.justificativaContingencia;
                    venda.entradaContingencia = configuracaoServico.entradaContingencia;
                    venda.codigoStatus = "1";
                    venda.xmlEnvio = null;
                }
                log.Info($"Modo contingência habilitado. Forma de emissão => {configuracaoServico.formaEmissao}");
            }
            catch (Exception ex)
            {
                // Errors are only logged; ConcluirEmContingencia reads the configuration again to
                // see whether contingency took effect.
                log.Error(string.Format("PDV:{0}", numeroPdv), ex);
            }
        }

        protected override RespostaMfe GetDadosPagamentoAutorizado(Pagamento pagamento)
        {
            // An empty response object, since NFC-e has no MFE payment data.
            return new RespostaMfe();
        }

        /// <summary>
        /// Prefers the authorization time from the stored XML, converted by GetDaHoraEmissaoSefaz;
        /// otherwise uses dataHoraEmissao. Both use the "dd/MM/yyyy HH:mm:ss" format.
        /// </summary>
        protected override string GetDataHoraEmissao(Entidades.Venda venda)
        {
            if (venda.dataAutorizacaoXml != null)
            {
                return venda.dataAutorizacaoXml.GetDaHoraEmissaoSefaz().ToString("dd/MM/yyyy HH:mm:ss");
            }
            return venda.dataHoraEmissao.ToString("dd/MM/yyyy HH:mm:ss");
        }

        protected override Retorno GetMarcaModeloTipo(int numeroPdv)
        {
            // The equipment data is fixed and sent back as JSON in the Retorno value.
            Entidades.Equipamento obj = new Entidades.Equipamento
            {
                fabricante = TSat.EVLEVIA,
                modelo = TModeloSat.EVLEVIA_SERVICE.GetDescricaoEnum(),
                tipoSolucao = TSolucao.NFCE
            };
            return new Retorno(1, JsonConvert.SerializeObject(obj));
        }

        protected override Retorno GetVersaoSoftwareBasico()
        {
            // A fixed version string with code 1.
            return new Retorno(1, "000001");
        }

        protected override Retorno InformarDadosTef(PagamentoCartao dadosPagamento, DadosCartao dadosCartao)
        {
            return new Retorno(152, string.Empty, "Operação inválida para uso de NFC-e");
        }

        /// <summary>
        /// Builds, signs and sends a number-range void. On success it stores the proc XML, updates
        /// sales and series numbering, and tries an email copy. An already-voided range gives 109,
        /// and other rejections give 103.
        /// </summary>
        protected override Retorno Inutilizar(InutilizacaoVO inutilizacaoVO)
        {
            log.Info(string.Format("PDV:{0} - Modelo =>{1} - Série => {2} - Intervalo => {3} até {4}", numeroPdv, inutilizacaoVO.modelo, inutilizacaoVO.serie, inutilizacaoVO.inicial, inutilizacaoVO.final));
            Retorno retorno = new Retorno(1);
            try
            {
                Entidades.ConfiguracaoServico confServico = GetConfiguracaoServico();
                // Two versions are used: the authorization version labels the proc wrapper, while
                // the void request carries the inutilization version.
                string versao = confServico.versaoAutorizacao.VersaoServicoParaString();
                Entidades.Empresa empresa = new EmpresaService().Obter();
                InutNFe inutNFe = new InutNFe();
                inutNFe.versao = confServico.versaoInutilizacao.VersaoServicoParaString();
                inutNFe.infInut.tpAmb = confServico.ambiente;
                inutNFe.infInut.xServ = "INUTILIZAR";
                inutNFe.infInut.cUF = empresa.cidade.uf.GetCodigoUf();
                // Two-digit year taken as characters 3 and 4 of the current four-digit year.
                inutNFe.infInut.ano = DateTime.Now.Year.ToString().Substring(2, 2);
                inutNFe.infInut.CNPJ = empresa.cnpj;
                inutNFe.infInut.mod = inutilizacaoVO.modelo;
                inutNFe.infInut.serie = inutilizacaoVO.serie;
                inutNFe.infInut.nNFIni = inutilizacaoVO.inicial.ToString();
                inutNFe.infInut.nNFFin = inutilizacaoVO.final.ToString();
                inutNFe.infInut.Id = GeraIdInutilizacao(inutNFe.infInut);
                // A missing justification gets a fixed text; otherwise special characters are
                // removed.
                inutNFe.infInut.xJust = ((String.IsNullOrWhiteSpace(inutilizacaoVO.justificativa)) ? "Inutilizacao por motivo de falha na transmissao da venda!" : inutilizacaoVO.justificativa.RemoveCaracteresEspeciais());
                // The Id must be set before serializing, since the signed XML includes it.
                string text = CertificadoUtils.RealizarAssinatura(confServico.certificado, inutNFe.ConverteClassEmXmlString(), TAssinatura.INUTILIZACAO);
                log.Info(string.Format("PDV:{0} - Xml inutilizacao => {1}", numeroPdv, text));
                string text2 = ((IDNfe.Servicos.Retorno.RetornoBasico)ObjectFactory.GetSServicosNfe(ObjectFactory.GetConfiguracaoServicoNfe(confServico)).NfeInutilizacao(text)).RetornoCompletoStr;
                log.Info(string.Format("PDV:{0} - Xml retorno => {1}", numeroPdv, text2));

                var inutilizacaoService = new InutilizacaoService();
                try
                {
                    RetornoInutiliza retInutilizacao = text2.ConverteXmlStringEmClass<RetornoInutiliza>();
                    if (!retInutilizacao.ValidarSucesso())
                    {
                        // An already-voided range updates sale statuses only when it covers a
                        // single number; the call then returns 109 with the authority's code and
                        // message.
                        if (retInutilizacao.NotaInutilizada())
                        {
                            if (inutilizacaoVO.inicial.Equals(inutilizacaoVO.final))
                            {
                                inutilizacaoService.AtualizaStatusVendas(inutilizacaoVO.modelo, inutilizacaoVO.serie, inutilizacaoVO.inicial, inutilizacaoVO.final, retInutilizacao.GetMensagemRetorno());
                            }
                            log.Info(string.Format("PDV:{0} => Faixa já inutilizada. {1}", numeroPdv, retInutilizacao.GetMensagemRetorno()));
                            retorno = new RetornoTransmissao(inutilizacaoVO.dadosIdentificacaoDTO, 109, "0", retInutilizacao.GetMensagemRetorno())
                            {
                                transmissao =
                                {
                                    codigoRetorno = retInutilizacao.GetCodigoStatus(),
                                    mensagemComplementar = retInutilizacao.GetMensagemRetorno()
                                }
                            };
                            return retorno;
                        }
                        log.Info(string.Format("PDV:{0} => Problemas ao inutilizar notas. {1}", numeroPdv, retInutilizacao.GetMensagemRetorno()));
                        retorno = new RetornoTransmissao(inutilizacaoVO.dadosIdentificacaoDTO, 103, "0", retInutilizacao.GetMensagemRetorno())
                        {
                            transmissao =
                            {
                                codigoRetorno = retInutilizacao.GetCodigoStatus(),
                                mensagemComplementar = retInutilizacao.GetMensagemRetorno()
                            }
                        };
                        return retorno;
                    }
                    // Success: the signed request is parsed back and paired with the response in
                    // the proc that gets stored.
                    InutNFe xmlEnvioInutilizacao = text.ConverteXmlStringEmClass<InutNFe>();
                    DradaRen.Objetos.Xmls.XmlNfe.Retorno.ProcInutilizacaoNFe procInutilizacaoNFe = new DradaRen.Objetos.Xmls.XmlNfe.Retorno.ProcInutilizacaoNFe();
                    procInutilizacaoNFe.versao = versao;
                    procInutilizacaoNFe.inutNFe = xmlEnvioInutilizacao;
                    procInutilizacaoNFe.retInutNFe = retInutilizacao;
                    retorno.mensagem = retInutilizacao.GetMensagemRetorno();
                    Entidades.Inutilizacao inutilizacao = new Entidades.Inutilizacao();
                    // The stored key is the Id without its "ID" prefix, as built by
                    // GeraIdInutilizacao.
                    inutilizacao.chave = inutNFe.infInut.Id.Replace("ID", string.Empty);
                    inutilizacao.xml = procInutilizacaoNFe.ConverteClassEmXmlString();
                    inutilizacao.xmlEnvio = text;
                    inutilizacao.dataEmissao = DateTime.Now;
                    // The XML is stored first, then sale statuses for the range and the series
                    // number up to the final number are updated.
                    inutilizacaoService.GravarXmlInutilizacao(inutilizacao);
                    inutilizacaoService.AtualizaStatusVendas(inutilizacaoVO.modelo, inutilizacaoVO.serie, inutilizacaoVO.inicial, inutilizacaoVO.final, retInutilizacao.GetMensagemRetorno());
                    inutilizacaoService.AtualizaNumeroSerie(inutilizacaoVO.modelo, inutilizacaoVO.serie, inutilizacaoVO.final);
                    string diretorioArmazenamentoXml2 = new EmpresaService().GetDiretorioArmazenamentoXml();
                    // The path is built by string joining, so the configured directory has to end
                    // with a separator.
                    string caminhoArquivoInutilizacao = $"{diretorioArmazenamentoXml2}XML_DESTINATARIO\\{inutilizacao.chave}-inut.xml";
                    retorno = new RetornoTransmissao(inutilizacaoVO.dadosIdentificacaoDTO, retorno)
                    {
                        transmissao =
                        {
                            mensagemComplementar = retInutilizacao.GetMensagemRetorno()
                        }
                    };

                    // The email copy is the last step; an InexistenteException is only logged and
                    // the void still counts as successful.
                    try
                    {
                        new ConfiguracaoEmailService().Obter().EnviarEmailAutomaticoCopiaInutilizacao(caminhoArquivoInutilizacao, inutilizacaoVO.inicial, inutilizacaoVO.final, DateTime.Now, new EmpresaService().Obter().razaoSocial);
                    }
                    catch (InexistenteException ex)
                    {
                        log.Debug(string.Format("PDV:{0}", numeroPdv), ex);
                    }
                }
                catch (IDNfe.Classes.Excecoes.NfeValidacaoException nfeValidacaoException)
                {
                    // Response parse or processing failures return the raw response text; errors
                    // before the response use the exception message.
                    log.Error(string.Format("PDV:{0}", numeroPdv), nfeValidacaoException);
                    retorno.AtualizarRetorno(127, string.Empty, nfeValidacaoException.GetDetalhamentoException());
                }
                catch (Exception ex2)
                {
                    log.Error(string.Format("PDV:{0}", numeroPdv), ex2);
                    retorno.AtualizarRetornoExcecao(text2);
                }
            }
            catch (Exception ex3)
            {
                log.Error(string.Format("PDV:{0}", numeroPdv), ex3);
                retorno.AtualizarRetornoExcecao(ex3.Message);
            }
            return retorno;
        }

        protected override DateTime ObterDataExpiracaoCertificado()
        {
            return CertificadoUtils.ObterDataExpiracao();
        }

        /// <summary>
        /// Validation throws ValidacaoException with a specific code instead of returning; passing
        /// always yields code 1. The checks in the first block run only when a name is given.
        /// </summary>
        protected override Retorno ValidarCliente(Entidades.VendaCliente cliente)
        {
            Retorno retorno = new Retorno(1);
            if (!string.IsNullOrWhiteSpace(cliente.nomeRazao))
            {
                EmpresaService empresaService = new EmpresaService();
                // With a name present, a CPF/CNPJ is required, must differ from the issuer's CNPJ,
                // and the recipient indicator must be 1, 2 or 9.
                if (!string.IsNullOrWhiteSpace(cliente.cpfCnpj) && empresaService.Obter().cnpj == cliente.cpfCnpj)
                {
                    throw new ValidacaoException(140, "CNPJ do Destinatário não pode ser igual ao do Emitente.");
                }
                if (cliente.nomeRazao.Length < 2)
                {
                    throw new ValidacaoException(137, string.Format("O campo {0} precisa ter no mínimo 2 caracteres!", "nome"));
                }
                if (string.IsNullOrWhiteSpace(cliente.cpfCnpj))
                {
                    throw new ValidacaoException(47, "Valor inválido");
                }
                int num = cliente.tipoIndicadorDestinatario;
                if (num != 1 && num != 2 && num != 9)
                {
                    throw new ValidacaoException(77, "Valor inválido");
                }
            }
            // The CEP and phone checks run only when there is no CPF/CNPJ; a CEP must then have
            // exactly 8 characters.
            if (!string.IsNullOrWhiteSpace(cliente.cep) && cliente.cep.Length != 8 && string.IsNullOrWhiteSpace(cliente.cpfCnpj))
            {
                throw new ValidacaoException(136, "Valor inválido");
            }
            if (!string.IsNullOrWhiteSpace(cliente.telefone) && cliente.telefone.Length < 6 && string.IsNullOrWhiteSpace(cliente.cpfCnpj))
            {
                throw new ValidacaoException(139, string.Format("O campo {0} precisa ter no mínimo 2 caracteres!", "telefone"));
            }
            // With an address present, number and district need at least 2 characters and the city
            // must exist with a nonzero IBGE code.
            if (!string.IsNullOrWhiteSpace(cliente.endereco))
            {
                if (string.IsNullOrWhiteSpace(cliente.numero) || cliente.numero.Length < 2)
                {
                    throw new ValidacaoException(73, "Valor inválido");
                }
                if (string.IsNullOrWhiteSpace(cliente.bairro) || cliente.bairro.Length < 2)
                {
                    throw new ValidacaoException(74, "Valor inválido");
                }
                if (cliente.cidade == null || cliente.cidade.codigoIbge.Equals(0))
                {
                    throw new ValidacaoException(76, "Valor inválido");
                }
            }
            return retorno;
        }

        /// <summary>
        /// Authorized sales always pass. Cancelled ones need parameter 13 to be true, and any other
        /// status passes only if the sale was issued in contingency.
        /// </summary>
        protected override void ValidarReimpressao(Entidades.Venda venda)
        {
            if (!venda.Autorizada())
            {
                if (venda.Cancelada())
                {
                    if (!new ParametroService().Obter(13, true).GetValorBooleano("S"))
                    {
                        log.Debug("Impressão de DANFE de cancelamento não habilitado!");
                        throw new ValidacaoException(143, string.Format("Impressão de DANFE de cancelamento não habilitado!"));
                    }
                }
                else if (!venda.EmitidaContingencia())
                {
                    log.Debug("Status {0} é inválido para impressão!");
                    throw new ValidacaoException(101, $"Status {venda.statusNfe.ToLower()} é inválido para impressão!");
                }
            }
        }

        protected override void ValidarConfiguracaoCertificado()
        {
            new ConfiguracaoServicoService().ValidarCertificado();
        }

        protected override RetornoPagamento ValidarFormaCartao(PagamentoCartao dadosPagamento)
        {
            // Card data is reported as not stored locally.
            return new RetornoPagamento(armazenadoLocalmente: false);
        }

        /// <summary>
        /// Returns the raw protocol-query response for the key in Retorno.valor without parsing it.
        /// </summary>
        public Retorno ConsultarNotaAutorizada(string chave)
        {
            log.Info("inicio");
            Retorno retorno = new Retorno(1);
            try
            {
                IDNfe.Servicos.ServicosNfe servicosNfe = ObjectFactory.GetSServicosNfe(ObjectFactory.GetConfiguracaoServicoNfe(GetConfiguracaoServico()));
                retorno.valor = ((IDNfe.Servicos.Retorno.RetornoBasico)servicosNfe.NfeConsultaProtocolo(chave)).RetornoCompletoStr;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }
            return retorno;
        }

        /// <summary>
        /// Queries the authority for each signed version in the sale's history and rewrites the
        /// sale from the first version found authorized. Code 100 means none matched.
        /// </summary>
        protected override Retorno RealizarCorrecaoVenda(Entidades.Venda venda)
        {
            log.Info(string.Format("PDV:{0} - Venda => {1}", numeroPdv, venda.numeroDocumento));
            Retorno retorno = new Retorno(1);
            try
            {
                IDNfe.Servicos.ServicosNfe servicosNfe = ObjectFactory.GetSServicosNfe(ObjectFactory.GetConfiguracaoServicoNfe(GetConfiguracaoServico()));
                List<Entidades.VendaHistorico> list = new VendaHistoricoService().ObterHistorico(Convert.ToInt64(venda.numeroDocumento), venda.serieDocumento.serie, new MovimentoDiarioService().Obter(venda.movimentoDiario.id).pdv.id);
                bool flag = false;
                // Set before the loop because CorrigirVendaBD reads the field.
                gerenciador = GetGerenciador();
                foreach (Entidades.VendaHistorico item in list)
                {
                    enviNFe xmlEnvio = gerenciador.GetXmlEnvioFormatado(item.xmlEnvio).ConverteXmlStringEmClass<enviNFe>();
                    string value = xmlEnvio?.NFe?.infNFe?.Id?.Replace("NFe", string.Empty);
                    string retornoCompleto = ((IDNfe.Servicos.Retorno.RetornoBasico)servicosNfe.NfeConsultaProtocolo(value)).RetornoCompletoStr;
                    IDNfe.Classes.Servicos.Consulta.retConsSitNFe retConsSitNFe = retornoCompleto.ConverteXmlStringEmClass<IDNfe.Classes.Servicos.Consulta.retConsSitNFe>();
                    // A match needs a protocol in an authorized or voided state whose digVal
                    // equals the Base64 digest of this version's signature, which picks the exact
                    // XML the authority holds.
                    if (retConsSitNFe?.protocoloRetorno != null && (retConsSitNFe.protocoloRetorno.infProt.ValidarAutorizacao() || retConsSitNFe.protocoloRetorno.infProt.ValidarInutilizacao()) && retConsSitNFe?.protocoloRetorno?.infProt?.digVal == Convert.ToBase64String(xmlEnvio?.NFe?.Signature?.SignedInfo?.Reference?.DigestValue))
                    {
                        flag = true;
                        venda.xmlRetorno = retornoCompleto;
                        // The loop stops at the first matching version, so later history entries
                        // are not queried.
                        CorrigirVendaBD(ref venda, xmlEnvio, retConsSitNFe);
                        break;
                    }
                }
                if (!flag)
                {
                    retorno.codigo = 100;
                    retorno.mensagem = "Não foi encontrado nota autorizada na SEFAZ!";
                    retorno.valor = string.Empty;
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", numeroPdv), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }
            return retorno;
        }

        /// <summary>
        /// Rebuilds the sale's key, times, form, protocol, status and both stored XMLs from the
        /// matched request and query response, then persists it.
        /// </summary>
        private void CorrigirVendaBD(ref Entidades.Venda venda, enviNFe xmlEnvio, IDNfe.Classes.Servicos.Consulta.retConsSitNFe xmlRetorno)
        {
            try
            {
                RetornoNfeProc retornoNfeProc = new RetornoNfeProc();
                Identificacao ide = xmlEnvio.NFe.infNFe.ide;
                IDNfe.Classes.Consulta.InformacaoProtocolo infProt = xmlRetorno.protocoloRetorno.infProt;
                var confService = new ConfiguracaoServicoService().Obter();
                var versao = confService.versaoAutorizacao.VersaoServicoParaString();
                retornoNfeProc.versao = versao;
                retornoNfeProc.NFe = xmlEnvio.NFe;
                retornoNfeProc.protocoloRetorno = xmlRetorno.protocoloRetorno;
                venda.chaveAutorizacao = xmlEnvio?.NFe?.infNFe?.Id?.Replace("NFe", string.Empty);
                venda.dataHoraEmissao = Convert.ToDateTime(ide.dhEmi);
                venda.formaEmissao = ide.tpEmis;
                venda.protocoloAutorizacao = infProt.nProt;
                venda.dataAutorizacaoXml = infProt.dhRecbto;
                venda.digitValue = infProt.digVal;
                venda.codigoStatus = xmlRetorno.cStat.ToString();
                venda.informacaoRetornoEnvio = infProt.xMotivo;
                // Form 9 takes the contingency entry time and justification from the XML; any
                // other form clears both fields.
                if (9.Equals(ide.tpEmis))
                {
                    venda.entradaContingencia = Convert.ToDateTime(ide.dhCont);
                    venda.justificativaContingencia = ide.xJust;
                }
                else
                {
                    venda.entradaContingencia = null;
                    venda.justificativaContingencia = null;
                }
                // Both stored XMLs go through the gerenciador's payment-tag formatting, which
                // matches how ConcluirVenda stores authorized sales.
                venda.xmlEnvio = gerenciador.FormatarTagPagamento(xmlEnvio.ConverteClassEmXmlString());
                venda.xmlAutorizado = gerenciador.FormatarTagPagamento(retornoNfeProc.ConverteClassEmXmlString());
                log.Info(string.Format("PDV:{0} => Dados da venda atualizados. Preparando para persistência.", numeroPdv));
                new VendaService().Salvar(venda);
                log.Info(string.Format("PDV:{0} - Venda => {1} == Correção realizada com sucesso!", numeroPdv, venda.numeroDocumento));
            }
            catch (Exception ex)
            {
                log.Debug(string.Format("PDV:{0} => Erro ao corrigir nota no banco de dados", numeroPdv), ex);
                // Wrapped as a plain Exception with the inner message; RealizarCorrecaoVenda turns
                // it into an error Retorno.
                throw new Exception($"Erro ao corrigir nota no banco de dados. {ex.Message}");
            }
        }
    }
}
