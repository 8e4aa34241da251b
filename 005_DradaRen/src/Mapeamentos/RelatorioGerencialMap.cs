/*
 * Maps RelatorioGerencial to relatorio_gerencial with an id from a sequence, and marks descricao
 * unique so that a generated schema adds a unique constraint for it.
 */
using FluentNHibernate.Mapping;
using DradaRen.Entidades;

namespace DradaRen.Mapeamentos
{
    public class RelatorioGerencialMap : ClassMap<RelatorioGerencial>
    {
        public RelatorioGerencialMap()
        {
            this.Table("relatorio_gerencial");
            this.Id(x => x.id).GeneratedBy.Sequence("seq_relatorio_gerencial");
            this.Map(x => x.descricao).Unique();
        }
    }
}
