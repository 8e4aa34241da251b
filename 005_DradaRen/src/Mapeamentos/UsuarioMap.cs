/*
 * Maps Usuario to table usuario with sequence ids, and login must be unique, so two users cannot
 * share one.
 */
using DradaRen.Entidades;
using FluentNHibernate.Mapping;

namespace DradaRen.Mapeamentos
{
	public class UsuarioMap : ClassMap<Usuario>
	{
		public UsuarioMap()
		{
			Table("usuario");
			Id(x => x.id).GeneratedBy.Sequence("seq_usuario").UnsavedValue(0);

			Map(x => x.login).Unique();
			Map(x => x.senha);
		}
	}
}
