/*
 * Data access for VendaCliente using only the CRUD operations inherited from CrudDao.
 */
namespace DradaRen.Persistencia.Daos
{
    public class DaoVendaCliente:CrudDao<Entidades.VendaCliente>
    {
    }
}
