/*
 * Maps VendaHistorico rows, which hold series, document number, PDV number and sent XML, to the
 * venda_historico table.
 */
using FluentNHibernate.Mapping;
using DradaRen.Entidades;

namespace DradaRen.Mapeamentos
{
    public class VendaHistoricoMap : ClassMap<VendaHistorico>
    {

        public VendaHistoricoMap()
        {
            Table("venda_historico");

            // Ids come from seq_venda_historico, and an id of 0 marks an unsaved object, so saving
            // it inserts a row with the next sequence value.
            Id(x => x.id)
                .GeneratedBy.Sequence("seq_venda_historico")
                .UnsavedValue(0);
            Map(x => x.serie);
            Map(x => x.numeroDocumento).Column("numero_documento");
            Map(x => x.numeroPdv).Column("numero_pdv");
            Map(x => x.xmlEnvio).Column("xml_envio");
            
        }

    }
}
