/*
 * Saves and looks up payment methods. Saving delegates to the base CrudDao and turns a PostgreSQL
 * unique violation into UnicidadeException, naming the description. Lookups filter by type, by
 * type plus cnpjCredenciadora, or by the tipo id "00" that ObterTroco reads. Each lookup opens its
 * own session and throws InexistenteException when nothing matches instead of returning null.
 */
using DradaRen.Entidades;
using DradaRen.Excecoes;
using Npgsql;
using System.Collections.Generic;
using NHibernate.Criterion;
using NHibernate;

namespace DradaRen.Persistencia.Daos
{
    public class DaoFormaPagamento : CrudDao<FormaPagamento>
    {
        /// <summary>
        /// Método que salvar a formaPagamento no BD
        /// </summary>
        /// <param name="formaPagamento">Entidade FormaPagamento</param>
        public void Salvar(FormaPagamento formaPagamento)
        {
            try
            {
                base.Salvar(formaPagamento);
            }
            catch (NHibernate.Exceptions.GenericADOException e)
            {
                // 23505 is PostgreSQL's unique_violation SQLSTATE, and any other ADO failure is
                // rethrown.
                if ("23505".Equals((e.InnerException as PostgresException)?.SqlState))
                {
                    throw new UnicidadeException(string.Format("Forma de pagamento {0} já cadastrada",
                        formaPagamento.descricao));
                }
                throw e;
            }
        }

        /// <summary>
        /// Método que obter o primeiro registro da forma de pagamento informada
        /// </summary>
        /// <returns>FormaPagamento</returns>
        public FormaPagamento ObterPrimeiroRegistroPorTipo(TipoFormaPagamento tipoFormaPagamento)
        {
            using (ISession sessao = SessaoFactory.AbrirSessao())
            {
                // No ordering is added, so the element returned is simply the first row the
                // database yields for that type.
                var criteria = sessao.CreateCriteria<FormaPagamento>();
                criteria.Add(Restrictions.Eq("tipo", tipoFormaPagamento));

                IList<FormaPagamento> lista = criteria.List<FormaPagamento>();

                if (lista == null || lista.Count == 0)
                {
                    throw new InexistenteException("Registro não encontrado");
                }

                return lista[0];
            }
        }

        public FormaPagamento ObterPrimeiroRegistro(TipoFormaPagamento tipoFormaPagamento, string cnpjCredenciadora)
        {
            using (ISession sessao = SessaoFactory.AbrirSessao())
            {
                var criteria = sessao.CreateCriteria<FormaPagamento>();
                // Both conditions must hold, so a type registered only under another
                // cnpjCredenciadora is not found.
                criteria.Add(Restrictions.Eq("tipo", tipoFormaPagamento));
                criteria.Add(Restrictions.Eq("cnpjCredenciadora", cnpjCredenciadora));

                IList<FormaPagamento> lista = criteria.List<FormaPagamento>();

                if (lista == null || lista.Count == 0)
                {
                    throw new InexistenteException("Registro não encontrado");
                }

                return lista[0];
            }

        }

        public FormaPagamento ObterTroco()
        {
            using (var sessao = SessaoFactory.AbrirSessao())
            {
                // Filters on the id of the associated tipo through the "tipo.id" path.
                // SetMaxResults(1) stops UniqueResult from failing when several rows share that
                // id.
                var obj = sessao.CreateCriteria<FormaPagamento>()
                        .Add(Restrictions.Eq("tipo.id", "00"))
                        .SetMaxResults(1)
                        .UniqueResult<FormaPagamento>();

                if (obj == null)
                {
                    throw new InexistenteException("Registro não encontrado");
                }

                return obj;
            }
        }

    }

}
