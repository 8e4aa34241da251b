/*
 * Models a sale with its header values, fiscal return data, customer, items, payments and
 * CfeComplementar entries, and derives totals and status readings from them. Two status values
 * coexist: the one-letter status ("A" after Iniciar, then values such as "V", "S", "P", "F", "C"
 * and "I") and codigoStatus, which statusNfe maps to text. Every constructor runs Iniciar, so the
 * item and payment lists start non-null and the emission time is the moment of creation.
 * RatearAcrescimoDesconto spreads the surcharge and the discounts over the non-cancelled items in
 * proportion to their net value, then has each of those items recompute its taxes. Equality and
 * hashing rest on id alone.
 */
using System;
using System.Collections.Generic;
using DradaRen.Objetos;
using DradaRen.Objetos.Enums;
using DradaRen.Objetos.Retornos.Mfe;
using MineTra;
using Newtonsoft.Json;

namespace DradaRen.Entidades
{
    public class Venda
    {
        #region Propriedades

        public virtual long id { get; set; }
        public virtual DateTime dataHoraEmissao { get; set; }
        public virtual string status { get; set; }
        public virtual decimal valorDesconto { get; set; }
        public virtual decimal valorAcrescimo { get; set; }
        public virtual decimal totalDescontoPromocional { get; set; }
        public virtual decimal totalItensVenda { get; set; }
        public virtual string fonteTributos { get; set; }
        public virtual string chaveTributos { get; set; }
        public virtual string identificacaoObservacaoFisco { get; set; }
        public virtual string conteudoObservacaoFisco { get; set; }
        public virtual string observacao { get; set; }
        public virtual string chaveAutorizacao { get; set; }
        public virtual string chaveCancelamento { get; set; }
        public virtual string informacaoRetornoEnvio { get; set; }
        /// <summary>
        /// Newtonsoft.Json leaves this and the two XML fields below out of JSON output. The fields
        /// are still readable in memory.
        /// </summary>
        [JsonIgnoreAttribute]
        public virtual string xmlEnvio { get; set; }
        [JsonIgnoreAttribute]
        public virtual string xmlAutorizado { get; set; }
        [JsonIgnoreAttribute]
        public virtual string xmlCancelamento { get; set; }
        public virtual string assinaturaQrCode { get; set; }
        public virtual string nomeOperador { get; set; }
        public virtual string nomeVendedor { get; set; }
        public virtual string protocoloAutorizacao { get; set; }
        public virtual string protocoloCancelamento { get; set; }
        public virtual string dataAutorizacaoXml { get; set; }
        public virtual decimal valorDocumento { get; set; }
        public virtual decimal valorICMS { get; set; }
        public virtual decimal baseCalculoICMS { get; set; }
        public virtual decimal baseCalculoST { get; set; }
        public virtual decimal valorST { get; set; }
        public virtual decimal valorFundoCombatePobreza { get; set; }
        public virtual decimal valorFundoCombatePobrezaSt { get; set; }
        public virtual decimal valorFundoCombatePobrezaStRetido { get; set; }
        public virtual decimal valorFrete { get; set; }
        public virtual decimal valorSeguro { get; set; }
        public virtual decimal valorImpostoImportacao { get; set; }
        public virtual decimal valorIpi { get; set; }
        public virtual decimal valorIpiDevolvido { get; set; }
        public virtual decimal valorProdutos { get; set; }
        public virtual decimal valorTotalDesconto { get; set; }
        public virtual decimal valorTotalPis { get; set; }
        public virtual decimal valorCofins { get; set; }        
        public virtual decimal valorOutros { get; set; }
        public virtual decimal valorDesonerado { get; set; }
        public virtual decimal valorAproximadoTributos { get; set; }
        public virtual string informacaoComplementar { get; set; }
        public virtual string informacaoAdicionalFisco { get; set; }
        public virtual string digitValue { get; set; }
        public virtual string token { get; set; }
        public virtual string csc { get; set; }
        public virtual string mensagemDav { get; set; }
        public virtual string mensagemPv { get; set; }
        public virtual decimal valorTotalAutorizado { get; set; }
        public virtual string codigoStatus { get; set; }
        public virtual long numeroCFe { get; set; }
        public virtual long numeroCfeCancelamento { get; set; }
        public virtual string justificativaCancelamento { get; set; }
        public virtual int formaEmissao { get; set; }
        public virtual int ambienteEmissao { get; set; }
        public virtual string justificativaContingencia { get; set; }
        public virtual DateTime? entradaContingencia { get; set; }
        public virtual TViaImpressao viaImpressao { get; set; }
        public virtual string observacaoDavPv { get; set; }
        public virtual string versaoApp { get; set; }
        public virtual string xmlRetorno { get; set; }
        public virtual string emailCliente { get; set; }
        public virtual bool realizarConfirmacaoPagamento { get; set; }
        public virtual bool origemIntegracao { get; set; }
        [JsonIgnoreAttribute]
        public virtual bool formaAtualizada { get; set; }

