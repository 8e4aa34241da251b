/*
 * Reads and deletes Venda (sale) records through NHibernate. Every method opens its own session
 * from SessaoFactory and disposes it before returning, so the entities it returns are no longer
 * attached to a session. Single-sale lookups throw InexistenteException when nothing matches; most
 * other methods rethrow a failure's inner exception when there is one. Sales are grouped by the
 * codes in codigoStatus into authorized, canceled, contingency, unusable, no-status and rejected.
 * The same code sets are written out in ObterTotais, in the status filter of Listar, and in
 * ListarAutorizadas, ListarRejeitadas, ListarInconsistentes and the two pending lists, so a new
 * code has to be added in each of these places.
 */
using DradaRen.Entidades;
using DradaRen.Excecoes;
using DradaRen.Objetos;
using DradaRen.Objetos.Vos;
using MineTra;
using NHibernate;
using NHibernate.Criterion;
using System;
using System.Collections.Generic;
using System.Text;

namespace DradaRen.Persistencia.Daos
{
    /// <summary>
    /// Adds Venda-specific queries and a cascading delete to the generic CrudDao base.
    /// </summary>
    public class DaoVenda : CrudDao<Venda>
    {
        /// <summary>
        /// Metodo que retorna a venda mais recente do movimento diario.
        /// </summary>
        /// <param name="movimentoDiarioId">Id do movimento diario.</param>
        /// <returns>Objeto Venda.</returns>
        public Venda ObterUltimo(int movimentoDiarioId)
        {
            // Filters on the foreign key, sorts by id descending and keeps one row, so "most
            // recent" means the highest id, not the latest emission time. There is no try/catch
            // here, so NHibernate exceptions reach the caller unchanged.
            using (ISession session = SessaoFactory.AbrirSessao())
            {
                ICriteria crit = session.CreateCriteria<Venda>();
                crit.Add(Restrictions.Eq("movimentoDiario.id", movimentoDiarioId));
                crit.AddOrder(Order.Desc("id"));
                crit.SetMaxResults(1);
                // Because SetMaxResults(1) caps the result, UniqueResult cannot fail on several
                // matches; it returns null on an empty result, and that case is handled next.
                Venda v = (Venda)crit.UniqueResult();
                if (v == null)
                {
                    throw new InexistenteException("Registro não encontrado");
                }
                return v;
            }
        }

        /// <summary>
        /// Finds a sale by document model, series and authorization key. There is no ordering and
        /// no row limit, so if two sales match, UniqueResult throws, and the catch below passes
        /// that error on.
        /// </summary>
        public Venda Obter(int modelo, int serie, string chaveAutorizacao)
        {
            using (ISession session = SessaoFactory.AbrirSessao())
            {
                Venda d = null;

                try
                {
                    ICriteria crit = session.CreateCriteria<Venda>();
                    crit.Add(Restrictions.Eq("serieDocumento.modelo", modelo));
                    crit.Add(Restrictions.Eq("serieDocumento.serie", serie));
                    crit.Add(Restrictions.Eq("chaveAutorizacao", chaveAutorizacao));

                    d = (Venda)crit.UniqueResult();
                }
                catch (Exception e)
                {
                    // Unwraps one level so the caller gets the underlying cause instead of the
                    // NHibernate wrapper. Rethrowing this way starts the stack trace at this line.
                    throw (e.InnerException ?? e);
                }

                // The not-found exception is raised outside the try block, so it reaches the
                // caller as-is rather than being unwrapped.
                if (d == null)
                {
                    throw new InexistenteException("Registro não encontrado");
                }

                return d;
            }
        }

