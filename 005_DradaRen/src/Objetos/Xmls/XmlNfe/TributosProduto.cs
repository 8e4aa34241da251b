/*
 * Builds the tax block of one NFe item by copying a VendaItem's ICMS, PIS and COFINS data into XML
 * group objects. Each ICMS method builds the group for one CST or CSOSN, wraps it in ImpostoIcms
 * and appends it to tributos. Each PIS or COFINS method instead replaces the single PIS or COFINS
 * property, so only the last call of each kind survives. Nothing here chooses between methods, so
 * the caller must pick the one matching the item's code, and calling two ICMS methods yields two
 * ICMS elements. Values are read as already computed on the item; most amounts go through
 * FormataDecimal with 2 decimals.
 */
using System;
using System.Collections.Generic;
using DradaRen.Entidades;
using DradaRen.Objetos.Enums;
using MineTra;
using System.Globalization;
using DradaRen.Persistencia.Servicos;

namespace DradaRen.Objetos.Xmls.XmlNfe
{
    public class TributosProduto
    {
        /// <summary>
        /// The list is created here so that every Adicionar method can append without a null check.
        /// </summary>
        public TributosProduto()
        {
            tributos = new List<object>();
        }
        public decimal vTotTrib { get; set; }
        /// <summary>
        /// Only ImpostoIcms objects have a declared element name, ICMS, in this list. Anything else
        /// added to tributos has no mapping for the serializer.
        /// </summary>
        [System.Xml.Serialization.XmlElement("ICMS", typeof(ImpostoIcms))]
        public List<Object> tributos { get; set; }

        public ImpostoPis PIS { get; set; }

        public ImpostoCofins COFINS { get; set; }

        public void AdicionarIcms00(VendaItem item)
        {
            // This method sets CST from the item. The 20, 40, 60 and 90 methods assign no CST, and
            // AdicionarIcms41 assigns the constant "41".
            var icms = new GrupoIcmsCst00();
            icms.orig = item.origem;
            icms.CST = item.icms.cst;
            icms.modBC = item.icms.ObterValorModalidadeBaseCalculo();
            // The base comes from item.ObterValorBaseCalculo(), not from icms.baseCalculo, while
            // pICMS and vICMS come from the Icms object.
            icms.vBC = Funcoes.FormataDecimal(item.ObterValorBaseCalculo(), 2, false);
            icms.pICMS = Funcoes.FormataDecimal(item.icms.aliquota, 2, false);
            icms.vICMS = Funcoes.FormataDecimal(item.icms.valor, 2, false);
            this.tributos.Add(new ImpostoIcms(icms));
        }

        public void AdicionarIcms20(VendaItem item)
        {
            var icms = new GrupoIcmsCst20();
            icms.orig = item.origem;
            icms.modBC = item.icms.ObterValorModalidadeBaseCalculo();
            // Calling .Value throws InvalidOperationException when percentualReducaoBaseCalculo is
            // null, so a CST 20 item must carry a reduction percentage.
            // RequerPercentualReducaoBaseCalculo is true only for CST 20.
            icms.pRedBC = item.icms.percentualReducaoBaseCalculo.Value;
            icms.vBC = Funcoes.FormataDecimal(item.ObterValorBaseCalculo(), 2, false);
            icms.pICMS = Funcoes.FormataDecimal(item.icms.aliquota,2, false);
            icms.vICMS = Funcoes.FormataDecimal(item.icms.valor, 2, false);
            // The exempted amount is written as text with en-US culture, so it uses a dot as
            // decimal separator where pt-BR would use a comma. A zero or negative amount leaves
            // the field null.
            icms.vICMSDeson = item.icms.valorDesonerado > 0 ? Funcoes.FormataDecimal(item.icms.valorDesonerado, 2, false).ToString(CultureInfo.CreateSpecificCulture("en-US")) : null;
            // A motive of "0" or empty becomes null. A null motive also stays null, because the
            // expression returns it unchanged.
            icms.motDesICMS = item.icms.motivoDesoneracao == "0" || item.icms.motivoDesoneracao == string.Empty ? null : item.icms.motivoDesoneracao;
            this.tributos.Add(new ImpostoIcms(icms));
        }

