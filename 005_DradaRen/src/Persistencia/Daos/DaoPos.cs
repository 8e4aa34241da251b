/*
 * Exposes Pos entities through the inherited CrudDao operations, adding no queries.
 */
using DradaRen.Entidades;
namespace DradaRen.Persistencia.Daos
{
    public class DaoPos : CrudDao<Pos>
    {
    }
}