        /// <summary>
        /// The numeroPdv argument is compared with the PDV's id, reached through the daily
        /// movement. When several sales share the same series and number, sorting by id descending
        /// with one result returns the newest.
        /// </summary>
        public Venda Obter(int numeroPdv, int serie, long numeroDocumento)
        {
            using (ISession session = SessaoFactory.AbrirSessao())
            {
                Venda d = null;

                try
                {
                    ICriteria crit = session.CreateCriteria<Venda>();
                    // CreateAlias joins movimentoDiario and then its pdv so that the pdv.id
                    // restriction can be expressed.
                    crit.CreateAlias("movimentoDiario", "m");
                    crit.CreateAlias("m.pdv", "pdv");
                    crit.Add(Restrictions.Eq("pdv.id", numeroPdv));
                    crit.Add(Restrictions.Eq("serieDocumento.serie", serie));
                    crit.Add(Restrictions.Eq("serieDocumento.numero", numeroDocumento));
                    crit.AddOrder(Order.Desc("id"));
                    crit.SetMaxResults(1);

                    d = (Venda)crit.UniqueResult();
                }
                catch (Exception e)
                {
                    throw (e.InnerException ?? e);
                }

                if (d == null)
                {
                    throw new InexistenteException("Registro não encontrado");
                }

                return d;
            }
        }

        /// <summary>
        /// Returns the sale with the highest id across every daily movement of the given PDV, and
        /// throws when the PDV has no sales. As in ObterUltimo, no exceptions are unwrapped.
        /// </summary>
        public Venda ObterUltimoPorPdv(int numeroPdv)
        {
            using (ISession session = SessaoFactory.AbrirSessao())
            {
                ICriteria crit = session.CreateCriteria<Venda>();
                crit.CreateAlias("movimentoDiario", "m");
                crit.CreateAlias("m.pdv", "pdv");
                crit.Add(Restrictions.Eq("pdv.id", numeroPdv));
                crit.AddOrder(Order.Desc("id"));
                // This second sort key only takes effect among rows that tie on id.
                crit.AddOrder(Order.Asc("itens"));
                crit.SetMaxResults(1);
                Venda v = (Venda)crit.UniqueResult();
                if (v == null)
                {
                    throw new InexistenteException("Registro não encontrado");
                }
                return v;
            }
        }

        /// <summary>
        /// Returns every sale of one daily movement, newest id first. When vendasFechadas is false,
        /// no status filter is applied, so sales in any status come back.
        /// </summary>
        public List<Venda> Listar(int movimentoDiarioId, bool vendasFechadas)
        {
            using (ISession session = SessaoFactory.AbrirSessao())
            {
                try
                {
                    ICriteria crit = session.CreateCriteria<Venda>();
                    crit.Add(Restrictions.Eq("movimentoDiario.id", movimentoDiarioId));
                    // "F" is the status code also required by ListarAutorizadas and
                    // ListarContingencias.
                    if (vendasFechadas)
                    {
                        crit.Add(Restrictions.Eq("status", "F"));
                    }
                    crit.AddOrder(Order.Desc("id"));
                    return (List<Venda>)(crit.List<Venda>() ?? new List<DradaRen.Entidades.Venda>());
                }
                catch (Exception e)
                {
                    throw (e.InnerException ?? e);
                }
            }
        }

        /// <summary>
        /// Between is inclusive at both ends: a range of 10 to 12 returns numbers 10, 11 and 12. If
        /// numeroInicial is greater than numeroFinal, nothing matches.
        /// </summary>
        public List<Venda> Listar(int modelo, int serie, long numeroInicial, long numeroFinal)
        {
            using (ISession session = SessaoFactory.AbrirSessao())
            {
                try
                {
                    ICriteria crit = session.CreateCriteria<Venda>();
                    crit.Add(Restrictions.Eq("serieDocumento.modelo", modelo));
                    crit.Add(Restrictions.Eq("serieDocumento.serie", serie));
                    crit.Add(Restrictions.Between("serieDocumento.numero", numeroInicial, numeroFinal));
                    crit.AddOrder(Order.Desc("id"));
                    return (List<Venda>)(crit.List<Venda>() ?? new List<DradaRen.Entidades.Venda>());
                }
                catch (Exception e)
                {
                    throw (e.InnerException ?? e);
                }
            }
        }

