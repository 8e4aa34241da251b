/*
 * Represents one sale line with its product data, per-unit price, discount and extra values,
 * sale-level apportioned amounts, approximate tax figures and its ICMS, PIS and COFINS objects.
 * Line totals are derived on read: quantity times each per-unit value, formatted to two decimals
 * through MineTra.Funcoes.FormataDecimal. GetValorLiquidoComRateio adds the apportioned amounts to
 * the net total, and that figure feeds the tax base calculations. Items flagged origemIntegracao
 * skip recalculation and return stored values. Equality and hashing rest on ordem and the parent
 * sale's id.
 */
using DradaRen.Objetos.Tributacoes;
using DradaRen.Utils;
using Newtonsoft.Json;

namespace DradaRen.Entidades
{
    public class VendaItem
    {
        #region Propriedades

        /// <summary>
        /// Excluded from JSON, so serializing an item does not write its parent sale.
        /// </summary>
        [JsonIgnore]
        public virtual Venda venda { get; set; }

        public virtual int ordem { get; set; }

        public virtual string codigo { get; set; }

        public virtual string descricao { get; set; }

        public virtual int origem { get; set; }

        public virtual string gtin { get; set; }

        public virtual string ncm { get; set; }

        public virtual string cest { get; set; }

        public virtual int cfop { get; set; }

        public virtual string cbenef { get; set; }

        public virtual string unidade { get; set; }

        /// <summary>
        /// Regra de Calculo
        /// </summary>
        public virtual string regraCalculo { get; set; }

        public virtual decimal quantidade { get; set; }

        public virtual decimal valorUnitario { get; set; }

        public virtual decimal valorDesconto { get; set; }

        public virtual decimal totalDescontoPromocional { get; set; }

        public virtual decimal totalRateioDesconto { get; set; }

        public virtual decimal totalRateioAcrescimo { get; set; }

        public virtual decimal? valorFrete { get; set; }

        public virtual decimal? valorSeguro { get; set; }

        public virtual decimal totalDescontoComRateio { get; set; }

        public virtual decimal totalAcrescimoComRateio { get; set; }

        public virtual decimal valorOutrasDespesas { get; set; }

        public virtual decimal valorAproximadoTributos { get; set; }

        public virtual decimal valorTributosServico { get; set; }

        public virtual decimal tributoFederal { get; set; }

        public virtual decimal tributoEstadual { get; set; }

        public virtual decimal tributoMunicipal { get; set; }

        public virtual bool cancelado { get; set; }

        public virtual Icms icms { get; set; }

        public virtual Pis pis { get; set; }

        public virtual Cofins cofins { get; set; }

        /// <summary>
        /// Propriedade para indicar que a venda com item foi originada por integração.
        /// </summary>
        [JsonIgnore]
        public virtual bool origemIntegracao { get; set; }

        #endregion Propriedades

        #region Construtor

        public VendaItem()
        {
        }

        /// <summary>
        /// Construtor para indicar que o item é originado de uma venda de integração.
        /// </summary>
        /// <param name="origemIntegracao"></param>
        public VendaItem(bool origemIntegracao)
        {
            // With true, ObterValorBaseCalculo and ObterValorAproximadoTributosItem return stored
            // values instead of recomputing them.
            this.origemIntegracao = origemIntegracao;
        }

        #endregion Construtor

        #region Metodos Uteis

        /// <summary>
        /// Each quantity product is formatted to two decimals on its own before the terms are
        /// combined. totalDescontoPromocional is already a line total and is subtracted as it is.
        /// Example: quantity 2, unit 10.00, unit discount 1.50, unit extra 0.25 and promotional
        /// 0.50 give 20.00 - 3.00 + 0.50 - 0.50 = 17.00. Sale-level apportionments are left out
        /// here.
        /// </summary>
        public virtual decimal valorLiquido
        {
            get => MineTra.Funcoes.FormataDecimal((quantidade * valorUnitario), 2, false) -
                                  MineTra.Funcoes.FormataDecimal((quantidade * valorDesconto), 2, false) +
                                  MineTra.Funcoes.FormataDecimal((quantidade * valorOutrasDespesas), 2, false) - totalDescontoPromocional;
        }

