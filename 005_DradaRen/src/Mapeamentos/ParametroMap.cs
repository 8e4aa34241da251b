/*
 * Maps Parametro to the parametro table, with an id that the application assigns before saving
 * instead of a generated one.
 */
using FluentNHibernate.Mapping;
using DradaRen.Entidades;

namespace DradaRen.Mapeamentos
{
    public class ParametroMap : ClassMap<Parametro>
    {
        public ParametroMap()
        {
            this.Table("parametro");
            this.Id(x => x.id).GeneratedBy.Assigned();
            this.Map(x => x.valor);
        }
    }
}
