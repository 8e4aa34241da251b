/*
 * Maps Pos to the pos table with an id from the seq_pos sequence, and loads its adquirente with
 * each Pos instead of as a lazy proxy.
 */
using FluentNHibernate.Mapping;
using DradaRen.Entidades;

namespace DradaRen.Mapeamentos
{
    public class PosMap : ClassMap<Pos>
    {
        public PosMap()
        {
            this.Table("pos");
            this.Id(x => x.id).GeneratedBy.Sequence("seq_pos");
            this.Map(x => x.descricao);
            this.Map(x => x.serial);
            this.References(x => x.adquirente).Column("adquirente_id").Not.LazyLoad();
        }
    }
}