        /// <summary>
        /// Kept out of JSON. numeroPdv reads the PDV id through this reference.
        /// </summary>
        [JsonIgnoreAttribute]
        public virtual MovimentoDiario movimentoDiario { get; set; }
        public virtual SerieDocumento serieDocumento { get; set; }
        public virtual VendaCliente cliente { get; set; }
        public virtual IList<VendaItem> itens { get; set; }
        public virtual IList<VendaFinanceiro> financeiro { get; set; }
        public virtual IList<CfeComplementar> cfesComplementares { get; set; }
        /// <summary>
        /// These technical-contact and CSRT fields are kept out of JSON.
        /// AtualizarInformacoesComplementares fills them.
        /// </summary>
        [JsonIgnoreAttribute]
        public virtual string cnpjResponsavelTecnico { get; set; }
        [JsonIgnoreAttribute]
        public virtual string contatoResponsavelTecnico { get; set; }
        [JsonIgnoreAttribute]
        public virtual string emailResponsavelTecnico { get; set; }
        [JsonIgnoreAttribute]
        public virtual string foneResponsavelTecnico { get; set; }
        [JsonIgnoreAttribute]
        public virtual string idCSRT { get; set; }
        [JsonIgnoreAttribute]
        public virtual string csrt { get; set; }

        #endregion

        #region Propriedades imutáveis

        [JsonIgnoreAttribute]
        public virtual int numeroPdv { get { return (this.movimentoDiario?.pdv?.id).GetValueOrDefault(); } }

        [JsonIgnoreAttribute]
        public virtual string numeroDocumento { get { return this.serieDocumento == null || this.serieDocumento.numero <= 0 ? string.Empty : this.serieDocumento.numero.ToString(); } }

        [JsonIgnoreAttribute]
        public virtual int modelo { get { return this.serieDocumento == null ? 0 : this.serieDocumento.modelo; } }

        [JsonIgnoreAttribute]
        public virtual long numeroDocumentoFiscal
        {
            get
            {
                // Model 59 takes the number from numeroCFe, and any other model takes it from the
                // series. For example, modelo 59 with numeroCFe 812 gives 812 even if the series
                // number is 15. A value of 0 or less, or a missing series, gives 0.
                return 59.Equals(this.modelo)
                    ? (this.numeroCFe <= 0 ? 0 : this.numeroCFe)
                    : (this.serieDocumento == null || this.serieDocumento.numero <= 0 ? 0 : this.serieDocumento.numero);
            }
        }

        public virtual bool GerarBlocoInformacoesAdicionais()
        {
            // Always true for a sale that did not come from integration. A sale from integration
            // needs a non-blank informacaoAdicionalFisco or informacaoComplementar.
            return !this.origemIntegracao || !string.IsNullOrWhiteSpace(this.informacaoAdicionalFisco) || !string.IsNullOrWhiteSpace(this.informacaoComplementar);
        }

        public virtual bool VendaTipoSAT()
        {
            return 59.Equals(this.modelo);
        }

