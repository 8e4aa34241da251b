/*
 * Maps Inutilizacao to the inutilizacao table, with its xml and data_emissao columns and ids from
 * seq_inutilizacao.
 */
using DradaRen.Entidades;
using FluentNHibernate.Mapping;


namespace DradaRen.Mapeamentos
{
    public class InutilizacaoMap : ClassMap<Inutilizacao>
    {
        public InutilizacaoMap()
        {
            Table("inutilizacao");

            Id(x => x.id)
                .GeneratedBy.Sequence("seq_inutilizacao");

            Map(x => x.xml);
            Map(x => x.dataEmissao).Column("data_emissao");
        }
    }
}
