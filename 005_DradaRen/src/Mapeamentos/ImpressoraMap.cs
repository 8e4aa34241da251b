/*
 * Maps Impressora onto the impressora table, with ids from seq_impressora; an id of 0 tells
 * NHibernate the printer is new and must be inserted.
 */
using DradaRen.Entidades;
using FluentNHibernate.Mapping;
using DradaRen.Objetos;
using Npgsql;
using NpgsqlTypes;


namespace DradaRen.Mapeamentos
{
    public class ImpressoraMap : ClassMap<Impressora>
    {
        public ImpressoraMap()
        {
            Table("impressora");

            Id(x => x.id)
                .GeneratedBy.Sequence("seq_impressora")
                .UnsavedValue(0);

            Map(x => x.fabricante);
            Map(x => x.ip);
            Map(x => x.modelo);
            // Properties without Column() use their own name as the column, while multi-word ones
            // are given snake_case columns explicitly.
            Map(x => x.numeroColunas).Column("numero_colunas");
            Map(x => x.porta);
            Map(x => x.portaServico).Column("porta_servico");
            Map(x => x.impressaoSpool).Column("impressao_spool");
            Map(x => x.impressaoA4).Column("impressao_a4");
            Map(x => x.avancarPapel).Column("avancar_papel");
            Map(x => x.impressaoPdf).Column("impressao_pdf");
            Map(x => x.diretorioPdf).Column("diretorio_pdf");
        }


    }
}
