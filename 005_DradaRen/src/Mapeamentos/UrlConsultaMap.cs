/*
 * Maps UrlConsulta to table url_consulta.
 */
using DradaRen.Entidades;
using FluentNHibernate.Mapping;

namespace DradaRen.Mapeamentos
{
	public class UrlConsultaMap : ClassMap<UrlConsulta>
	{
		public UrlConsultaMap()
		{
			Table("url_consulta");
			// An id of 0 means unsaved, so inserts draw from seq_url_consulta.
			Id(x => x.id).GeneratedBy.Sequence("seq_url_consulta").UnsavedValue(0);

			Map(x => x.ambiente);
			Map(x => x.uf);
			// Explicit column names give snake_case columns, while unnamed maps use the property
			// name as the column.
			Map(x => x.versaoLayout).Column("versao_layout");
			Map(x => x.urlSefaz).Column("url_sefaz");
			Map(x => x.urlQrCode).Column("url_qr_code");
		}
	}
}
