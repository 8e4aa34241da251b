/*
 * Looks up a CfeComplementar by its authorization key through an NHibernate criteria query, and
 * throws instead of returning null when nothing matches.
 */
using DradaRen.Entidades;
using DradaRen.Excecoes;
using NHibernate.Criterion;

namespace DradaRen.Persistencia.Daos
{
    public class DaoCfeComplementar : CrudDao<CfeComplementar>
    {
        public CfeComplementar ObterPorChaveAutorizacao(string chaveAutorizacao)
        {
            // The session exists only for this call and is disposed whether the lookup returns or
            // throws.
            using (var sessao = SessaoFactory.AbrirSessao())
            {
                var criteria = sessao.CreateCriteria<CfeComplementar>();
                criteria.Add(Restrictions.Eq("chaveAutorizacao", chaveAutorizacao));
                // Capping the result at one row keeps UniqueResult from failing when several rows
                // share the key.
                criteria.SetMaxResults(1);
                CfeComplementar cfeComplementar = (CfeComplementar)criteria.UniqueResult();

                if (cfeComplementar == null)
                {
                    throw new InexistenteException("Registro não encontrado");
                }

                return cfeComplementar;
            }
        }
    }
}
