/*
 * Provides Inutilizacao persistence solely through inherited CrudDao members and adds nothing.
 */
using DradaRen.Entidades;
namespace DradaRen.Persistencia.Daos
{
    public class DaoInutilizacao : CrudDao<Inutilizacao>
    {
    }
}
