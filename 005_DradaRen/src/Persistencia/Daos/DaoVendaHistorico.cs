/*
 * Reads a sale's history rows by document number, series and PDV number, ordered by ascending id
 * so the oldest entry comes first.
 */
using NHibernate;
using NHibernate.Criterion;
using System.Collections.Generic;

namespace DradaRen.Persistencia.Daos
{
    public class DaoVendaHistorico : CrudDao<Entidades.VendaHistorico>
    {
        /// <summary>
        /// All three filters must match exactly. A sale with no history returns an empty list
        /// rather than throwing, because the InexistenteException is raised only when the query
        /// result is null.
        /// </summary>
        public List<Entidades.VendaHistorico> ListarHistoricoVenda(long numeroDocumento, int serie, int numeroPdv)
        {
            // The session is disposed when the method returns, so the returned entities are
            // detached.
            using (ISession sessao = SessaoFactory.AbrirSessao())
            {

                List<Entidades.VendaHistorico> listaRetornar = new List<Entidades.VendaHistorico>();
                ICriteria criteria = sessao.CreateCriteria<Entidades.VendaHistorico>();
                criteria.Add(Restrictions.Eq("serie", serie));
                criteria.Add(Restrictions.Eq("numeroDocumento", numeroDocumento));
                criteria.Add(Restrictions.Eq("numeroPdv", numeroPdv));
                criteria.AddOrder(Order.Asc("id"));
                listaRetornar = (List<Entidades.VendaHistorico>)criteria.List<Entidades.VendaHistorico>();

                if (listaRetornar == null)
                {
                    throw new Excecoes.InexistenteException("Registro não encontrado");
                }
                return listaRetornar;
            }
        }
    }
}
