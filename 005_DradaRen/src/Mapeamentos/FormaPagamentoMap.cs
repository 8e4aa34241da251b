/*
 * Maps FormaPagamento to forma_pagamento, with a unique description and two many-to-one links.
 */
using System;
using FluentNHibernate.Mapping;
using DradaRen.Entidades;

namespace DradaRen.Mapeamentos
{
	public class FormaPagamentoMap : ClassMap<FormaPagamento>
	{
		public FormaPagamentoMap()
		{
			Table("forma_pagamento");
			Id(x => x.id).GeneratedBy.Sequence("seq_forma_pagamento");
			Map(x => x.descricao).Unique();
			Map(x => x.permiteCV).Column("permite_cv");
			Map(x => x.integracao);
			Map(x => x.cnpjCredenciadora).Column("cnpj_credenciadora");
			// Both references load eagerly, not as proxies; tipo is a required column, pos_id is
			// not.
			References(x => x.tipo).Column("tipo").Not.LazyLoad().Not.Nullable();
			References(x => x.posPadrao).Column("pos_id").Not.LazyLoad();
		}

	}
}