        public void AdicionarIcms40(VendaItem item)
        {
            // Shares the 40/41/50 group with AdicionarIcms41, but this method leaves CST
            // unassigned.
            var icms = new GrupoIcmsCst40_41_50();
            icms.orig = item.origem;
            icms.vICMSDeson = item.icms.valorDesonerado > 0 ? Funcoes.FormataDecimal(item.icms.valorDesonerado, 2, false).ToString(CultureInfo.CreateSpecificCulture("en-US")) : null;
            icms.motDesICMS = item.icms.motivoDesoneracao == "0" || item.icms.motivoDesoneracao == string.Empty ? null : item.icms.motivoDesoneracao;
            this.tributos.Add(new ImpostoIcms(icms));
        }

        public void AdicionarIcms41(VendaItem item)
        {
            var icms = new GrupoIcmsCst40_41_50();
            icms.orig = item.origem;
            icms.CST = "41";
            icms.vICMSDeson = item.icms.valorDesonerado > 0 ? Funcoes.FormataDecimal(item.icms.valorDesonerado, 2, false).ToString(CultureInfo.CreateSpecificCulture("en-US")) : null;
            icms.motDesICMS = item.icms.motivoDesoneracao == "0" || item.icms.motivoDesoneracao == string.Empty ? null : item.icms.motivoDesoneracao;
            this.tributos.Add(new ImpostoIcms(icms));
        }

        public void AdicionarIcms60(VendaItem item)
        {
            // Retained base and retained amount are written as 0 and pST as null whatever the item
            // holds. AdicionarIcms60Layout4 copies the item's values instead.
            var icms = new GrupoIcmsCst60();
            icms.orig = item.origem;
            icms.vBCSTRet = 0.00M;
            icms.pST = null;
            icms.vICMSSTRet = 0.00M;
            this.tributos.Add(new ImpostoIcms(icms));
        }

        public void AdicionarIcms60Layout4(VendaItem item)
        {
            var icms = new GrupoIcmsCst60();
            icms.orig = item.origem;
            // Each retained field is copied only when the item has a value. An unset field keeps
            // whatever the new group already holds.
            if(item.icms.baseCalculoStRetido.HasValue)
            {
                icms.vBCSTRet = item.icms.baseCalculoStRetido.Value;
            }

            if (item.icms.aliquotaStConsumidorFinal.HasValue)
            {
                // pST is filled from the item's final-consumer ST rate, not from aliquotaSt.
                icms.pST = item.icms.aliquotaStConsumidorFinal.Value;
            }

            if (item.icms.valorStRetido.HasValue)
            {
                icms.vICMSSTRet = item.icms.valorStRetido.Value;
            }

            this.tributos.Add(new ImpostoIcms(icms));
        }

        public void AdicionarIcms90(VendaItem item)
        {
            var icms = new GrupoIcmsCst90();
            icms.orig = item.origem;
            icms.modBC = item.icms.ObterValorModalidadeBaseCalculo();
            icms.vBC = Funcoes.FormataDecimal(item.ObterValorBaseCalculo(), 2, false);
            // Unlike CST 20, a missing reduction is allowed here; pRedBC is then simply left
            // unassigned.
            if (item.icms.percentualReducaoBaseCalculo.HasValue)
            {
                icms.pRedBC = item.icms.percentualReducaoBaseCalculo;
            }
            icms.pICMS = Funcoes.FormataDecimal(item.icms.aliquota, 2, false);
            icms.vICMS = Funcoes.FormataDecimal(item.icms.valor, 2, false);
            // Exemption fields follow the same rules as in AdicionarIcms20: a positive amount as
            // en-US text, and "0" or an empty motive as null.
            icms.vICMSDeson = item.icms.valorDesonerado > 0 ? Funcoes.FormataDecimal(item.icms.valorDesonerado, 2, false).ToString(CultureInfo.CreateSpecificCulture("en-US")) : null;
            icms.motDesICMS = item.icms.motivoDesoneracao == "0" || item.icms.motivoDesoneracao == string.Empty ? null : item.icms.motivoDesoneracao;
            this.tributos.Add(new ImpostoIcms(icms));
        }

