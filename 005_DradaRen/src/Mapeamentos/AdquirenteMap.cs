/*
 * Fluent NHibernate mapping that stores Adquirente in table "adquirente", with snake_case column
 * names for three fields and an id drawn from a database sequence.
 */
using FluentNHibernate.Mapping;
using DradaRen.Entidades;

namespace DradaRen.Mapeamentos
{
    public class AdquirenteMap:ClassMap<Adquirente>
    {
        public AdquirenteMap()
        {
            this.Table("adquirente");
            // An id of 0 marks an unsaved entity, so saving it inserts a row with the next value
            // of seq_adquirente.
            this.Id(x => x.id).GeneratedBy.Sequence("seq_adquirente").UnsavedValue(0);
            this.Map(x => x.nome);
            this.Map(x => x.chaveRequisicao).Column("chave_requisicao");
            this.Map(x => x.codigoCredenciadora).Column("codigo_credenciadora");
            this.Map(x => x.codigoEstabelecimento).Column("codigo_estabelecimento");
        }
    }
}
