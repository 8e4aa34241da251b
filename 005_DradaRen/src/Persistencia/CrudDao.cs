/*
 * Generic create, read, update, delete and query operations over NHibernate for any mapped entity
 * class. Each call opens its own session from SessaoFactory and disposes it before returning.
 * Writes run inside a transaction that is committed on success and rolled back on failure.
 * Failures are logged by their inner exception and rethrown.
 */
using DradaRen.Excecoes;
using log4net;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace DradaRen.Persistencia
{
    public class CrudDao<T> : ICrud<T> where T : class
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// SaveOrUpdate lets NHibernate choose between insert and update from the entity's
        /// identifier. Unlike the other methods, this one rethrows the outer exception, not the
        /// inner one.
        /// </summary>
        public void Salvar(T entidade)
        {
            using (var sessao = SessaoFactory.AbrirSessao())
            using (var transacao = sessao.BeginTransaction())
            {
                try
                {
                    sessao.SaveOrUpdate(entidade);
                    transacao.Commit();
                }
                catch (Exception e)
                {
                    // Rollback comes before logging so the transaction is closed even if logging
                    // throws.
                    transacao.Rollback();
                    log.Error(e.InnerException);
                    throw e;
                }
            }
        }

        public void Excluir(T entidade)
        {
            using (var sessao = SessaoFactory.AbrirSessao())
            using (var transacao = sessao.BeginTransaction())
                try
                {
                    sessao.Delete(entidade);
                    transacao.Commit();
                }
                catch (Exception e)
                {
                    transacao.Rollback();
                    log.Error(e.InnerException);
                    // Callers see the underlying cause when there is one, otherwise the exception
                    // as caught.
                    throw e.InnerException ?? e;
                }
        }

        /// <summary>
        /// Get returns null for an unknown id. That case is turned into InexistenteException after
        /// the try block, so it is neither logged nor unwrapped.
        /// </summary>
        public T Obter(object id)
        {
            using (var sessao = SessaoFactory.AbrirSessao())
            {
                T retorno;
                try
                {
                    retorno = sessao.Get<T>(id);
                }
                catch (Exception e)
                {
                    log.Error(e.InnerException);
                    throw e.InnerException ?? e;
                }
                if (retorno == null)
                    throw new InexistenteException("Registro não encontrado");
                return retorno;
            }
        }

        /// <summary>
        /// campoOrdenacao is a mapped property name for the Criteria API, not a column name. The
        /// default sorts ascending by the property "id".
        /// </summary>
        public List<T> Listar(string campoOrdenacao = "id")
        {
            using (var sessao = SessaoFactory.AbrirSessao())
                try
                {
                    var criteria = sessao.CreateCriteria<T>();
                    criteria.AddOrder(NHibernate.Criterion.Order.Asc(campoOrdenacao));

                    return (List<T>)criteria.List<T>();
                }
                catch (Exception e)
                {
                    log.Error(e.InnerException);
                    throw e.InnerException ?? e;
                }
        }

        /// <summary>
        /// With valorExato false, the match is a case-insensitive substring: valor "sp" matches
        /// both "SP" and "Asp". A non-string valor is compared through its ToString text.
        /// </summary>
        public List<T> Filtrar(string campo, object valor, bool valorExato = false)
        {
            using (var sessao = SessaoFactory.AbrirSessao())
                try
                {
                    var criteria = sessao.CreateCriteria<T>();
                    if (valorExato)
                    {
                        criteria.Add(NHibernate.Criterion.Restrictions.Eq(campo, valor));
                    }
                    else
                    {
                        // A null valor is passed on as a null pattern, not converted to text.
                        criteria.Add(NHibernate.Criterion.Restrictions.InsensitiveLike(campo, valor != null ? valor.ToString() : null, NHibernate.Criterion.MatchMode.Anywhere));
                    }
                    return (List<T>)criteria.List<T>();
                }
                catch (Exception e)
                {
                    log.Error(e.InnerException);
                    throw e.InnerException ?? e;
                }
        }
    }
}