        /// <summary>
        /// Lists sales of any status and PDV by emission period, ordered by emission time, then
        /// model, then series.
        /// </summary>
        public List<Venda> Listar(DateTime emissaoInicial, DateTime emissaoFinal)
        {
            using (ISession session = SessaoFactory.AbrirSessao())
            {
                try
                {
                    ICriteria crit = session.CreateCriteria<Venda>();
                    // Date drops the time of day, so a start of 15:30 on a given day becomes
                    // midnight of that day and earlier sales on the same day are included.
                    crit.Add(Restrictions.Ge("dataHoraEmissao", emissaoInicial.Date));
                    // The upper bound is whatever Funcoes.FormatarDataHoraFinalDia returns for
                    // emissaoFinal.
                    crit.Add(Restrictions.Le("dataHoraEmissao", Funcoes.FormatarDataHoraFinalDia(emissaoFinal)));
                    crit.AddOrder(Order.Asc("dataHoraEmissao"));
                    crit.AddOrder(Order.Asc("modelo"));
                    crit.AddOrder(Order.Asc("serieDocumento.serie"));
                    return (List<Venda>)crit.List<Venda>();
                }
                catch (Exception e)
                {
                    throw (e.InnerException ?? e);
                }
            }
        }

        /// <summary>
        /// Builds raw SQL whose subquery gives each sale a total and a one-letter status. The outer
        /// query groups by that letter, summing totals and counting rows, and the loop then copies
        /// each group into the matching bucket of a new TotaisVendaVO. For example, a sale with
        /// items of 100, a discount of 10 and a surcharge of 5 adds 95 to its bucket and 1 to its
        /// count. Buckets with no rows keep the state TotaisVendaVO gives them on construction.
        /// </summary>
        public TotaisVendaVO ObterTotais(DateTime emissaoInicial, DateTime emissaoFinal, Pdv pdv)
        {
            TotaisVendaVO tt = new TotaisVendaVO();
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("SELECT STATUS, ");
            sb.AppendLine("       SUM(T.TOTAL) TOTAL, ");
            sb.AppendLine("       COUNT(*) QUANTIDADE ");
            sb.AppendLine("FROM (SELECT (TOTAL_ITENS_VENDA - VALOR_DESCONTO + VALOR_ACRESCIMO) TOTAL, ");
            sb.AppendLine("              CASE ");
            // COALESCE turns a null code into '', so null and empty codes both fall into S. The
            // interpolated constants produce fixed literals, so the SQL text is the same as
            // writing the letters inline.
            sb.AppendLine($"\t\t          WHEN COALESCE(CODIGO_STATUS,'') = '{"1"}' THEN '{"T"}' ");
            sb.AppendLine($"\t\t          WHEN COALESCE(CODIGO_STATUS,'') = '{"102"}' THEN '{"I"}' ");
            sb.AppendLine($"\t\t          WHEN COALESCE(CODIGO_STATUS,'') = '' THEN '{"S"}' ");
            sb.AppendLine($"\t\t          WHEN COALESCE(CODIGO_STATUS,'') IN ('{"100"}','{"150"}','{"06000"}') THEN '{"A"}' ");
            sb.AppendLine($"\t\t          WHEN COALESCE(CODIGO_STATUS,'') IN ('{"135"}','{"101"}','{"155"}','{"07000"}') THEN '{"C"}' ");
            // Any code not listed above, including ones not yet known, is counted as rejected (R).
            sb.AppendLine($"\t\t          ELSE '{"R"}' ");
            sb.AppendLine("              END STATUS ");
            sb.AppendLine("      FROM VENDA ");
            sb.AppendLine("      INNER JOIN MOVIMENTO_DIARIO ON MOVIMENTO_DIARIO.ID = VENDA.MOVIMENTO_DIARIO_ID ");
            // Both dates are formatted as yyyy-MM-dd and compared with the emission time cast to a
            // date, so the range covers whole days at both ends and the time parts of the
            // arguments are ignored.
            sb.AppendLine($"     WHERE CAST(DATA_HORA_EMISSAO AS DATE) BETWEEN '{emissaoInicial.ToString("yyyy-MM-dd")}' AND  '{emissaoFinal.ToString("yyyy-MM-dd")}' ");

            // A null PDV or an id of zero or less leaves the totals covering every PDV.
            if (pdv != null && pdv.id > 0)
            {
                sb.AppendLine($"   AND PDV_ID = {pdv.id} ");
            }

            sb.AppendLine($"       AND STATUS_VENDA IN('{"C"}', '{"F"}', '{"I"}')) AS T ");
            sb.AppendLine("GROUP BY STATUS ");
            sb.AppendLine("ORDER BY STATUS ");

            using (ISession session = SessaoFactory.AbrirSessao())
            {
                // Each row is read as a dynamic object by the names status, quantidade and total,
                // which correspond to the SQL aliases.
                foreach (dynamic e in session.CreateSQLQuery(sb.ToString()).DynamicList())
                {
                    // The CASE expression only produces these six letters, so the default branch
                    // is not reached with the current SQL.
                    switch (e.status as string)
                    {
                        case "A":
                            tt.autorizado.Atualizar(e.quantidade, e.total);
                            break;
                        case "C":
                            tt.cancelado.Atualizar(e.quantidade, e.total);
                            break;
                        case "T":
                            tt.contingencia.Atualizar(e.quantidade, e.total);
                            break;
                        case "I":
                            tt.inutilizado.Atualizar(e.quantidade, e.total);
                            break;
                        case "R":
                            tt.rejeitado.Atualizar(e.quantidade, e.total);
                            break;
                        case "S":
                            tt.semStatus.Atualizar(e.quantidade, e.total);
                            break;
                        default:
                            break;
                    }
                }
            }

            return tt;
        }

