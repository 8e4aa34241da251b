/*
 * Maps each sale item to one row of table venda_item through Fluent NHibernate, which runs this
 * class map when the session factory is built. Each row is keyed by its sale plus its position
 * within that sale. The ICMS, PIS and COFINS tax groups are not stored in tables of their own;
 * their fields are flattened into prefixed columns of the same row. Money, percentage and base
 * fields use two decimal places, and the quantity-based tax fields use four.
 */
using FluentNHibernate.Mapping;
using DradaRen.Entidades;
using DradaRen.Objetos.Tributacoes;

namespace DradaRen.Mapeamentos
{
    public class VendaItemMap : ClassMap<VendaItem>
    {
        /// <summary>
        /// Every mapping call is made in the constructor because Fluent NHibernate creates the map
        /// and records these calls as configuration; no data is read or written here.
        /// </summary>
        public VendaItemMap()
        {
            Table("venda_item");
            // The key pairs the owning sale, held as foreign key venda_id, with ordem. Two items
            // of one sale must therefore differ in ordem, while the same ordem may appear in
            // different sales, and both parts are needed to load an item by id.
            CompositeId()
               .KeyReference(x => x.venda, "venda_id")
               .KeyProperty(x => x.ordem, "ordem");

            // Properties mapped without Column use the property name as the column name, so
            // renaming any of codigo through unidade also changes the column expected in the
            // table.
            Map(x => x.codigo);
            Map(x => x.descricao);
            Map(x => x.gtin);
            Map(x => x.origem);
            Map(x => x.ncm);
            Map(x => x.cfop);
            Map(x => x.cbenef);
            Map(x => x.cest);
            Map(x => x.unidade);
            Map(x => x.regraCalculo).Column("regra_calculo");
            Map(x => x.quantidade);
            // Scale(2) declares two decimal places for these money columns, and the same scale
            // applies to every Scale(2) below.
            Map(x => x.valorUnitario).Column("valor_unitario").Scale(2);
            Map(x => x.valorDesconto).Column("valor_desconto").Scale(2);
            Map(x => x.valorOutrasDespesas).Column("valor_outras_despesas").Scale(2);
            Map(x => x.valorTributosServico).Column("valor_tributos_servico").Scale(2);
            Map(x => x.tributoFederal).Column("tributo_federal").Scale(2);
            Map(x => x.tributoEstadual).Column("tributo_estadual").Scale(2);
            Map(x => x.tributoMunicipal).Column("tributo_municipal").Scale(2);
            Map(x => x.valorFrete).Column("valor_frete").Scale(2);
            Map(x => x.valorSeguro).Column("valor_seguro").Scale(2);
            Map(x => x.cancelado);
            Map(x => x.origemIntegracao).Column("origem_integracao");
            // Here the column name is spelled differently from the property, so the mapping alone
            // decides which column is read and written.
            Map(x => x.valorAproximadoTributos).Column("valor_aproximo_tributos").Scale(2);
            Map(x => x.totalDescontoPromocional).Column("total_desconto_promocional").Scale(2);
            Map(x => x.totalRateioDesconto).Column("total_rateio_desconto").Scale(2);
            Map(x => x.totalRateioAcrescimo).Column("total_rateio_acrescimo").Scale(2);
            Map(x => x.totalDescontoComRateio).Column("total_desconto_com_rateio").Scale(2);
            Map(x => x.totalAcrescimoComRateio).Column("total_acrescimo_com_rateio").Scale(2);

            // Component keeps the icms object's fields in venda_item itself, using icms_, icms_st_
            // and icms_sn_ prefixes. Under NHibernate's default behaviour, a component whose
            // columns are all null loads back as a null icms.
            Component(x => x.icms, i => {                
                i.Map(x => x.cst).Column("icms_cst");
                i.Map(x => x.aliquota).Column("icms_aliquota").Scale(2);
                i.Map(x => x.baseCalculo).Column("icms_base_calculo").Scale(2);
                i.Map(x => x.valor).Column("icms_valor").Scale(2);
                i.Map(x => x.valorDesonerado).Column("icms_valor_desonerado").Scale(2);
                i.Map(x => x.motivoDesoneracao).Column("icms_motivo_desoneracao");
                i.Map(x => x.modalidadeBaseCalculo).Column("icms_modalidade_bc");
                i.Map(x => x.percentualReducaoBaseCalculo).Column("icms_percentual_reducao_bc").Scale(2);
                i.Map(x => x.baseCalculoStRetido).Column("icms_st_base_calculo_retido").Scale(2);
                i.Map(x => x.valorStRetido).Column("icms_st_valor_retido").Scale(2);
                i.Map(x => x.baseCalculoSt).Column("icms_st_base_calculo").Scale(2);
                i.Map(x => x.aliquotaSt).Column("icms_st_aliquota").Scale(2);
                i.Map(x => x.aliquotaStConsumidorFinal).Column("icms_st_aliquota_consumidor_final").Scale(2);
                i.Map(x => x.valorSt).Column("icms_st_valor").Scale(2);
                i.Map(x => x.modalidadeBaseCalculoSt).Column("icms_st_modalidade_bc");
                i.Map(x => x.percentualReducaoBaseCalculoSt).Column("icms_st_percentual_reducao_bc").Scale(2);
                i.Map(x => x.percentualMargemValorAdicionadoSt).Column("icms_st_percentual_margem_adicionado").Scale(2);
                i.Map(x => x.aliquotaCalculoCreditoSn).Column("icms_sn_aliquota_calculo_credito").Scale(2);
                i.Map(x => x.valorCreditoSn).Column("icms_sn_valor_credito").Scale(2);
            });

            Component(x => x.pis, p => {
                p.Map(x => x.cst).Column("pis_cst");
                // Quantity and per-unit rate carry four decimal places, unlike the base,
                // percentage and value fields, which carry two.
                p.Map(x => x.quantidade).Column("pis_quantidade").Scale(4);
                p.Map(x => x.baseCalculo).Column("pis_base_calculo").Scale(2);
                p.Map(x => x.aliquota).Column("pis_aliquota").Scale(2);
                p.Map(x => x.aliquotaValor).Column("pis_aliquota_valor").Scale(4);
                p.Map(x => x.valor).Column("pis_valor").Scale(2);
            });

            // COFINS repeats the PIS layout field for field under a cofins_ prefix, which keeps
            // both groups in the same shape and with the same scales.
            Component(x => x.cofins, c => {
                c.Map(x => x.cst).Column("cofins_cst");
                c.Map(x => x.quantidade).Column("cofins_quantidade").Scale(4);
                c.Map(x => x.baseCalculo).Column("cofins_base_calculo").Scale(2);
                c.Map(x => x.aliquota).Column("cofins_aliquota").Scale(2);
                c.Map(x => x.aliquotaValor).Column("cofins_aliquota_valor").Scale(4);
                c.Map(x => x.valor).Column("cofins_valor").Scale(2);
            });
        }
    }
}
