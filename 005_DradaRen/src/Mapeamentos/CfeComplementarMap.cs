/*
 * Maps CfeComplementar to table cfe_complementar, keyed by the referenced venda plus an ordem, so
 * one venda can own several rows numbered by ordem.
 */
using DradaRen.Entidades;
using FluentNHibernate.Mapping;

namespace DradaRen.Mapeamentos
{
	public class CfeComplementarMap : ClassMap<CfeComplementar>
	{
		public CfeComplementarMap()
		{
			Table("cfe_complementar");
			CompositeId()
				.KeyReference(x => x.venda, "venda_id")
				.KeyProperty(x => x.ordem, "ordem");

			Map(x => x.dataEmissao).Column("data_emissao");
			Map(x => x.dataEmissaoCancelamento).Column("data_emissao_cancelamento");
			Map(x => x.status);
			Map(x => x.numeroCfeAutorizado).Column("numero_cfe_autorizado");
			Map(x => x.numeroCfeCancelado).Column("numero_cfe_cancelado");
			Map(x => x.chaveAutorizacao).Column("chave_autorizacao");
			Map(x => x.chaveCancelamento).Column("chave_cancelamento");
			Map(x => x.xmlAutorizacao).Column("xml_autorizacao");
			Map(x => x.xmlCancelamento).Column("xml_cancelamento");
			Map(x => x.valorDocumento).Column("valor_documento").Scale(2);
			Map(x => x.valorOutros).Column("valor_outros").Scale(2);
			Map(x => x.valorIcms).Column("valor_icms").Scale(2);
			Map(x => x.valorPis).Column("valor_pis").Scale(2);
			Map(x => x.valorCofins).Column("valor_cofins").Scale(2);
			Map(x => x.observacoes);
			// Items are joined on both parent key columns. Cascade.All saves, updates and deletes
			// them together with the parent, and they are loaded eagerly with it rather than on
			// first access.
			HasMany(x => x.itens).KeyColumns.Add("cfe_complementar_id", "cfe_complementar_ordem").Cascade.All().Not.LazyLoad();
		}
	}
}