        public List<Venda> Listar(DateTime emissaoInicial, DateTime emissaoFinal, Pdv pdv, bool pendentesInutilizacao, string status = "", bool pagamentoPendenteConfirmacao = false)
        {
            using (ISession session = SessaoFactory.AbrirSessao())
            {
                try
                {
                    ICriteria crit = session.CreateCriteria<Venda>();
                    crit.Add(Restrictions.Ge("dataHoraEmissao", emissaoInicial.Date));
                    crit.Add(Restrictions.Le("dataHoraEmissao", Funcoes.FormatarDataHoraFinalDia(emissaoFinal)));
                    crit.Add(Restrictions.In("status", new string[] { "C", "F", "I" }));
                    if (!string.IsNullOrWhiteSpace(status))
                    {
                        switch (status)
                        {
                            case "Todos":
                                break;
                            case "Autorizado":
                                // These are the same code sets that ObterTotais maps to A and C.
                                crit.Add(Restrictions.In("codigoStatus", new string[] { "100", "150", "06000" }));
                                break;
                            case "Cancelado":
                                crit.Add(Restrictions.In("codigoStatus", new string[] { "135", "101", "155", "07000" }));
                                break;
                            case "Contingencia":
                            case "Contingência":
                                crit.Add(Restrictions.Eq("codigoStatus", "1"));
                                break;
                            case "Inutilizado":
                                crit.Add(Restrictions.Eq("codigoStatus", "102"));
                                break;
                            // Only a null code matches here. ObterTotais also counts an
                            // empty-string code as no status, while the Rejeitado filter below
                            // would match it.
                            case "Sem status":
                                crit.Add(Restrictions.IsNull("codigoStatus"));
                                break;
                            case "Rejeitado":
                                // Matches a non-null code that is in none of the known sets. This
                                // is the list equivalent of the ELSE 'R' branch in ObterTotais.
                                crit.Add(Restrictions.And(
                                    Restrictions.IsNotNull("codigoStatus"),
                                    Restrictions.Not(Restrictions.In("codigoStatus", new string[] 
                                    {
                                        "1",
                                        "100",
                                        "102",
                                        "135",
                                        "150",
                                        "155",
                                        "101",
                                        "06000",
                                        "07000"
                                    }))));
                                break;
                            default:
                                crit.Add(Restrictions.IsNull("codigoStatus"));
                                break;
                        }
                    }
                    // The joins are needed even without a PDV filter, because the result is sorted
                    // by pdv.id below.
                    crit.CreateAlias("movimentoDiario", "m");
                    crit.CreateAlias("m.pdv", "pdv");
                    if (pdv != null && pdv.id > 0)
                    {
                        crit.Add(Restrictions.Eq("pdv.id", pdv.id));
                    }
                    // Keeps only sales that have no status code yet.
                    if (pendentesInutilizacao)
                    {
                        crit.Add(Restrictions.IsNull("codigoStatus"));
                    }

                    if (pagamentoPendenteConfirmacao)
                    {
                        crit.Add(Restrictions.Eq("realizarConfirmacaoPagamento", true));
                    }

                    crit.AddOrder(Order.Asc("pdv.id"));
                    crit.AddOrder(Order.Asc("id"));
                    return (List<Venda>)crit.List<Venda>();
                }
                catch (Exception e)
                {
                    throw (e.InnerException ?? e);
                }
            }
        }

