/*
 * Maps Cidade to table "cidade", keyed by its IBGE code.
 */
using FluentNHibernate.Mapping;
using DradaRen.Entidades;

namespace DradaRen.Mapeamentos
{
    public class CidadeMap:ClassMap<Cidade>
    {
        public CidadeMap()
        {
            this.Table("cidade");
            // The key is assigned: callers must set codigoIbge before saving, as no sequence
            // supplies it.
            this.Id(x => x.codigoIbge).Column("codigo_ibge").GeneratedBy.Assigned();
            this.Map(x => x.nome);
            this.Map(x => x.uf);
        }

    }
}
