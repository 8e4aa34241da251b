/*
 * Provides SefazUrl persistence through the inherited CrudDao operations, adding nothing.
 */
using DradaRen.Entidades;
using DradaRen.Excecoes;
using IDNfe.Classes.Informacoes.Identificacao.Tipos;
using NHibernate;
using NHibernate.Criterion;

namespace DradaRen.Persistencia.Daos
{
    public class DaoSefazUrl : CrudDao<SefazUrl>
    {
    }
}