        /// <summary>
        /// Returns closed sales with code 06000 that are still flagged for payment confirmation,
        /// lowest id first.
        /// </summary>
        public List<Venda> ListarPendenciasFinanceiro()
        {
            using (ISession session = SessaoFactory.AbrirSessao())
            {
                try
                {
                    ICriteria crit = session.CreateCriteria<Venda>();
                    crit.Add(Restrictions.Eq("codigoStatus", "06000"));
                    crit.Add(Restrictions.Eq("status", "F"));
                    crit.Add(Restrictions.Eq("realizarConfirmacaoPagamento", true));
                    crit.AddOrder(Order.Asc("id"));
                    return (List<Venda>)crit.List<Venda>();
                }
                catch (Exception e)
                {
                    throw (e.InnerException ?? e);
                }
            }
        }

        /// <summary>
        /// Returns closed sales with code 1, the code that ObterTotais classifies as contingency
        /// (T), lowest id first.
        /// </summary>
        public List<Venda> ListarContingencias()
        {
            using (ISession session = SessaoFactory.AbrirSessao())
            {
                try
                {
                    ICriteria crit = session.CreateCriteria<Venda>();
                    crit.Add(Restrictions.Eq("codigoStatus", "1"));
                    crit.Add(Restrictions.Eq("status", "F"));
                    crit.AddOrder(Order.Asc("id"));
                    return (List<Venda>)crit.List<Venda>();
                }
                catch (Exception e)
                {
                    throw (e.InnerException ?? e);
                }
            }
        }

        /// <summary>
        /// Returns a count, not a list: closed sales whose code is in the authorized set. A
        /// numeroPdv of zero or less skips the join and counts every PDV.
        /// </summary>
        public int ListarAutorizadas(int numeroPdv)
        {
            using (ISession session = SessaoFactory.AbrirSessao())
            {
                try
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("SELECT count(*) FROM venda ");
                    if (numeroPdv > 0)
                    {
                        sb.Append($"JOIN movimento_diario ON movimento_diario_id = movimento_diario.id AND movimento_diario.pdv_id = {numeroPdv} ");
                    }
                    sb.Append($"WHERE status_venda = '{"F"}' ");
                    sb.Append($"AND codigo_status in ('{"100"}', '{"150"}', '{"06000"}')");

                    // Convert.ToInt32 accepts whichever numeric type the database returns for
                    // count(*), and throws OverflowException above int.MaxValue.
                    return Convert.ToInt32(session.CreateSQLQuery(sb.ToString()).UniqueResult());
                }
                catch (Exception e)
                {
                    throw (e.InnerException ?? e);
                }
            }
        }

        /// <summary>
        /// Returns sales whose code is null or outside the listed final-state codes. Code "1" is
        /// not in this list, so contingency sales come back along with rejected and no-status ones.
        /// No sale status is filtered, and the newest emission comes first.
        /// </summary>
        public List<Venda> ListarInconsistentes()
        {
            using (ISession session = SessaoFactory.AbrirSessao())
            {
                try
                {
                    ICriteria crit = session.CreateCriteria<Venda>();
                    crit.Add(Restrictions.Or(
                        Restrictions.IsNull("codigoStatus"),
                        Restrictions.Not(Restrictions.In("codigoStatus", new string[]
                        {
                            "100",
                            "102",
                            "135",
                            "150",
                            "101",
                            "155",
                            "06000",
                            "07000"
                        }))));

                    crit.AddOrder(Order.Desc("dataHoraEmissao"));
                    return (List<Venda>)crit.List<Venda>();
                }
                catch (Exception e)
                {
                    throw (e.InnerException ?? e);
                }
            }
        }

