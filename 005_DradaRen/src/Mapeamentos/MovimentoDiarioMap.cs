/*
 * Maps the MovimentoDiario entity onto the movimento_diario table with FluentNHibernate, so that
 * one row holds the period's opening and closing timestamps, its totals, a set of counters and two
 * groups of tax values. The contadores, icms and iss objects are components rather than entities,
 * so their properties become columns of this same row and have no id or table of their own. Each
 * row belongs to one pdv through a required foreign key.
 */
using FluentNHibernate.Mapping;
using DradaRen.Entidades;
using DradaRen.Objetos;
using System;

namespace DradaRen.Mapeamentos
{
    public class MovimentoDiarioMap : ClassMap<MovimentoDiario>
    {
        public MovimentoDiarioMap()
        {
            this.Table("movimento_diario");
            // Ids come from the seq_movimento_diario sequence. An id of 0 marks the object as not
            // yet saved, so NHibernate inserts it instead of updating a row with id 0.
            this.Id(x => x.id).GeneratedBy.Sequence("seq_movimento_diario").UnsavedValue(0);
            this.Map(x => x.dataAbertura).Column("data_abertura");
            this.Map(x => x.dataFechamento).Column("data_fechamento");
            // Scale(2) gives the monetary columns two decimal places when the schema is generated
            // from this map.
            this.Map(x => x.gtInicial).Column("gt_inicial").Scale(2);
            this.Map(x => x.gtFinal).Column("gt_final");
            this.Map(x => x.vendaBruta).Column("venda_bruta").Scale(2);
            this.Map(x => x.TotalVendaCancelado).Column("total_venda_cancelado").Scale(2);
            this.Component(x => x.contadores, c => {
                c.Map(x => x.ccf).Column("ccf");
                c.Map(x => x.cdc).Column("cdc");
                c.Map(x => x.cer).Column("cer");
                c.Map(x => x.cfc).Column("cfc");
                c.Map(x => x.cooFiscalInicial).Column("coo_fiscal_inicial");
                c.Map(x => x.cooFiscalFinal).Column("coo_fiscal_final");
                c.Map(x => x.cooNaoFiscalInicial).Column("coo_nao_fiscal_inicial");
                c.Map(x => x.cooNaoFiscalFinal).Column("coo_nao_fiscal_final");
                // The column name does not follow the property name here: cooReducaoZ is read from
                // coo_reducao.
                c.Map(x => x.cooReducaoZ).Column("coo_reducao");
                c.Map(x => x.cro).Column("cro");
                c.Map(x => x.crz).Column("crz");
                c.Map(x => x.gnf).Column("gnf");
                c.Map(x => x.grg).Column("grg");
            });
            // icms and iss use the same value property names, so the icms_ and iss_ column
            // prefixes are what keep the two groups apart in the shared table.
            this.Component(x => x.icms, i => {
                i.Map(x => x.valorCancelamento).Column("icms_cancelamento").Scale(2);
                i.Map(x => x.valorAcrescimo).Column("icms_acrescimo").Scale(2);
                i.Map(x => x.valorDesconto).Column("icms_desconto").Scale(2);
                i.Map(x => x.valorIsento).Column("icms_isento").Scale(2);
                i.Map(x => x.valorNaoIncidente).Column("icms_nao_incidente").Scale(2);
                i.Map(x => x.valorSubstituicao).Column("icms_substituicao").Scale(2);
                i.Map(x => x.valorOutros).Column("icms_outros").Scale(2);
            });
            this.Component(x => x.iss, s => {
                s.Map(x => x.valorCancelamento).Column("iss_cancelamento").Scale(2);
                s.Map(x => x.valorAcrescimo).Column("iss_acrescimo").Scale(2);
                s.Map(x => x.valorDesconto).Column("iss_desconto").Scale(2);
                s.Map(x => x.valorIsento).Column("iss_isento").Scale(2);
                s.Map(x => x.valorNaoIncidente).Column("iss_nao_incidente").Scale(2);
                s.Map(x => x.valorSubstituicao).Column("iss_substituicao").Scale(2);
            });
            // Not.Nullable makes pdv_id required, so the pdv must be set before a MovimentoDiario
            // is saved.
            this.References(x => x.pdv).Column("pdv_id").Not.Nullable();
        }
    }
}
