/*
 * Maps the Aliquota entity to the aliquota table, with ids from seq_aliquota and valor held to two
 * decimal places.
 */
using FluentNHibernate.Mapping;
using DradaRen.Entidades;

namespace DradaRen.Mapeamentos
{
    public class AliquotaMap : ClassMap<Aliquota>
    {
        public AliquotaMap()
        {
            Table("aliquota");
            Id(x => x.id).GeneratedBy.Sequence("seq_aliquota");
            Map(x => x.valor).Scale(2);
            Map(x => x.servico);
        }
    }
}
