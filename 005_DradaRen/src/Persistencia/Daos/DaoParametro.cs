/*
 * Gives Parametro entities the generic CrudDao data access, adding nothing of its own.
 */
using DradaRen.Entidades;
namespace DradaRen.Persistencia.Daos
{
    public class DaoParametro : CrudDao<Parametro>
    {
    }
}
