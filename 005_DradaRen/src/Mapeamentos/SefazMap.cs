/*
 * Maps Sefaz to table sefaz, linking each uf, modelo and versao to one required SefazUrl row.
 */
using IDNfe.Classes.Informacoes.Identificacao.Tipos;
using DradaRen.Entidades;
using FluentNHibernate.Mapping;

namespace DradaRen.Mapeamentos
{
	public class SefazMap : ClassMap<Sefaz>
	{
		public SefazMap()
		{
			Table("sefaz");
			// An id of 0 means unsaved, so inserts take the next seq_sefaz value.
			Id(x => x.id).GeneratedBy.Sequence("seq_sefaz").UnsavedValue(0);

			Map(x => x.uf);
			Map(x => x.modelo).CustomType<ModeloDocumento>();
		    Map(x => x.versao);
			References(x => x.sefazUrl).Column("sefaz_url_id").Not.LazyLoad().Not.Nullable();
		}
	}
}
