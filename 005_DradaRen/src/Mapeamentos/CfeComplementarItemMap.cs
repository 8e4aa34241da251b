/*
 * Maps CfeComplementarItem to table cfe_complementar_item. An item is keyed by its parent
 * CfeComplementar plus its own ordem. Each tax object is stored as a component, so its fields
 * become prefixed columns of the same row instead of a separate table.
 */
using DradaRen.Entidades;
using DradaRen.Objetos.Tributacoes;
using FluentNHibernate.Mapping;

namespace DradaRen.Mapeamentos
{
	public class CfeComplementarItemMap : ClassMap<CfeComplementarItem>
	{
		public CfeComplementarItemMap()
		{
			Table("cfe_complementar_item");
			// The parent key spans two columns because CfeComplementar has a composite key. These
			// columns must equal the key columns of its itens collection, so items of one parent
			// share both values and differ only in ordem.
			CompositeId()
				.KeyReference(x => x.cfeComplementar, "cfe_complementar_id", "cfe_complementar_ordem")
				.KeyProperty(x => x.ordem, "ordem");

			Map(x => x.codigo);
			Map(x => x.descricao);
			Map(x => x.unidade);
			Map(x => x.gtin);
			Map(x => x.ncm);
			Map(x => x.cest);
			Map(x => x.cfop);
			Map(x => x.origem);

			Component(x => x.icmsOriginal, i =>
			{
				i.Map(x => x.cst).Column("tributacao_original_cst");
				i.Map(x => x.aliquota).Column("tributacao_original_aliquota").Scale(2);
				i.Map(x => x.baseCalculo).Column("tributacao_original_base_calculo").Scale(2);
			});
			Component(x => x.icmsCorrecao, i =>
			{
				i.Map(x => x.cst).Column("tributacao_correcao_cst");
				i.Map(x => x.aliquota).Column("tributacao_correcao_aliquota").Scale(2);
				i.Map(x => x.baseCalculo).Column("tributacao_correcao_base_calculo").Scale(2);
				i.Map(x => x.valor).Column("tributacao_correcao_valor_imposto").Scale(2);
			});
			Component(x => x.pis, p =>
			{
				p.Map(x => x.cst).Column("pis_cst");
				// Quantities and per-unit rates keep four decimal places, while bases, rates and
				// values keep two.
				p.Map(x => x.quantidade).Column("pis_quantidade").Scale(4);
				p.Map(x => x.baseCalculo).Column("pis_base_calculo").Scale(2);
				p.Map(x => x.aliquota).Column("pis_aliquota").Scale(2);
				p.Map(x => x.aliquotaValor).Column("pis_aliquota_valor").Scale(4);
				p.Map(x => x.valor).Column("pis_valor").Scale(2);
			});
			Component(x => x.cofins, c =>
			{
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
