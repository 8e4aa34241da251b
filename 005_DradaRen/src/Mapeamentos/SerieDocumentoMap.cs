/*
 * Maps SerieDocumento to table serie_nota.
 */
using DradaRen.Entidades;
using FluentNHibernate.Mapping;

namespace DradaRen.Mapeamentos
{
	public class SerieDocumentoMap : ClassMap<SerieDocumento>
	{
		public SerieDocumentoMap()
		{
			Table("serie_nota");
			Id(x => x.id).GeneratedBy.Sequence("seq_serie_nota").UnsavedValue(0);

			// Sharing one UniqueKey name makes the modelo and serie pair unique together, not each
			// column alone.
			Map(x => x.modelo).UniqueKey("uq_serie_nota_modelo_serie");
			Map(x => x.serie).UniqueKey("uq_serie_nota_modelo_serie");
			Map(x => x.numero);
		}
	}
}
