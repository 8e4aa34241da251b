/*
 * Maps the Empresa entity to the empresa table for NHibernate, with ids drawn from seq_empresa.
 * Compound property names are stored in snake_case columns, and codigoRegimeTributario is stored
 * in crt. Properties with no Column call use their own name as the column.
 */
using FluentNHibernate.Mapping;
using DradaRen.Entidades;

namespace DradaRen.Mapeamentos
{
    public class EmpresaMap : ClassMap<Empresa>
    {
        public EmpresaMap()
        {
            Table("empresa");
            Id(x => x.id).GeneratedBy.Sequence("seq_empresa");
            Map(x => x.cnpj);
            Map(x => x.razaoSocial).Column("razao_social");
            Map(x => x.nomeFantasia).Column("nome_fantasia");
            Map(x => x.inscricaoEstadual).Column("inscricao_estadual");
            Map(x => x.inscricaoMunicipal).Column("inscricao_municipal");
            Map(x => x.endereco);
            Map(x => x.numero);
            Map(x => x.complemento);
            Map(x => x.bairro);
            Map(x => x.telefone);
            Map(x => x.cep);
            Map(x => x.utilizaDescontoIss).Column("utiliza_desconto_iss");
            Map(x => x.realizaTruncamento).Column("realiza_truncamento");
            Map(x => x.diretorioXml).Column("diretorio_xml");
            Map(x => x.numeroSessao).Column("numero_sessao");
            Map(x => x.codigoRegimeTributario).Column("crt");
            Map(x => x.chaveAcessoValidador).Column("chave_acesso_validador");

            // Not.LazyLoad makes the city load with the company, through cidade_codigo_ibge,
            // instead of as a proxy. It can then be read after the session is closed.
            References(x => x.cidade).Column("cidade_codigo_ibge").Not.LazyLoad();
        }
    }
}