        public void AdicionarIcms101(VendaItem item)
        {
            // Only the origin is set; no CSOSN or credit fields are copied from the item.
            var icms = new GrupoIcmsCst101();
            icms.orig = item.origem;
            this.tributos.Add(new ImpostoIcms(icms));
        }

        public void AdicionarIcms102(VendaItem item)
        {
            var icms = new GrupoIcmsCst102_103_300_400();
            icms.orig = item.origem;
            // CSOSN is read from icms.cst, so for this group cst holds the three-digit code.
            icms.CSOSN = item.icms.cst;
            this.tributos.Add(new ImpostoIcms(icms));
        }

        public void AdicionarIcms500(VendaItem item)
        {
            var icms = new GrupoIcmsCst500();
            var svcConfiguracaoServico = new ConfiguracaoServicoService();
            var Configuracao = svcConfiguracaoServico.Obter();
            icms.orig = item.origem;
            // As in AdicionarIcms60, the retained values are fixed at 0 and pST at null rather
            // than read from the item.
            icms.CSOSN = item.icms.cst;
            icms.vBCSTRet = 0.00M;
            icms.pST = null;
            icms.vICMSSTRet = 0.00M;
            this.tributos.Add(new ImpostoIcms(icms));
        }

        public void AdicionarIcms500Layout4(VendaItem item)
        {
            var icms = new GrupoIcmsCst500();
            var svcConfiguracaoServico = new ConfiguracaoServicoService();
            var Configuracao = svcConfiguracaoServico.Obter();
            icms.orig = item.origem;
            icms.CSOSN = item.icms.cst;

            // As in AdicionarIcms60Layout4, each retained field is copied only when the item has a
            // value.
            if (item.icms.baseCalculoStRetido.HasValue)
            {
                icms.vBCSTRet = item.icms.baseCalculoStRetido.Value;
            }

            if (item.icms.aliquotaStConsumidorFinal.HasValue)
            {
                icms.pST = item.icms.aliquotaStConsumidorFinal.Value;
            }

            if (item.icms.valorStRetido.HasValue)
            {
                icms.vICMSSTRet = item.icms.valorStRetido.Value;
            }

            this.tributos.Add(new ImpostoIcms(icms));
        }

        public void AdicionarIcms900(VendaItem item)
        {
            // Fills the widest group, with own ICMS, ST and Simples credit fields. The base, rate
            // and value go through FormataDecimal.
            var icms = new GrupoIcmsCst900();
            icms.orig = item.origem;
            icms.CSOSN = item.icms.cst;
            icms.modBC = item.icms.ObterValorModalidadeBaseCalculo();
            icms.vBC = Funcoes.FormataDecimal(item.ObterValorBaseCalculo(), 2, false);
            if (item.icms.percentualReducaoBaseCalculo.HasValue)
            {
                icms.pRedBC = item.icms.percentualReducaoBaseCalculo;
            }
            icms.pICMS = Funcoes.FormataDecimal(item.icms.aliquota, 2, false);
            icms.vICMS = Funcoes.FormataDecimal(item.icms.valor, 2, false);
            // The ST and credit fields are nullable and assigned as they are, without rounding, so
            // unset ones stay null.
            icms.modBCST = item.icms.modalidadeBaseCalculoSt;
            icms.pMVAST = item.icms.percentualMargemValorAdicionadoSt;
            icms.pRedBCST = item.icms.percentualReducaoBaseCalculoSt;
            icms.vBCST = item.icms.baseCalculoSt;
            icms.pICMSST = item.icms.aliquotaSt;
            icms.vICMSST = item.icms.valorSt;

            icms.pCredSN = item.icms.aliquotaCalculoCreditoSn;
            icms.vCredICMSSN = item.icms.valorCreditoSn;
            this.tributos.Add(new ImpostoIcms(icms));
        }

        public void AdicionarPisAliquota(VendaItem item)
        {
            // Ad valorem PIS group. Base, percent and value are read as stored on item.pis, so
            // CalcularBaseDeCalculoPis and CalcularValorImposto must already have run.
            var pis = new GrupoPisAliquota();
            pis.CST = item.pis.cst;
            pis.vBC = Funcoes.FormataDecimal(item.pis.baseCalculo, 2,false);
            pis.pPIS = Funcoes.FormataDecimal(item.pis.aliquota, 2, false);
            pis.vPIS = Funcoes.FormataDecimal(item.pis.valor, 2, false);
            this.PIS = new ImpostoPis(pis);
        }

