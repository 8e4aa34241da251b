/*
 * Maps TipoFormaPagamento to table tipo_forma_pagamento, where the application assigns each id and
 * NHibernate generates none.
 */
using DradaRen.Entidades;
using FluentNHibernate.Mapping;

namespace DradaRen.Mapeamentos
{
	public class TipoFormaPagamentoMap : ClassMap<TipoFormaPagamento>
	{
		public TipoFormaPagamentoMap()
		{
			Table("tipo_forma_pagamento");
			Id(x => x.id).GeneratedBy.Assigned();

			Map(x => x.descricao);
		}
	}
}