        public virtual decimal valorTotalDesconto
        {
            get => MineTra.Funcoes.FormataDecimal((quantidade * valorDesconto), 2, false);
        }

        public virtual decimal valorTotalAcrescimo
        {
            get => MineTra.Funcoes.FormataDecimal((quantidade * valorOutrasDespesas), 2, false);
        }

        public virtual decimal valorBruto
        {
            get => MineTra.Funcoes.FormataDecimal((quantidade * valorUnitario), 2, false);
        }

        /// <summary>
        /// Compares only the per-unit extra with the per-unit discount, so equal non-zero values
        /// such as 1.00 and 1.00 cancel and give false.
        /// </summary>
        public virtual bool PossuiAlteracaoValor()
        {
            return (valorOutrasDespesas - valorDesconto) != 0;
        }

        public virtual bool PossuiDesconto()
        {
            return valorDesconto > 0 || totalDescontoPromocional > 0 || totalRateioDesconto > 0;
        }

        public virtual bool PossuiAcrescimo()
        {
            return valorOutrasDespesas > 0 || totalRateioAcrescimo > 0;
        }

        /// <summary>
        /// Adds the apportioned amounts to valorLiquido without formatting again, e.g. 17.00 - 1.00
        /// + 0.20 = 16.20. CalcularTributos and ObterValorBaseCalculo both use this figure.
        /// </summary>
        public virtual decimal GetValorLiquidoComRateio()
        {
            return valorLiquido - totalRateioDesconto + totalRateioAcrescimo;
        }

        public virtual decimal ObterValorBaseCalculo()
        {
            // Requires icms to be set. A positive ICMS base already on the item wins, and
            // integration items use it even when it is zero. Otherwise the base falls back to the
            // apportioned net value.
            if (origemIntegracao || icms.baseCalculo > 0)
                return icms.baseCalculo;

            return GetValorLiquidoComRateio();
        }

        public virtual decimal ObterValorAproximadoTributosItem()
        {
            if (origemIntegracao)
            {
                return valorAproximadoTributos;
            }

            // Each sphere's rate is turned into an amount by Utils.Funcoes.CalcularTotaisTributos
            // with this item. The sum is also stored in valorAproximadoTributos.
            var federal = Utils.Funcoes.CalcularTotaisTributos(this, tributoFederal);
            var estadual = Utils.Funcoes.CalcularTotaisTributos(this, tributoEstadual);
            var municipal = Utils.Funcoes.CalcularTotaisTributos(this, tributoMunicipal);

            valorAproximadoTributos = federal + estadual + municipal;

            return valorAproximadoTributos;
        }

        public virtual void CalcularTributos()
        {
            // icms, pis and cofins must all be set. For each tax, the base is set from the
            // apportioned net value before that tax's value call.
            icms.CalcularBaseDeCalculo(GetValorLiquidoComRateio());
            icms.CalcularValorImposto();

            pis.CalcularBaseDeCalculoPis(GetValorLiquidoComRateio());
            pis.CalcularValorImposto();

            cofins.CalcularBaseDeCalculoCofins(GetValorLiquidoComRateio());
            cofins.CalcularValorImposto();
        }

        public override bool Equals(object obj)
        {
            var vendaItem = obj as VendaItem;

            if (vendaItem != null)
            {
                // Items match on ordem and parent sale id. Two items with no sale compare equal
                // when ordem matches, since both ids are then null.
                return vendaItem.ordem == this.ordem && vendaItem.venda?.id == this.venda?.id;
            }
            else
                return false;
        }

        public override int GetHashCode()
        {
            // Hashes ordem only, so equal items always hash alike. Items with the same ordem in
            // different sales collide, but Equals still tells them apart.
            return (ordem * 27).GetHashCode();
        }

        #endregion Metodos Uteis
    }
}