        public void AdicionarPisQuantidade(VendaItem item)
        {
            // Per-quantity PIS group: quantity and per-unit rate replace base and percent, and
            // each is passed to FormataDecimal with 2 decimals.
            var pis = new GrupoPisQuantidade();
            pis.CST = item.pis.cst;
            pis.qBCProd = Funcoes.FormataDecimal(item.pis.quantidade, 2, false);
            pis.vAliqProd = Funcoes.FormataDecimal(item.pis.aliquotaValor, 2, false);
            pis.vPIS = Funcoes.FormataDecimal(item.pis.valor, 2, false);
            this.PIS = new ImpostoPis(pis);
        }

        public void AdicionarPisNaoTributado(VendaItem item)
        {
            // Only the CST is passed; this group carries no amounts.
            this.PIS = new ImpostoPis(new GrupoPisIsento(item.pis.cst));
        }

        public void AdicionarPisOutros(VendaItem item)
        {
            // The Outros group receives quantity and unit rate through its Adicionar methods
            // rather than setters. No base or percent is passed here.
            var pis = new GrupoPisOutros();
            pis.CST = item.pis.cst;
            pis.AdicionarQuantidade(Funcoes.FormataDecimal(item.pis.quantidade, 2, false));
            pis.AdicionarAliquotaValor(Funcoes.FormataDecimal(item.pis.aliquotaValor, 2, false));
            pis.vPIS = Funcoes.FormataDecimal(item.pis.valor, 2, false);
            this.PIS = new ImpostoPis(pis);
        }

        public void AdicionarCofinsAliquota(VendaItem item)
        {
            // COFINS counterpart of AdicionarPisAliquota; it replaces any COFINS group set earlier
            // on this instance.
            var cofins = new GrupoCofinsAliquota();
            cofins.CST = item.cofins.cst;
            cofins.vBC = Funcoes.FormataDecimal(item.cofins.baseCalculo, 2, false);
            cofins.pCOFINS = Funcoes.FormataDecimal(item.cofins.aliquota, 2, false);
            cofins.vCOFINS = Funcoes.FormataDecimal(item.cofins.valor, 2, false);
            this.COFINS = new ImpostoCofins(cofins);
        }

        public void AdicionarCofinsQuantidade(VendaItem item)
        {
            // COFINS counterpart of AdicionarPisQuantidade, reading quantity and unit rate from
            // item.cofins.
            var cofins = new GrupoCofinsQuatidade();
            cofins.CST = item.cofins.cst;
            cofins.qBCProd = Funcoes.FormataDecimal(item.cofins.quantidade, 2, false);
            cofins.vAliqProd = Funcoes.FormataDecimal(item.cofins.aliquotaValor, 2, false);
            cofins.vCOFINS = Funcoes.FormataDecimal(item.cofins.valor, 2, false);
            this.COFINS = new ImpostoCofins(cofins);
        }

        public void AdicionarCofinsNaoTributado(VendaItem item)
        {
            // Only the CST is passed, as in AdicionarPisNaoTributado.
            this.COFINS = new ImpostoCofins(new GrupoCofinsNaoTributado(item.cofins.cst));
        }

        public void AdicionarCofinsOutros(VendaItem item)
        {
            // COFINS counterpart of AdicionarPisOutros, filling quantity and unit rate through the
            // group's Adicionar methods.
            var cofins = new GrupoCofinsOutros();
            cofins.CST = item.cofins.cst;
            cofins.AdicionarQuantidade(Funcoes.FormataDecimal(item.cofins.quantidade, 2, false));
            cofins.AdicionarAliquotaValor(Funcoes.FormataDecimal(item.cofins.aliquotaValor, 2, false));
            cofins.vCOFINS = Funcoes.FormataDecimal(item.cofins.valor, 2, false);
            this.COFINS = new ImpostoCofins(cofins);
        }
    }
}
