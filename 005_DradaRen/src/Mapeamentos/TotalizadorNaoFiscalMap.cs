/*
 * Maps TotalizadorNaoFiscal to table totalizador_nao_fiscal with sequence-generated ids.
 */
using DradaRen.Entidades;
using FluentNHibernate.Mapping;

namespace DradaRen.Mapeamentos
{
	public class TotalizadorNaoFiscalMap : ClassMap<TotalizadorNaoFiscal>
	{
		public TotalizadorNaoFiscalMap()
		{
			Table("totalizador_nao_fiscal");
			Id(x => x.id).GeneratedBy.Sequence("seq_totalizador_nao_fiscal");

			// Each descricao may appear only once in the table.
			Map(x => x.descricao).Unique();
		}
	}
}