        /// <summary>
        /// Uses the same condition as the "Rejeitado" case of Listar, but with no limits on date,
        /// PDV or sale status, lowest id first.
        /// </summary>
        public List<Venda> ListarRejeitadas()
        {
            using (ISession session = SessaoFactory.AbrirSessao())
            {
                try
                {
                    ICriteria crit = session.CreateCriteria<Venda>();
                    crit.Add(Restrictions.And(
                        Restrictions.IsNotNull("codigoStatus"),
                        Restrictions.Not(Restrictions.In("codigoStatus", new string[]
                        {
                            "1",
                            "100",
                            "102",
                            "135",
                            "150",
                            "101",
                            "155",
                            "06000",
                            "07000"
                        }))));
                    crit.AddOrder(Order.Asc("id"));
                    return (List<Venda>)crit.List<Venda>();
                }
                catch (Exception e)
                {
                    throw (e.InnerException ?? e);
                }
            }
        }

        /// <summary>
        /// Deletes the sale's items, financial entries and customer link, then the sale itself, as
        /// bulk HQL statements in a single transaction, so either all of them are removed or none
        /// are. Child rows go first so that no remaining row points at the deleted sale.
        /// </summary>
        public void Excluir(Venda venda)
        {
            using (ISession session = SessaoFactory.AbrirSessao())
            {
                using (ITransaction transaction = session.BeginTransaction())
                {
                    try
                    {
                        // Bulk HQL deletes run directly against the database and do not apply the
                        // mapping's cascades.
                        session.CreateQuery("delete VendaItem where venda = :venda").SetParameter("venda", venda).ExecuteUpdate();
                        session.CreateQuery("delete VendaFinanceiro where venda = :venda").SetParameter("venda", venda).ExecuteUpdate();
                        // VendaCliente is matched on its vendaId value instead of on the entity
                        // reference used by the two statements above.
                        session.CreateQuery("delete VendaCliente where vendaId = :id").SetParameter("id", venda.id).ExecuteUpdate();
                        session.CreateQuery("delete Venda where id = :id").SetParameter("id", venda.id).ExecuteUpdate();
                        transaction.Commit();
                    }
                    catch (Exception e)
                    {
                        // Rolls back all four deletes before the unwrapped cause is rethrown.
                        transaction.Rollback();
                        throw (e.InnerException ?? e);
                    }
                }
            }
        }

        public List<Venda> ListarVendaStatus(DateTime emissaoInicial, DateTime emissaoFinal, Pdv pdv)
        {
            using (ISession session = SessaoFactory.AbrirSessao())
            {
                try
                {
                    ICriteria crit = session.CreateCriteria<Venda>();
                    crit.Add(Restrictions.Ge("dataHoraEmissao", emissaoInicial.Date));
                    crit.Add(Restrictions.Le("dataHoraEmissao", Funcoes.FormatarDataHoraFinalDia(emissaoFinal)));
                    crit.Add(Restrictions.In("status", new string[] { "C", "F", "I" }));
                    crit.CreateAlias("movimentoDiario", "m");
                    crit.CreateAlias("m.pdv", "pdv");
                    if (pdv != null && pdv.id > 0)
                    {
                        crit.Add(Restrictions.Eq("pdv.id", pdv.id));
                    }
                    crit.AddOrder(Order.Asc("pdv.id"));
                    crit.AddOrder(Order.Asc("id"));
                    return (List<Venda>)crit.List<Venda>();
                }
                catch (Exception e)
                {
                    throw (e.InnerException ?? e);
                }
            }
        }
    }
}
