/*
 * Maps the VendaCliente entity to the venda_client table, linking each sale's customer record to
 * its sale id and loading its city together with it.
 */
using FluentNHibernate.Mapping;
using DradaRen.Entidades;

namespace DradaRen.Mapeamentos
{
    public class VendaClienteMap : ClassMap<VendaCliente>
    {
        public VendaClienteMap()
        {
            Table("venda_cliente");

            // Assigned means NHibernate never generates this key, so vendaId must hold the sale's
            // id before the record is saved.
            Id(x => x.vendaId).Column("venda_id").GeneratedBy.Assigned();
            Map(x => x.cpfCnpj).Column("cpf_cnpj");
            Map(x => x.nomeRazao).Column("nome_razao");
            // Properties without a Column call use a column with the property's own name.
            Map(x => x.endereco);
            Map(x => x.numero);
            Map(x => x.complemento);
            Map(x => x.bairro);
            Map(x => x.cep);
            Map(x => x.telefone);
            Map(x => x.tipoIndicadorDestinatario).Column("tipo_indicador_destinatario");
            Map(x => x.inscricaoEstadual).Column("inscricao_estadual");
            Map(x => x.inscricaoSuframa).Column("inscricao_suframa");
            Map(x => x.inscricaoMunicipal).Column("inscricao_municipal");
            Map(x => x.email);
            // The city is found through its IBGE code column and is loaded at once with the
            // customer rather than on first access.
            References(x => x.cidade).Column("cidade_codigo_ibge").Not.LazyLoad();
          

        }
    }
}