        /// <summary>
        /// Both totals are computed on each read. Example: totalItensVenda 100, valorAcrescimo 5,
        /// valorDesconto 10 and totalDescontoPromocional 2 give 100 + 5 - (10 + 2) = 93.
        /// </summary>
        public virtual decimal totalLiquido { get { return this.totalItensVenda + this.valorAcrescimo - this.totalDescontos; } }
        public virtual decimal totalDescontos { get { return this.valorDesconto + this.totalDescontoPromocional; } }

        [JsonIgnoreAttribute]
        public virtual string destinatario { get { return this.cliente?.nomeRazao ?? string.Empty; } }

        public virtual string statusNfe
        {
            get
            {
                // A null code is folded into the empty case. Any code not listed, e.g. "103",
                // falls to "Rejeitado", while StatusRejeitada uses a numeric threshold instead of
                // this table. Contingency, authorized and cancelled each have several codes, and
                // the five-digit "06000" and "07000" map to authorized and cancelled.
                switch (this.codigoStatus ?? string.Empty)
                {
                    case "1":
                        return "Contingência";
                    case "108":
                        return "Contingência";
                    case "100":
                        return "Autorizado";
                    case "109":
                        return "Contingência";
                    case "150":
                        return "Autorizado";
                    case "135":
                        return "Cancelado";
                    case "155":
                        return "Cancelado";
                    case "101":
                        return "Cancelado";
                    case "102":
                        return "Inutilizado";
                    case "06000":
                        return "Autorizado";
                    case "07000":
                        return "Cancelado";
                    case "": //Status nulo ou em branco retornar
                        return "Sem status";
                    default:
                        return "Rejeitado";
                }
            }
        }

        #endregion

        #region Construtores

        public Venda()
        {
            this.Iniciar();
        }

        /// <summary>
        /// origemIntegracao survives because Iniciar does not touch it.
        /// </summary>
        public Venda(bool origemIntegracao)
        {
            this.origemIntegracao = origemIntegracao;
            this.Iniciar();
        }

