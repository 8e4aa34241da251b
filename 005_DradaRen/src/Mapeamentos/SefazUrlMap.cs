/*
 * Maps SefazUrl to table sefaz_url, storing an ambiente, servico and url per row.
 */
using IDNfe.Classes.Informacoes.Identificacao.Tipos;
using DradaRen.Entidades;
using FluentNHibernate.Mapping;

namespace DradaRen.Mapeamentos
{
	public class SefazUrlMap : ClassMap<SefazUrl>
	{
		public SefazUrlMap()
		{
			Table("sefaz_url");
			// The application assigns ids, and NHibernate never generates them.
			Id(x => x.id).GeneratedBy.Assigned();

			Map(x => x.ambiente).CustomType<TipoAmbiente>();
			Map(x => x.servico);
			Map(x => x.url);
		}
	}
}
