/*
 * Finds the consultation URL record for an environment, state and layout version. It throws
 * InexistenteException when that combination is not registered.
 */
using DradaRen.Excecoes;
using DradaRen.Entidades;
using NHibernate.Criterion;
using IDNfe.Classes.Servicos.Tipos;

namespace DradaRen.Persistencia.Daos
{
    public class DaoUrlConsulta : CrudDao<UrlConsulta>
    {
        public UrlConsulta Obter(int ambiente, string uf, VersaoServico versaoLayout)
        {
            using (var sessao = SessaoFactory.AbrirSessao())
            {
                // All three values must match. SetMaxResults(1) takes the first of any duplicates
                // instead of letting UniqueResult throw.
                var obj = sessao.CreateCriteria<UrlConsulta>()
                    .Add(Restrictions.Eq("ambiente", ambiente))
                    .Add(Restrictions.Eq("uf", uf))
                    .Add(Restrictions.Eq("versaoLayout", versaoLayout))
                    .SetMaxResults(1)
                    .UniqueResult<UrlConsulta>();

                if (obj == null)
                {
                    throw new InexistenteException("Registro não encontrado");
                }

                return obj;
            }
        }
    }
}
