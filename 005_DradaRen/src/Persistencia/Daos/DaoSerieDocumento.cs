/*
 * Saves and queries document series, reporting a duplicate series for a model as
 * UnicidadeException. Series can be looked up by model alone, or by model and series number
 * together. Each query opens and disposes its own session through SessaoFactory.
 */
using DradaRen.Entidades;
using DradaRen.Excecoes;
using DradaRen.Objetos;
using NHibernate;
using NHibernate.Criterion;
using Npgsql;
using System;
using System.Collections.Generic;

namespace DradaRen.Persistencia.Daos
{
    public class DaoSerieDocumento : CrudDao<SerieDocumento>
    {
        public void Salvar(SerieDocumento serieDocumento)
        {
            try
            {
                base.Salvar(serieDocumento);
            }
            catch (NHibernate.Exceptions.GenericADOException e)
            {
                var e2 = e.InnerException as PostgresException;
                // 23505 is PostgreSQL's unique-violation state. The message names the series and
                // the model as formatted by Modelo; other errors are rethrown.
                if ("23505".Equals(e2?.SqlState))
                {
                    throw new UnicidadeException(
                        String.Format("Série {0} já cadastrada para o modelo {1}",
                            serieDocumento.serie,
                            new Modelo(serieDocumento.modelo)));
                }
                throw e;
            }
        }

        public List<SerieDocumento> ListarSerieDocumentoPorModelo(int modelo)
        {
            using (var session = SessaoFactory.AbrirSessao())
            {
                var criteria = session.CreateCriteria<SerieDocumento>();
                criteria.Add(Restrictions.Eq("modelo", modelo));
                // Results are sorted by serie in ascending order.
                criteria.AddOrder(Order.Asc("serie"));
                return criteria.List<SerieDocumento>() as List<SerieDocumento>;
            }
        }

        public SerieDocumento ObterPorModeloSerie(int modelo, int serie)
        {
            using (var session = SessaoFactory.AbrirSessao())
            {
                var criteria = session.CreateCriteria<SerieDocumento>();
                criteria.Add(Restrictions.Eq("modelo", modelo));
                criteria.Add(Restrictions.Eq("serie", serie));
                // Limiting the query to one row keeps UniqueResult from throwing if duplicates
                // exist. A missing model-and-series pair throws InexistenteException instead of
                // returning null.
                criteria.SetMaxResults(1);
                var serieDocumento = criteria.UniqueResult() as SerieDocumento;
                if (serieDocumento == null)
                {
                    throw new InexistenteException("Registro não encontrado");
                }
                return serieDocumento;
            }
        }
    }
}
