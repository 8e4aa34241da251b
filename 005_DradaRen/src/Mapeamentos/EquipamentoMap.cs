/*
 * Maps Equipamento onto the equipamento table, with ids from seq_equipamento and 0 meaning
 * unsaved.
 */
using DradaRen.Entidades;
using FluentNHibernate.Mapping;

namespace DradaRen.Mapeamentos
{
    public class EquipamentoMap : ClassMap<Equipamento>
    {
        public EquipamentoMap()
        {
            Table("equipamento");
            Id(x => x.id).GeneratedBy.Sequence("seq_equipamento").UnsavedValue(0);
            // Property and column names differ here and for versaoLayoutDados: fabricante is read
            // from marca.
            Map(x => x.fabricante).Column("marca");
            Map(x => x.modelo);
            Map(x => x.codigoAtivacao).Column("codigo_ativacao");
            Map(x => x.versaoLayoutDados).Column("versao_layout");
            Map(x => x.cnpjSoftwareHouse).Column("cnpj_software_house");
            Map(x => x.assinaturaVinculada).Column("assinatura_vinculada");
        }
    }
}
