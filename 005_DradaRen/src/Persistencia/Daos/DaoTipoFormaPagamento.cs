/*
 * Gives TipoFormaPagamento entities the inherited CrudDao data access unchanged.
 */
using DradaRen.Entidades;
namespace DradaRen.Persistencia.Daos
{
    public class DaoTipoFormaPagamento : CrudDao<TipoFormaPagamento>
    {
    }
}
