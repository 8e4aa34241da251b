/*
 * Adquirente persistence, with every operation inherited unchanged from CrudDao.
 */
using DradaRen.Entidades;

namespace DradaRen.Persistencia.Daos
{
    class DaoAdquirente : CrudDao<Adquirente>
    {
    }
}