        /// <summary>
        /// Iniciar runs first so the lists exist. A null series passed here leaves modelo at 0 and
        /// numeroDocumento empty.
        /// </summary>
        public Venda(MovimentoDiario movimentoDiario, SerieDocumento serieDocumento, VendaCliente cliente)
        {
            this.Iniciar();
            this.movimentoDiario = movimentoDiario;
            this.serieDocumento = serieDocumento;
            this.cliente = cliente;            
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Replaces both lists with new empty ones, so calling this on a filled sale drops its
        /// items and payments. cfesComplementares is not created here and stays null until
        /// assigned.
        /// </summary>
        public virtual void Iniciar()
        {
            this.dataHoraEmissao = DateTime.Now;
            this.status = "A";
            this.itens = new List<VendaItem>();
            this.financeiro = new List<VendaFinanceiro>();
        }

        public virtual bool StatusCancelada()
        {
            return "C".Equals(this.status);
        }

        public virtual bool StatusInutilizado()
        {
            return "I".Equals(this.status);
        }

        public virtual bool StatusConcluida()
        {
            return "F".Equals(this.status);
        }

        public virtual bool StatusEncerrada()
        {
            // Any other status, such as "A", "V", "S" or "P", returns false.
            return this.StatusConcluida() || this.StatusCancelada() || this.StatusInutilizado();
        }

        public virtual bool StatusRejeitada()
        {
            // A blank code counts as "0" and is not rejected, while codes of 201 and above are.
            // For example "204" gives true and "150" gives false. A non-numeric code makes
            // Convert.ToInt32 throw FormatException.
            return Convert.ToInt32(!string.IsNullOrWhiteSpace(this.codigoStatus) ? this.codigoStatus : "0") >= 201;
        }

        public virtual bool StatusDuplicada()
        {
            // Code 204 also satisfies StatusRejeitada, because 204 is at least 201.
            return "204".Equals(this.codigoStatus);
        }

        public virtual bool StatusSubtotalizada()
        {
            return "S".Equals(this.status);
        }

        public virtual bool StatusPagamentoConcluido()
        {
            return "P".Equals(this.status);
        }

        public virtual bool PermiteVenderItens()
        {
            // True only for status "A" or "V", so a sale fresh from Iniciar qualifies.
            return "A".Equals(this.status) || "V".Equals(this.status);
        }

        public virtual bool VendaRetroativaPendente()
        {
            // True when the status is not "F" and Funcoes.ValidarDataMenor accepts dataHoraEmissao
            // against the current time.
            return !this.StatusConcluida() && Funcoes.ValidarDataMenor(this.dataHoraEmissao, DateTime.Now);
        }

        /// <summary>
        /// These four read the statusNfe text, so they follow the codigoStatus table, not the
        /// one-letter status.
        /// </summary>
        public virtual bool Autorizada()
        {
            return "Autorizado".Equals(this.statusNfe);
        }

        public virtual bool Cancelada()
        {
            return "Cancelado".Equals(this.statusNfe);
        }

        public virtual bool Rejeitada()
        {
            return "Rejeitado".Equals(this.statusNfe);
        }

        public virtual bool EmitidaContingencia()
        {
            return "Contingência".Equals(this.statusNfe);
        }

        public virtual bool ContingenciaNaoAutorizada()
        {
            // Completed, issued in a form that MineTra.Funcoes.FormaEmissaoContingencia treats as
            // contingency, and not yet authorized.
            return this.StatusConcluida() && MineTra.Funcoes.FormaEmissaoContingencia(this.formaEmissao) && !this.Autorizada();
        }

        /// <summary>
        /// The remaining amount is totalLiquido minus non-change payments. For example, 93 net with
        /// 50 paid leaves 43. The result goes negative when payments exceed the net total.
        /// </summary>
        public virtual decimal GetTotalReceber()
        {
            return this.totalLiquido - this.GetTotalRecebido();
        }

        /// <summary>
        /// Payments flagged as troco are skipped, and a null list gives 0.
        /// </summary>
        public virtual decimal GetTotalRecebido()
        {
            decimal totalRecebido = 0;

            if (this.financeiro != null)
            {
                foreach (VendaFinanceiro itemFinanceiro in this.financeiro)
                {
                    if (!itemFinanceiro.troco)
                    {
                        totalRecebido += itemFinanceiro.valor;
                    }
                }
            }

            return totalRecebido;
        }

        public virtual decimal GetTotalLiquidoProdutos()
        {
            // Recomputed from non-cancelled items on each call, separately from the stored
            // totalItensVenda. A null list gives 0.
            if (this.itens == null) { return decimal.Zero; }

            decimal totalValor = 0;

            foreach (VendaItem item in this.itens)
            {
                if (!item.cancelado)
                {
                    totalValor += item.valorLiquido;
                }
            }

            return totalValor;
        }

        public virtual bool PossuiRateio()
        {
            // Checks the same two conditions RatearAcrescimoDesconto uses to decide whether to run
            // each pass.
            return this.valorAcrescimo > decimal.Zero || this.totalDescontos > decimal.Zero;
        }

        public virtual void RatearAcrescimoDesconto()
        {
            // The surcharge pass runs before the discount pass. Each pass skips cancelled items
            // and overwrites the matching share on every other item.
            if (this.valorAcrescimo > decimal.Zero)
            {
                this.RealizarRateioValores(this.valorAcrescimo, false);
            }

            if (this.totalDescontos > decimal.Zero)
            {
                this.RealizarRateioValores(this.totalDescontos, true);
            }

            // Taxes are recomputed on every call, even when neither amount is positive, and only
            // after the shares have been set.
            this.AtualizarTributos();
        }

        /// <summary>
        /// Each non-cancelled item gets valorLiquido × valorRateio / totalItensVenda, cut to two
        /// decimals by Funcoes.FormataDecimal. Example: three items of 10.00, totalItensVenda 30
        /// and a discount of 1.00 give 0.33 each, a total of 0.99, and the 0.01 remainder goes to
        /// the first item. With totalItensVenda at 0 and any non-cancelled item, the decimal
        /// division throws DivideByZeroException.
        /// </summary>
        private void RealizarRateioValores(decimal valorRateio, bool tipoDesconto)
        {
            decimal totalValor = 0;

            int ordemItemMaiorValorLiquido = 0;
            decimal valorMaiorLiquido = 0;

            foreach (VendaItem item in itens)
            {
                if (!item.cancelado)
                {
                    // The comparison is strict, so on ties the first item with the largest
                    // valorLiquido receives the remainder.
                    if (item.valorLiquido > valorMaiorLiquido)
                    {
                        ordemItemMaiorValorLiquido = item.ordem;
                        valorMaiorLiquido = item.valorLiquido;
                    }

                    var total = Funcoes.FormataDecimal(item.valorLiquido * (valorRateio / this.totalItensVenda), 2, false);
                    totalValor += total;

                    if (tipoDesconto)
                    {
                        item.totalRateioDesconto = total;
                        continue;
                    }

                    item.totalRateioAcrescimo = total;
                }
            }

            // This is an exact decimal comparison. Any gap, positive or negative, goes to one
            // item, including a gap that comes from totalItensVenda differing from the sum of item
            // values.
            if (totalValor != valorRateio)
            {
                this.AtualizarRateio(ordemItemMaiorValorLiquido, (valorRateio - totalValor), tipoDesconto);
            }
        }

        public virtual void AtualizarValorICMS()
        {
            // Reset to 0 before summing, so a null item list leaves valorICMS at 0. Items without
            // icms add 0.
            this.valorICMS = decimal.Zero;
            if (this.itens == null) { return; }

            foreach (VendaItem item in this.itens)
            {
                if (!item.cancelado)
                {
                    this.valorICMS += item.icms?.valor ?? decimal.Zero;
                }
            }
        }

        private void AtualizarTributos()
        {
            foreach (VendaItem item in itens)
            {
                if (!item.cancelado)
                {
                    item.CalcularTributos();
                }
            }
        }

        /// <summary>
        /// Adds to the share instead of setting it, so a negative remainder lowers that item's
        /// share. Only the first item with a matching ordem changes. If none matches, for example
        /// when ordem stayed 0 because no item had a positive valorLiquido, nothing changes.
        /// </summary>
        private void AtualizarRateio(int ordem, decimal valorAdicional, bool tipoDesconto)
        {
            foreach (VendaItem item in itens)
            {
                if (ordem.Equals(item.ordem))
                {
                    if (tipoDesconto)
                    {
                        item.totalRateioDesconto += valorAdicional;
                        break;
                    }

                    item.totalRateioAcrescimo += valorAdicional;
                    break;
                }
            }
        }

        /// <summary>
        /// Copies each field as given, nulls included, so a blank source clears the sale's own
        /// values. mensagemFinal is stored in observacao.
        /// </summary>
        public virtual void AtualizarInformacoesComplementares(InformacaoComplementar infoComplementar)
        {
            this.nomeVendedor = infoComplementar.nomeVendedor;
            this.nomeOperador = infoComplementar.nomeOperador;

            this.chaveTributos = infoComplementar.chaveTributos;
            this.conteudoObservacaoFisco = infoComplementar.conteudoObservacaoFisco;
            this.fonteTributos = infoComplementar.fonteTributos;
            this.identificacaoObservacaoFisco = infoComplementar.identificacaoObservacaoFisco;

            this.observacao = infoComplementar.mensagemFinal;

            this.mensagemDav = infoComplementar.mensagemDav;
            this.mensagemPv = infoComplementar.mensagemPv;

            this.cnpjResponsavelTecnico = infoComplementar.cnpj;
            this.contatoResponsavelTecnico = infoComplementar.contato;
            this.emailResponsavelTecnico = infoComplementar.email;
            this.foneResponsavelTecnico = infoComplementar.fone;

            this.idCSRT = infoComplementar.idCSRT;
            this.csrt = infoComplementar.csrt;

            string observacaoDavPv = infoComplementar.observacaoDavPv;
            if (!string.IsNullOrWhiteSpace(observacaoDavPv))
            {
                // Unlike the fields above, blank input keeps the current observacaoDavPv. Longer
                // text is cut to its first 200 characters, e.g. 250 characters become 200.
                this.observacaoDavPv = observacaoDavPv.Substring(0, observacaoDavPv.Length > 200 ? 200 : observacaoDavPv.Length);
            }
        }

        public virtual bool ValidarIgualdadeDadosSerieDocumento(SerieDocumento serie)
        {
            // Either series being null gives false. Otherwise serie, modelo and numero must all
            // match.
            if (this.serieDocumento != null && serie != null)
            {
                if (this.serieDocumento.serie.Equals(serie.serie) && this.serieDocumento.modelo.Equals(serie.modelo))
                {
                    return this.serieDocumento.numero.Equals(serie.numero);
                }
            }

            return false;
        }

        public virtual bool VerificarLancamentoManualFinanceiro()
        {
            // Reads dadosCartao of each payment without a null check. Both VendaFinanceiro
            // constructors create it.
            if (this.financeiro != null)
            {
                foreach (VendaFinanceiro itemFin in this.financeiro)
                {
                    if (itemFin.dadosCartao.lancamentoManual)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public virtual bool VerificarFinanceiroPendente()
        {
            if (this.financeiro != null)
            {
                foreach (VendaFinanceiro itemFin in this.financeiro)
                {
                    // Returns on the first payment that is manual or whose
                    // DadosCartao.RealizarConfirmacaoPagmento reports true.
                    if (itemFin.dadosCartao.lancamentoManual || itemFin.dadosCartao.RealizarConfirmacaoPagmento())
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        #endregion

        #region Métodos Impressão

        public virtual bool emitidoHomologacao { get { return 2.Equals(this.ambienteEmissao); } }
        /// <summary>
        /// Any formaEmissao other than 1, including an unset 0, counts as contingency here.
        /// ContingenciaNaoAutorizada uses MineTra.Funcoes.FormaEmissaoContingencia instead.
        /// </summary>
        public virtual bool emitidoContingencia { get { return !1.Equals(this.formaEmissao); } }

        public virtual string serieDocumentoFormatada
        {
            // Pads the number to nine digits, e.g. 123 becomes "000000123", then appends the
            // series and the emission time as "dd/MM/yyyy - HH:mm:ss". Needs a non-null
            // serieDocumento.
            get { return "NFC-e nº: " + this.serieDocumento.numero.ToString().PadLeft(9, '0') +
                                       "   Série: " + this.serieDocumento.serie +
                                       "   Emissão: " + this.dataHoraEmissao.ToString("dd/MM/yyyy - HH:mm:ss"); }
        }

        public virtual string dataAutorizacaoFormatada
        {
            // Convert.ToDateTime parses under the current culture. A null string becomes
            // DateTime.MinValue, and an unparseable string throws FormatException.
            get { return "Data de autorização: " + Convert.ToDateTime(this.dataAutorizacaoXml).ToString("dd/MM/yyyy - HH:mm:ss"); }
        }

        public virtual string protocoloFormatado
        {
            // Both protocol lines print dataHoraEmissao, not dataAutorizacaoXml.
            get { return "Protocolo de autorização " + this.protocoloAutorizacao + " - " + this.dataHoraEmissao.ToString("dd/MM/yyyy - HH:mm:ss"); }
        }

        public virtual string protocoloCancelamentoFormatado
        {
            get { return "Protocolo de Cancelamento " + this.protocoloCancelamento + " - " + this.dataHoraEmissao.ToString("dd/MM/yyyy - HH:mm:ss"); }
        }

        public virtual string chaveAutorizacaoFormatada
        {
            get { return Funcoes.FormatarChaveAutorizacao(this.chaveAutorizacao); }
        }

        #endregion

        #region Sobrescritas

        public override bool Equals(object obj)
        {
            Venda venda = obj as Venda;

            // Only id is compared, so two sales that both have id 0 compare equal. GetHashCode
            // uses the same id to stay consistent.
            return venda != null && venda.id.Equals(this.id);
        }

        public override int GetHashCode()
        {
            return this.id.GetHashCode();
        }

        #endregion
    }
}
