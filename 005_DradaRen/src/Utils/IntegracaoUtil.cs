/*
 * Converts integration DTOs into sale entities: the sale with its items, customer and payment
 * lines, plus complementary CF-e records. A few conversions also go back the other way. Fields are
 * checked along the way, and a failed check throws ValidacaoException with a numeric code.
 * ConverterParaVenda is the main path: it maps the series, validates and maps the recipient, sorts
 * and maps the items, and maps each payment while keeping a net payment total. It then checks that
 * change appears at most once and that the payment total equals the document total, and only after
 * that copies the totals and additional information. Payment conversion is the one step here that
 * uses persistence services, and it can save a new payment method as a side effect. Payment
 * validation can also overwrite card fields on the incoming DTO before they are mapped.
 */
using MineTra;
using MineTra.Excecoes;
using MineTra.Objetos.Integracao;
using DradaRen.Entidades;
using DradaRen.Excecoes;
using DradaRen.Objetos.Tributacoes;
using DradaRen.Persistencia.Servicos;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DradaRen.Utils
{
    /// <summary>
    /// Stateless helper class: every member is static and no field is shared, so calls are
    /// independent apart from the database writes made by ConverterParaVendaFinanceiro.
    /// </summary>
    public static class IntegracaoUtil
    {
        /// <summary>
        /// Builds a full Venda from a DocumentoDTO, and the order of steps matters. Every payment
        /// is converted, and may be saved as a new payment method, before the change and total
        /// checks run. A rejected document can therefore still leave new payment methods stored.
        /// </summary>
        public static Venda ConverterParaVenda(DocumentoDTO documentoDTO)
        {
            Venda venda = new Venda(true);
            venda.serieDocumento = IntegracaoUtil.ConverterParaSerieDocumento(documentoDTO.dadosIdentificacao);
            venda.cliente = IntegracaoUtil.ConverterParaVendaCliente(documentoDTO.destinatario, documentoDTO.dadosIdentificacao.modelo);
            // Replaces the caller's item list with a copy sorted by ordem, so the DTO itself is
            // changed. OrderBy is stable, so items with equal ordem keep their incoming relative
            // order.
            documentoDTO.itens = documentoDTO.itens.OrderBy<DocumentoItemDTO, int>((Func<DocumentoItemDTO, int>)(x => x.ordem)).ToList<DocumentoItemDTO>();
            foreach (DocumentoItemDTO documentoItemDTO in documentoDTO.itens)
                venda.itens.Add(IntegracaoUtil.ConverterParaVendaItem(documentoItemDTO));
            // Net payment total. Code "00" is subtracted and every other code is added. Example:
            // "01" worth 60, "03" worth 50 and "00" worth 10 give 60 + 50 − 10 = 100.
            decimal num = 0M;
            foreach (FormaPagamentoDTO formaPagamentoDto in documentoDTO.formasPagamento)
            {
                venda.financeiro.Add(IntegracaoUtil.ConverterParaVendaFinanceiro(formaPagamentoDto, documentoDTO.dadosIdentificacao.modelo));
                if (!"00".Equals(formaPagamentoDto.codigo))
                    num += formaPagamentoDto.valor;
                else
                    num -= formaPagamentoDto.valor;
            }
            // Runs after the payment loop, so each payment has already passed
            // ValidarDadosPagamento before a second change entry is rejected.
            IntegracaoUtil.ValidarUnicidadeTroco(documentoDTO.formasPagamento);
            // The net total from the loop must equal totais.valorDocumento exactly, or
            // CarregarTotaisDaVenda throws.
            IntegracaoUtil.CarregarTotaisDaVenda(venda, documentoDTO.totais, num);
            // Runs last, so the free-text limits are checked only once the payments and totals
            // have been accepted.
            IntegracaoUtil.CarregarInformacoesComplementares(venda, documentoDTO.informacoesAdicionais);
            return venda;
        }

        /// <summary>
        /// Builds a complementary CF-e attached to an existing sale. It does not add the result to
        /// venda.cfesComplementares; the caller decides that.
        /// </summary>
        public static CfeComplementar ConverterParaCfeComplementar(CfeComplementarDTO cfeDTO, Venda venda)
        {
            CfeComplementar cfeComplementar = new CfeComplementar();
            cfeComplementar.venda = venda;
            // Numbering is 1-based and follows the current list size. A sale that already holds 2
            // complementary records gives ordem 3. Calling this twice without adding the first
            // result to the list gives both the same number.
            cfeComplementar.ordem = venda.cfesComplementares.Count + 1;
            cfeComplementar.observacoes = cfeDTO.observacoes;
            // Sorts the DTO's own item list in place before mapping, as ConverterParaVenda does
            // for sale items.
            cfeDTO.itens = cfeDTO.itens.OrderBy<CfeComplementarItemDTO, int>((Func<CfeComplementarItemDTO, int>)(x => x.ordem)).ToList<CfeComplementarItemDTO>();
            foreach (CfeComplementarItemDTO complementarItemDto in cfeDTO.itens)
                cfeComplementar.itens.Add(IntegracaoUtil.ConverterCfeComplementarItem(complementarItemDto, cfeComplementar));
            return cfeComplementar;
        }

        /// <summary>
        /// Maps one complementary item and links it back to its parent record. Tax groups that are
        /// null in the DTO stay unset on the item.
        /// </summary>
        private static CfeComplementarItem ConverterCfeComplementarItem(CfeComplementarItemDTO cfeItemDTO, CfeComplementar cfe)
        {
            CfeComplementarItem cfeComplementarItem = new CfeComplementarItem();
            cfeComplementarItem.cfeComplementar = cfe;
            cfeComplementarItem.ordem = cfeItemDTO.ordem;
            cfeComplementarItem.codigo = cfeItemDTO.codigo;
            cfeComplementarItem.descricao = cfeItemDTO.descricao;
            cfeComplementarItem.unidade = cfeItemDTO.unidade;
            cfeComplementarItem.gtin = cfeItemDTO.gtin;
            cfeComplementarItem.ncm = cfeItemDTO.ncm;
            cfeComplementarItem.cest = cfeItemDTO.cest;
            cfeComplementarItem.cfop = cfeItemDTO.cfop;
            cfeComplementarItem.origem = cfeItemDTO.origem;
            if (cfeItemDTO.icmsOrigem != null)
            {
                cfeComplementarItem.icmsOriginal = new Imposto();
                // A non-blank CSOSN takes the place of the CST in the single cst field. So "102"
                // with CST "00" stores "102", and a blank or whitespace CSOSN stores the CST.
                cfeComplementarItem.icmsOriginal.cst = string.IsNullOrWhiteSpace(cfeItemDTO.icmsOrigem.csosn) ? cfeItemDTO.icmsOrigem.cst : cfeItemDTO.icmsOrigem.csosn;
                cfeComplementarItem.icmsOriginal.aliquota = cfeItemDTO.icmsOrigem.aliquota;
                cfeComplementarItem.icmsOriginal.baseCalculo = cfeItemDTO.icmsOrigem.baseCalculo;
            }
            if (cfeItemDTO.icmsCorrecao != null)
            {
                cfeComplementarItem.icmsCorrecao = new Imposto();
                cfeComplementarItem.icmsCorrecao.cst = string.IsNullOrWhiteSpace(cfeItemDTO.icmsCorrecao.csosn) ? cfeItemDTO.icmsCorrecao.cst : cfeItemDTO.icmsCorrecao.csosn;
                cfeComplementarItem.icmsCorrecao.aliquota = cfeItemDTO.icmsCorrecao.aliquota;
                cfeComplementarItem.icmsCorrecao.baseCalculo = cfeItemDTO.icmsCorrecao.baseCalculo;
            }
            // For PIS, and for COFINS below, only the CST and quantity come from the DTO. Rate,
            // base, value and per-unit rate are forced to zero whatever the DTO holds.
            if (cfeItemDTO.pis != null)
            {
                cfeComplementarItem.pis = new Pis();
                cfeComplementarItem.pis.cst = cfeItemDTO.pis.cst;
                cfeComplementarItem.pis.aliquota = 0M;
                cfeComplementarItem.pis.baseCalculo = 0M;
                cfeComplementarItem.pis.valor = 0M;
                cfeComplementarItem.pis.aliquotaValor = 0M;
                cfeComplementarItem.pis.quantidade = cfeItemDTO.pis.quantidade;
            }
            if (cfeItemDTO.cofins != null)
            {
                cfeComplementarItem.cofins = new Cofins();
                cfeComplementarItem.cofins.cst = cfeItemDTO.cofins.cst;
                cfeComplementarItem.cofins.aliquota = 0M;
                cfeComplementarItem.cofins.baseCalculo = 0M;
                cfeComplementarItem.cofins.valor = 0M;
                cfeComplementarItem.cofins.aliquotaValor = 0M;
                cfeComplementarItem.cofins.quantidade = cfeItemDTO.cofins.quantidade;
            }
            return cfeComplementarItem;
        }

        /// <summary>
        /// Reverse mapping from the entity to the DTO for output. Dates become text in
        /// day/month/year form. The "/" in a .NET custom format is replaced by the current
        /// culture's date separator.
        /// </summary>
        public static CfeComplementarDTO ConverterParaCfeComplementarDTO(CfeComplementar cfe)
        {
            CfeComplementarDTO complementarDto = new CfeComplementarDTO();
            complementarDto.ordem = cfe.ordem;
            complementarDto.dataEmissao = cfe.dataEmissao.ToString("dd/MM/yyyy");
            // The cancellation date is written only when the entity has one, so it stays at the
            // DTO's default otherwise.
            DateTime? nullable = cfe.dataEmissaoCancelamento;
            if (nullable.HasValue)
            {
                CfeComplementarDTO cfeComplementarDto = complementarDto;
                nullable = cfe.dataEmissaoCancelamento;
                string str = !nullable.HasValue ? (string)null : nullable.GetValueOrDefault().ToString("dd/MM/yyyy");
                cfeComplementarDto.dataEmissaoCancelamento = str;
            }
            complementarDto.status = cfe.status;
            complementarDto.numeroCfeAutorizado = cfe.numeroCfeAutorizado;
            complementarDto.numeroCfeCancelado = cfe.numeroCfeCancelado;
            complementarDto.chaveAutorizacao = cfe.chaveAutorizacao;
            complementarDto.chaveCancelamento = cfe.chaveCancelamento;
            complementarDto.valorDocumento = cfe.valorDocumento;
            complementarDto.valorOutros = cfe.valorOutros;
            complementarDto.valorIcms = cfe.valorIcms;
            complementarDto.valorPis = cfe.valorPis;
            complementarDto.valorCofins = cfe.valorCofins;
            complementarDto.observacoes = cfe.observacoes;
            return complementarDto;
        }

        /// <summary>
        /// Checks the payment total against the document total, then copies the totals, splitting
        /// on model 59 versus every other model.
        /// </summary>
        public static void CarregarTotaisDaVenda(Venda venda, TotaisDTO totaisDTO, decimal totalFinanceiro)
        {
            // The two checks together demand exact equality. With a document of 100.00, a payment
            // total of 99.99 raises 177 and 100.01 raises 178. Both are shown with two decimals.
            if (totalFinanceiro < totaisDTO.valorDocumento)
                throw new ValidacaoException(177, string.Format("Total informado do financeiro {0} é inferior ao total do documento {1}!", (object)totalFinanceiro.ToString("0.00"), (object)totaisDTO.valorDocumento.ToString("0.00")));
            if (totalFinanceiro > totaisDTO.valorDocumento)
                throw new ValidacaoException(178, string.Format("Total informado do financeiro {0} é superior ao total do documento {1}!", (object)totalFinanceiro.ToString("0.00"), (object)totaisDTO.valorDocumento.ToString("0.00")));
            venda.valorDocumento = totaisDTO.valorDocumento;
            venda.valorAproximadoTributos = totaisDTO.valorAproximadoTributos;
            // Model 59 keeps only discount and surcharge, and it rejects having both at once.
            // Other models take the full set of ICMS, ST, FCP, IPI, PIS and COFINS totals.
            if (59.Equals(venda.modelo))
            {
                // Either value alone is allowed. A discount of 5 with a surcharge of 0 passes,
                // while 5 and 1 together raise 68.
                if (totaisDTO.valorDesconto > 0M && totaisDTO.valorOutrasDespesas > 0M)
                    throw new ValidacaoException(68, "Modelo do documento não permite que seja informado acréscimo e desconto para mesma operação!");
                venda.valorDesconto = totaisDTO.valorDesconto;
                venda.valorAcrescimo = totaisDTO.valorOutrasDespesas;
            }
            else
            {
                venda.valorTotalDesconto = totaisDTO.valorDesconto;
                venda.valorOutros = totaisDTO.valorOutrasDespesas;
                // Net item total derived from the DTO. Example: items 200, discount 15 and other
                // expenses 5 give 200 − 15 + 5 = 190.
                venda.totalItensVenda = totaisDTO.valorItens - totaisDTO.valorDesconto + totaisDTO.valorOutrasDespesas;
                venda.valorProdutos = totaisDTO.valorItens;
                venda.baseCalculoICMS = totaisDTO.baseCalculoIcms;
                venda.valorICMS = totaisDTO.valorIcms;
                venda.valorDesonerado = totaisDTO.valorIcmsDesonerado;
                venda.valorFundoCombatePobreza = totaisDTO.valorFundoCombatePobreza;
                venda.baseCalculoST = totaisDTO.baseCalculoIcmsSt;
                venda.valorST = totaisDTO.valorIcmsSt;
                venda.valorFundoCombatePobrezaSt = totaisDTO.valorFundoCombatePobrezaSt;
                venda.valorFundoCombatePobrezaStRetido = totaisDTO.valorFundoCombatePobrezaStRetido;
                venda.valorFrete = totaisDTO.valorFrete;
                venda.valorSeguro = totaisDTO.valorSeguro;
                venda.valorImpostoImportacao = totaisDTO.valorImpostoImportacao;
                venda.valorIpi = totaisDTO.valorIpi;
                venda.valorIpiDevolvido = totaisDTO.valorIpiDevolvido;
                venda.valorTotalPis = totaisDTO.valorPis;
                venda.valorCofins = totaisDTO.valorCofins;
            }
        }

        /// <summary>
        /// When the whole block is null, the sale's additional-information fields are left
        /// untouched.
        /// </summary>
        private static void CarregarInformacoesComplementares(Venda venda, InformacoesAdicionaisDTO informacoesAdicionaisDTO)
        {
            if (informacoesAdicionaisDTO == null)
                return;
            // The fiscal text is capped at 2000 characters and the taxpayer text at 5000. Both
            // checks run before either value is copied, so a failure assigns nothing.
            informacoesAdicionaisDTO.interesseFisco.ValidarCampoString("Informações adicionais de interesse do fisco", false, 0, 2000, false, (List<string>)null);
            informacoesAdicionaisDTO.interesseContribuinte.ValidarCampoString("informações complementares de interesse do contribuinte", false, 0, 5000, false, (List<string>)null);
            venda.informacaoAdicionalFisco = informacoesAdicionaisDTO.interesseFisco;
            venda.informacaoComplementar = informacoesAdicionaisDTO.interesseContribuinte;
        }

        /// <summary>
        /// Counts payments with code "00". Zero or one passes, and an empty list passes too. The
        /// exception comes on the second match, without scanning the rest of the list.
        /// </summary>
        public static void ValidarUnicidadeTroco(List<FormaPagamentoDTO> formasPagamento)
        {
            int num = 0;
            foreach (FormaPagamentoDTO formasPagamento1 in formasPagamento)
            {
                if ("00".Equals(formasPagamento1.codigo))
                {
                    ++num;
                    if (num > 1)
                        throw new ValidacaoException(184, "Financeiro informado com múltiplas formas do tipo troco!");
                }
            }
        }

        /// <summary>
        /// Returns null when there is no recipient, leaving the sale without a customer. Otherwise
        /// the data is validated first and then copied.
        /// </summary>
        public static VendaCliente ConverterParaVendaCliente(PessoaDTO pessoaDTO, int modelo)
        {
            if ((object)pessoaDTO == null)
                return (VendaCliente)null;
            IntegracaoUtil.ValidarDadosDestinatario(pessoaDTO, modelo);
            VendaCliente vendaCliente = new VendaCliente();
            vendaCliente.considerarDadosEnvio = true;
            vendaCliente.cpfCnpj = pessoaDTO.cpfCnpj;
            vendaCliente.nomeRazao = pessoaDTO.nomeRazaoSocial;
            vendaCliente.telefone = pessoaDTO.telefone;
            vendaCliente.telefone = pessoaDTO.telefone;
            vendaCliente.tipoIndicadorDestinatario = pessoaDTO.tipoIndicadorDestinatario;
            vendaCliente.inscricaoEstadual = pessoaDTO.inscricaoEstadual;
            vendaCliente.inscricaoSuframa = pessoaDTO.inscricaoSuframa;
            vendaCliente.inscricaoMunicipal = pessoaDTO.inscricaoMunicipal;
            vendaCliente.email = pessoaDTO.email;
            // Address fields are copied only when PossuiDadosEndereco says so. The city is built
            // from the IBGE code alone.
            if (pessoaDTO.PossuiDadosEndereco())
            {
                vendaCliente.endereco = pessoaDTO.endereco.logradouro;
                vendaCliente.numero = pessoaDTO.endereco.numero;
                vendaCliente.bairro = pessoaDTO.endereco.bairro;
                vendaCliente.complemento = pessoaDTO.endereco.complemento;
                vendaCliente.cep = pessoaDTO.endereco.cep;
                vendaCliente.cidade = new Cidade(pessoaDTO.endereco.codigoIbge);
            }
            return vendaCliente;
        }

        /// <summary>
        /// Validates recipient fields one by one, and the first failing field throws. The model
        /// number only decides whether the destination indicator is checked.
        /// </summary>
        private static void ValidarDadosDestinatario(PessoaDTO pessoaDTO, int modelo)
        {
            pessoaDTO.cpfCnpj.ValidarCampoString("CPF/CNPJ do destinatário", false, 11, 14, true, (List<string>)null);
            // The check-digit validation runs only for a non-blank CPF/CNPJ. A blank one passes
            // through both this line and the length check above.
            if (!string.IsNullOrWhiteSpace(pessoaDTO.cpfCnpj) && !MineTra.Funcoes.ValidarCpfCnpj(pessoaDTO.cpfCnpj))
                throw new ValidacaoException(47, pessoaDTO.cpfCnpj, "CPF/CNPJ do destinatário inválido!");
            pessoaDTO.nomeRazaoSocial.ValidarCampoString("nome/razão social do destinatário", false, 2, 60, false, (List<string>)null);
            pessoaDTO.telefone.ValidarCampoString("telefone do destinatário", false, 6, 14, true, (List<string>)null);
            // The indicator is checked only when the model is not 59, and its text must be exactly
            // "1", "2" or "9".
            if (!59.Equals(modelo))
                pessoaDTO.tipoIndicadorDestinatario.ToString().ValidarCampoString("indicador da IE do destinatário", true, 1, 1, true, new List<string>()
        {
          1.ToString(),
          2.ToString(),
          9.ToString()
        });
            pessoaDTO.inscricaoEstadual.ValidarCampoString("inscrição estadual do destinatário", false, 2, 14, true, (List<string>)null);
            pessoaDTO.inscricaoSuframa.ValidarCampoString("inscrição SUFRAMA do destinatário", false, 8, 9, true, (List<string>)null);
            pessoaDTO.inscricaoMunicipal.ValidarCampoString("inscrição municipal do destinatário", false, 1, 15, false, (List<string>)null);
            pessoaDTO.email.ValidarCampoString("e-mail do destinatário", false, 1, 60, false, (List<string>)null);
            // With no address object the remaining checks are skipped. The request stays valid as
            // long as the fields above passed.
            if ((object)pessoaDTO.endereco == null)
                return;
            // The flag is true only when a street is present. It is passed to the number, district
            // and IBGE-code checks, so those three depend on a street being given. Complement and
            // CEP always get false in that position.
            bool flag = !string.IsNullOrWhiteSpace(pessoaDTO.endereco.logradouro);
            pessoaDTO.endereco.logradouro.ValidarCampoString("logradouro do destinatário", false, 2, 60, false, (List<string>)null);
            pessoaDTO.endereco.numero.ValidarCampoString("número do endereço do destinatário", flag, 1, 60, false, (List<string>)null);
            pessoaDTO.endereco.bairro.ValidarCampoString("bairro do destinatário", flag, 2, 60, false, (List<string>)null);
            pessoaDTO.endereco.codigoIbge.ToString().ValidarCampoString("código do IBGE do destinatário", flag, 7, 7, true, (List<string>)null);
            pessoaDTO.endereco.complemento.ValidarCampoString("complemento do endereço do destinatário", false, 1, 60, false, (List<string>)null);
            pessoaDTO.endereco.cep.ValidarCampoString("CEP do destinatário", false, 8, 8, true, (List<string>)null);
        }

        /// <summary>
        /// Validates one payment, which can rewrite card fields on the DTO, then resolves a stored
        /// payment method for it. If none exists, a new one is created and saved before the
        /// VendaFinanceiro is built.
        /// </summary>
        public static VendaFinanceiro ConverterParaVendaFinanceiro(FormaPagamentoDTO formaPagamentoDTO, int modelo)
        {
            IntegracaoUtil.ValidarDadosPagamento(formaPagamentoDTO, modelo);
            TipoFormaPagamentoService formaPagamentoService = new TipoFormaPagamentoService();
            FormaPagamentoService pagamentoService = new FormaPagamentoService();
            // The type is looked up by the two-character code that ValidarDadosPagamento has
            // already checked.
            TipoFormaPagamento o = formaPagamentoService.Obter(formaPagamentoDTO.codigo);
            FormaPagamento formaPagamento = new FormaPagamento();
            try
            {
                // A TEF card payment is matched by type together with the acquirer CNPJ. Every
                // other payment is matched by type alone, using the first record of that type.
                formaPagamento = !IntegracaoUtil.FormaPagamentoTipoTEF(formaPagamentoDTO) ? pagamentoService.ObterPrimeiroRegistroPorTipo(o) : pagamentoService.ObterPrimeiroRegistroPorTipo(o, formaPagamentoDTO.cartaoCnpj);
            }
            catch (InexistenteException)
            {
                // Fallback when no method is stored: one is built from the type's description and
                // is allowed for CV. A TEF card gets TEF integration, the acquirer CNPJ and the
                // description "type - CNPJ". Any other card gets POS.
                formaPagamento.descricao = o.descricao;
                formaPagamento.permiteCV = true;
                formaPagamento.tipo = o;
                if (formaPagamentoDTO.codigo.FormaTipoCartao())
                {
                    if (IntegracaoUtil.FormaPagamentoTipoTEF(formaPagamentoDTO))
                    {
                        formaPagamento.integracao = new DradaRen.Objetos.Enums.TFormaCartao?(DradaRen.Objetos.Enums.TFormaCartao.TEF);
                        formaPagamento.cnpjCredenciadora = formaPagamentoDTO.cartaoCnpj;
                        formaPagamento.descricao = string.Format("{0} - {1}", (object)o.descricao, (object)formaPagamentoDTO.cartaoCnpj);
                    }
                    else
                        formaPagamento.integracao = new DradaRen.Objetos.Enums.TFormaCartao?(DradaRen.Objetos.Enums.TFormaCartao.POS);
                }
                // The new method is saved here, so the next payment with the same type, or the
                // same type and CNPJ, finds it instead of creating another.
                pagamentoService.Salvar(formaPagamento);
            }
            VendaFinanceiro vendaFinanceiro = new VendaFinanceiro();
            vendaFinanceiro.formaPagamento = formaPagamento;
            vendaFinanceiro.valor = formaPagamentoDTO.valor;
            // Card details are filled only for card codes. Authorization and brand are set only
            // for TEF, and a blank brand leaves the default value in place.
            if (formaPagamentoDTO.codigo.FormaTipoCartao())
            {
                vendaFinanceiro.dadosCartao.tipoIntegracao = formaPagamentoDTO.cartaoIntegracao;
                if (IntegracaoUtil.FormaPagamentoTipoTEF(formaPagamentoDTO))
                {
                    vendaFinanceiro.dadosCartao.codigoAutorizacao = formaPagamentoDTO.cartaoAutorizacao;
                    if (!string.IsNullOrWhiteSpace(formaPagamentoDTO.cartaoBandeira))
                        vendaFinanceiro.dadosCartao.codigoBandeira = formaPagamentoDTO.cartaoBandeira;
                }
                // For models other than 59, validation has already set this code to null, so only
                // model 59 can carry a value here.
                vendaFinanceiro.dadosCartao.instituicaoFinanceiraCodigo = formaPagamentoDTO.cartaoCodigoCredenciadora;
            }
            return vendaFinanceiro;
        }

        /// <summary>
        /// Maps model, series and number straight across. ConverterParaDadosIdentificacao does the
        /// reverse.
        /// </summary>
        public static SerieDocumento ConverterParaSerieDocumento(DadosIdentificacaoDTO dadosIdentificacaoDTO)
        {
            return new SerieDocumento()
            {
                modelo = dadosIdentificacaoDTO.modelo,
                serie = dadosIdentificacaoDTO.serie,
                numero = dadosIdentificacaoDTO.numero
            };
        }

        /// <summary>
        /// Maps one document item into a VendaItem. Tax groups that are null in the DTO are left as
        /// the VendaItem constructor set them.
        /// </summary>
        public static VendaItem ConverterParaVendaItem(DocumentoItemDTO itemDTO)
        {
            VendaItem vendaItem = new VendaItem(true);
            vendaItem.ordem = itemDTO.ordem;
            vendaItem.origem = itemDTO.origem;
            vendaItem.codigo = itemDTO.codigo;
            vendaItem.descricao = itemDTO.descricao;
            vendaItem.gtin = itemDTO.gtin;
            vendaItem.ncm = itemDTO.ncm;
            vendaItem.cest = itemDTO.cest;
            vendaItem.cbenef = itemDTO.cbenef;
            vendaItem.cfop = itemDTO.cfop;
            vendaItem.unidade = itemDTO.unidade;
            vendaItem.quantidade = itemDTO.quantidade;
            vendaItem.valorUnitario = itemDTO.valorUnitario;
            // The DTO's per-unit discount and surcharge go into fields named without "unit". The
            // values are not multiplied by quantity here.
            vendaItem.valorDesconto = itemDTO.valorDescontoUnitario;
            vendaItem.valorOutrasDespesas = itemDTO.valorAcrescimoUnitario;
            vendaItem.valorAproximadoTributos = itemDTO.valorAproximadoTributos;
            vendaItem.valorFrete = itemDTO.valorFrete;
            vendaItem.valorSeguro = itemDTO.valorSeguro;
            if (itemDTO.icms != null)
            {
                vendaItem.icms = new Icms();
                // As with complementary items, a non-blank CSOSN is stored in place of the CST.
                vendaItem.icms.cst = string.IsNullOrWhiteSpace(itemDTO.icms.csosn) ? itemDTO.icms.cst : itemDTO.icms.csosn;
                vendaItem.icms.baseCalculo = itemDTO.icms.baseCalculo;
                vendaItem.icms.aliquota = itemDTO.icms.aliquota;
                vendaItem.icms.valor = itemDTO.icms.valor;
                vendaItem.icms.modalidadeBaseCalculo = itemDTO.icms.modalidadeBaseCalculo;
                vendaItem.icms.percentualReducaoBaseCalculo = itemDTO.icms.percentualReducaoBaseCalculo;
                vendaItem.icms.valorDesonerado = itemDTO.icms.valorDesonerado;
                vendaItem.icms.motivoDesoneracao = itemDTO.icms.motivoDesoneracao;
                vendaItem.icms.baseCalculoStRetido = itemDTO.icms.baseCalculoStRetido;
                vendaItem.icms.valorStRetido = itemDTO.icms.valorStRetido;
                vendaItem.icms.baseCalculoSt = itemDTO.icms.baseCalculoSt;
                vendaItem.icms.aliquotaSt = itemDTO.icms.aliquotaSt;
                vendaItem.icms.aliquotaStConsumidorFinal = itemDTO.icms.aliquotaStConsumidorFinal;
                vendaItem.icms.valorSt = itemDTO.icms.valorSt;
                vendaItem.icms.modalidadeBaseCalculoSt = itemDTO.icms.modalidadeBaseCalculoSt;
                vendaItem.icms.percentualReducaoBaseCalculoSt = itemDTO.icms.percentualReducaoBaseCalculoSt;
                vendaItem.icms.percentualMargemValorAdicionadoSt = itemDTO.icms.percentualMargemValorAdicionadoSt;
                vendaItem.icms.aliquotaCalculoCreditoSn = itemDTO.icms.aliquotaCalculoCreditoSn;
                vendaItem.icms.valorCreditoSn = itemDTO.icms.valorCreditoSn;
            }
            if (itemDTO.pis != null)
            {
                vendaItem.pis = new Pis();
                vendaItem.pis.cst = itemDTO.pis.cst;
                vendaItem.pis.aliquota = itemDTO.pis.aliquota;
                vendaItem.pis.baseCalculo = itemDTO.pis.baseCalculo;
                vendaItem.pis.valor = itemDTO.pis.valor;
                vendaItem.pis.aliquotaValor = itemDTO.pis.aliquotaValor;
                vendaItem.pis.quantidade = itemDTO.pis.quantidade;
            }
            if (itemDTO.cofins != null)
            {
                vendaItem.cofins = new Cofins();
                vendaItem.cofins.cst = itemDTO.cofins.cst;
                vendaItem.cofins.aliquota = itemDTO.cofins.aliquota;
                vendaItem.cofins.baseCalculo = itemDTO.cofins.baseCalculo;
                vendaItem.cofins.valor = itemDTO.cofins.valor;
                vendaItem.cofins.aliquotaValor = itemDTO.cofins.aliquotaValor;
                vendaItem.cofins.quantidade = itemDTO.cofins.quantidade;
            }
            return vendaItem;
        }

        /// <summary>
        /// Reverse of ConverterParaSerieDocumento, copying model, series and number.
        /// </summary>
        public static DadosIdentificacaoDTO ConverterParaDadosIdentificacao(SerieDocumento serieDocumento)
        {
            return new DadosIdentificacaoDTO()
            {
                modelo = serieDocumento.modelo,
                serie = serieDocumento.serie,
                numero = serieDocumento.numero
            };
        }

        /// <summary>
        /// Validates a payment and may change the DTO: for card codes it forces integration "2"
        /// under model 59 and clears the acquirer code otherwise. Later steps see these changed
        /// values.
        /// </summary>
        private static void ValidarDadosPagamento(FormaPagamentoDTO formaPagamentoDTO, int modelo)
        {
            // The code must be exactly 2 characters before it is checked as valid for the model.
            formaPagamentoDTO.codigo.ValidarCampoString("código da forma de pagamento", true, 2, 2, true, (List<string>)null);
            if (!formaPagamentoDTO.codigo.ValidarCodigoFormaPagamento(modelo))
                throw new ValidacaoException(179, formaPagamentoDTO.codigo, "Código inválido informado para forma de pagamento!");
            // Zero and negative values are rejected, for example 0.00 or -5.00. Change entries
            // ("00") must also be positive, because they are subtracted later.
            if (formaPagamentoDTO.valor <= 0M)
                throw new ValidacaoException(49, string.Format("Valor {0} da forma de pagamento inválido", (object)formaPagamentoDTO.valor.ToString("0.00")));
            // Every check below applies to card codes only.
            if (!formaPagamentoDTO.codigo.FormaTipoCartao())
                return;
            // Under model 59 integration is always "2", so such a payment never counts as TEF, and
            // the CNPJ, authorization and brand checks are skipped.
            if (59.Equals(modelo))
                formaPagamentoDTO.cartaoIntegracao = "2";
            else
                formaPagamentoDTO.cartaoCodigoCredenciadora = (string)null;
            formaPagamentoDTO.cartaoIntegracao.ValidarCampoString("tipo de integração do cartão", true, 1, 1, true, new List<string>()
      {
        "1",
        "2"
      });
            // Integration "1" requires a 14-character CNPJ that passes validation, plus an
            // authorization code of 1 to 20 characters. The brand, when given, must be in the
            // operator list.
            if ("1".Equals(formaPagamentoDTO.cartaoIntegracao))
            {
                formaPagamentoDTO.cartaoCnpj.ValidarCampoString("CNPJ da credenciadora do cartão", true, 14, 14, true, (List<string>)null);
                if (!MineTra.Funcoes.ValidarCnpj(formaPagamentoDTO.cartaoCnpj))
                    throw new ValidacaoException(181, formaPagamentoDTO.cartaoCnpj, "CNPJ inválido da credenciadora do cartão informado na forma de pagamento!");
                formaPagamentoDTO.cartaoAutorizacao.ValidarCampoString("número de autorização da operação do cartão", true, 1, 20, false, (List<string>)null);
                formaPagamentoDTO.cartaoBandeira.ValidarCampoString("código da bandeira da operadora do do cartão", false, 2, 2, true, IntegracaoUtil.ObterListaCodigosOperadorasCartao());
            }
            // Runs for every card code. For models other than 59 the value was set to null above.
            formaPagamentoDTO.cartaoCodigoCredenciadora.ValidarCampoString("código da credenciadora de cartão", false, 3, 3, true, (List<string>)null);
        }

        /// <summary>
        /// TEF means a card code combined with integration "1". Under model 59 this is always
        /// false, because validation has already set integration to "2".
        /// </summary>
        private static bool FormaPagamentoTipoTEF(FormaPagamentoDTO dto)
        {
            return dto.codigo.FormaTipoCartao() && "1".Equals(dto.cartaoIntegracao);
        }

        /// <summary>
        /// A new list is built on each call: codes "01" to "09" plus "99", used as the allowed
        /// values for the card brand.
        /// </summary>
        private static List<string> ObterListaCodigosOperadorasCartao()
        {
            return new List<string>()
      {
        "01",
        "02",
        "03",
        "04",
        "05",
        "06",
        "07",
        "08",
        "09",
        "99"
      };
        }
    }
}
