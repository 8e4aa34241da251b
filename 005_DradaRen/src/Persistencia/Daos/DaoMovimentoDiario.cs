/*
 * Reads a point-of-sale terminal's daily movements and computes the ICMS totals and per-rate
 * calculation bases used for its fiscal reports. Movements are fetched through NHibernate criteria
 * filtered by terminal id. The tax figures come from raw SQL over the VENDA and VENDA_ITEM tables.
 * Every method opens its own session from SessaoFactory and disposes it before returning. When
 * aliquotas are requested, the movement lookups call ObterAliquotasMovimentoDiario, which opens a
 * second session while the first is still open.
 */
using DradaRen.Entidades;
using DradaRen.Excecoes;
using DradaRen.Objetos;
using NHibernate.Criterion;
using System;
using System.Collections.Generic;
using System.Text;

namespace DradaRen.Persistencia.Daos
{
    public class DaoMovimentoDiario : CrudDao<MovimentoDiario>
    {
        /// <summary>
        /// Finds the movement opened on the calendar day of dataAbertura, since the time part is
        /// dropped before comparing. Throws InexistenteException when the terminal has no movement
        /// for that day.
        /// </summary>
        public MovimentoDiario Obter(int numeroPdv, DateTime dataAbertura,  bool carregarAliquotas = false)
        {
            using (var sessao = SessaoFactory.AbrirSessao())
            {
                var criteria = sessao.CreateCriteria<MovimentoDiario>();
                criteria.Add(Restrictions.Eq("pdv.id", numeroPdv));
                criteria.Add(Restrictions.Eq("dataAbertura",dataAbertura.Date));
                // SetMaxResults(1) keeps UniqueResult from failing if several rows share the same
                // terminal and day.
                criteria.SetMaxResults(1);

                var movimento = (MovimentoDiario)criteria.UniqueResult();

                if (movimento == null)
                    throw new InexistenteException("Registro não encontrado");

                if (carregarAliquotas)
                    movimento.aliquotas = ObterAliquotasMovimentoDiario(movimento.id);
                // dataEmissao is set to the current moment on every call, so the returned object
                // carries the time it was read rather than a stored value.
                movimento.dataEmissao = DateTime.Now;

                return movimento;
            }
        }

        /// <summary>
        /// Returns the movement with the highest id for the terminal, which is taken as the latest.
        /// Throws InexistenteException when nothing matches.
        /// </summary>
        public MovimentoDiario ObterUltimo(int numeroPdv, bool movimentoFechado, bool carregarAliquotas)
        {
            using (var sessao = SessaoFactory.AbrirSessao())
            {
                var criteria = sessao.CreateCriteria<MovimentoDiario>();
                criteria.Add(Restrictions.Eq("pdv.id", numeroPdv));
                
                // A movement counts as closed once its Z-reduction COO counter is non-zero. With
                // this flag set, movements still open (counter 0) are skipped.
                if (movimentoFechado)
                    criteria.Add(Restrictions.Not(Restrictions.Eq("contadores.cooReducaoZ", 0)));

                criteria.AddOrder(Order.Desc("id"));
                criteria.SetMaxResults(1);

                var movimento = (MovimentoDiario)criteria.UniqueResult();

                if (movimento == null)
                    throw new InexistenteException("Registro não encontrado");

                if (carregarAliquotas)
                    movimento.aliquotas = ObterAliquotasMovimentoDiario(movimento.id);

                return movimento;
            }
        }

        /// <summary>
        /// Builds seven totals for one movement in a single query. Each category is a derived table
        /// that yields exactly one row, and they are cross-joined in the FROM clause, so the result
        /// always has one row, read as r[0].
        /// </summary>
        public TotaisImposto ObterTotaisIcms(long movimentoId)
        {
            var sql = new StringBuilder();

            // Net value of an item is quantity times (unit price minus discount plus other
            // expenses), less its apportioned discount, plus its apportioned surcharge. Example:
            // qty 2, unit 10, discount 1, expenses 0.5, apportioned discount 1, surcharge 0 gives
            // 20 - 2 + 1 - 1 + 0 = 18.
            sql.AppendLine("SELECT COALESCE(SUM((QUANTIDADE * I.VALOR_UNITARIO) - ");
            sql.AppendLine("                    (QUANTIDADE * I.VALOR_DESCONTO) + ");
            sql.AppendLine("                    (QUANTIDADE * I.VALOR_OUTRAS_DESPESAS) - ");
            sql.AppendLine("                    TOTAL_RATEIO_DESCONTO + ");
            sql.AppendLine("                    TOTAL_RATEIO_ACRESCIMO), 0) TOTAL ");
            sql.AppendLine("FROM VENDA_ITEM I ");
            sql.AppendLine("INNER JOIN VENDA V ON V.ID = I.VENDA_ID ");
            sql.AppendLine(String.Format("                 AND V.MOVIMENTO_DIARIO_ID = {0} ", movimentoId));
            sql.AppendLine(String.Format("WHERE MOVIMENTO_DIARIO_ID = {0} ", movimentoId));

            // sqlAux deliberately ends after its WHERE clause with no closing parenthesis. Each
            // use below appends its own AND filters and then closes the derived table.
            var sqlAux = sql.ToString();

            sql.Clear();
            sql.AppendLine("SELECT CANCELADO.TOTAL    total_cancelado, ");
            sql.AppendLine("       DESCONTO_ACRESCIMO.total_desconto, ");
            sql.AppendLine("       DESCONTO_ACRESCIMO.total_acrescimo, ");
            sql.AppendLine("       ISENTO.TOTAL        total_isento, ");
            sql.AppendLine("       NAO_INCIDENTE.TOTAL total_nao_incidente, ");
            sql.AppendLine("       SUBSTITUICAO.TOTAL  total_substituicao, ");
            sql.AppendLine("       OUTROS.TOTAL        total_outros");
            sql.AppendLine(String.Format("FROM ({0} ", sqlAux));
            sql.AppendLine("      AND   COALESCE(STATUS_VENDA,'') = 'C' ");
            sql.AppendLine("       OR ((COALESCE(STATUS_VENDA,'') = 'F') AND (COALESCE(CANCELADO, FALSE) = TRUE))) CANCELADO, ");
            sql.AppendLine(String.Format("     ({0} ", sqlAux));
            sql.AppendLine("      AND COALESCE(STATUS_VENDA,'') = 'F' ");
            sql.AppendLine("      AND COALESCE(CANCELADO, FALSE) = FALSE ");
            // From here on, only finalized ('F'), non-cancelled items are counted, split by ICMS
            // CST code. '40' is exempt.
            sql.AppendLine("      AND ICMS_CST = '40') ISENTO, ");
            sql.AppendLine(String.Format("     ({0} ", sqlAux));
            sql.AppendLine("      AND COALESCE(STATUS_VENDA,'') = 'F' ");
            sql.AppendLine("      AND COALESCE(CANCELADO, FALSE) = FALSE ");
            sql.AppendLine("      AND ICMS_CST IN ('90','900')"); 
            // CST 90/900 items count as "outros" only when their rate is not one of the registered
            // ALIQUOTA values. Items at a registered rate belong to the per-rate bases computed by
            // ObterAliquotasMovimentoDiario.
            sql.AppendLine("      AND ICMS_ALIQUOTA NOT IN (SELECT VALOR FROM ALIQUOTA)) OUTROS,  ");
            sql.AppendLine(String.Format("     ({0} ", sqlAux));
            sql.AppendLine("      AND COALESCE(STATUS_VENDA,'') = 'F' ");
            sql.AppendLine("      AND COALESCE(CANCELADO, FALSE) = FALSE ");
            sql.AppendLine("      AND ICMS_CST IN ('41','50','300')) NAO_INCIDENTE, ");
            sql.AppendLine(String.Format("     ({0} ", sqlAux));
            sql.AppendLine("      AND COALESCE(STATUS_VENDA,'') = 'F' ");
            sql.AppendLine("      AND COALESCE(CANCELADO, FALSE) = FALSE ");
            sql.AppendLine("      AND ICMS_CST IN ('60','500')) SUBSTITUICAO, ");
            // Discount and surcharge totals sum only the apportioned amounts, not the per-item
            // discounts. COALESCE returns 0 rather than null when there are no finalized sales.
            sql.AppendLine("     (SELECT COALESCE(SUM(TOTAL_RATEIO_DESCONTO) ,0) TOTAL_DESCONTO, ");
            sql.AppendLine("             COALESCE(SUM(TOTAL_RATEIO_ACRESCIMO),0) TOTAL_ACRESCIMO ");
            sql.AppendLine("      FROM VENDA_ITEM I ");
            sql.AppendLine("      INNER JOIN VENDA V ON V.ID = I.VENDA_ID ");
            sql.AppendLine(String.Format("                  AND V.MOVIMENTO_DIARIO_ID = {0} ", movimentoId));
            sql.AppendLine(String.Format("     WHERE MOVIMENTO_DIARIO_ID = {0} ", movimentoId));
            sql.AppendLine("      AND COALESCE(STATUS_VENDA,'') = 'F' ");
            sql.AppendLine("      AND COALESCE(CANCELADO, FALSE) = FALSE) DESCONTO_ACRESCIMO");


            using (var sessao = SessaoFactory.AbrirSessao())
            {
                var r = sessao.CreateSQLQuery(sql.ToString()).DynamicList();

                return new TotaisImposto()
                {
                    valorAcrescimo = r[0].total_acrescimo,
                    valorCancelamento = r[0].total_cancelado,
                    valorDesconto = r[0].total_desconto,
                    valorIsento = r[0].total_isento,
                    valorNaoIncidente = r[0].total_nao_incidente,
                    valorSubstituicao = r[0].total_substituicao,
                    valorOutros = r[0].total_outros
                };
            }
        }

        /// <summary>
        /// Totals the net value of items in sales with status 'C' that also carry a non-empty
        /// CODIGO_STATUS. COALESCE in the base sum yields 0 when none exist.
        /// </summary>
        public decimal ObterTotalCancelamentoFiscal(long movimentoId)
        {
            var sql = new StringBuilder();

            sql.AppendLine("SELECT COALESCE(SUM((QUANTIDADE * I.VALOR_UNITARIO) - ");
            sql.AppendLine("                    (QUANTIDADE * I.VALOR_DESCONTO) + ");
            sql.AppendLine("                    (QUANTIDADE * I.VALOR_OUTRAS_DESPESAS) - ");
            sql.AppendLine("                    TOTAL_RATEIO_DESCONTO + ");
            sql.AppendLine("                    TOTAL_RATEIO_ACRESCIMO), 0) TOTAL ");
            sql.AppendLine("FROM VENDA_ITEM I ");
            sql.AppendLine("INNER JOIN VENDA V ON V.ID = I.VENDA_ID ");
            sql.AppendLine(String.Format("                 AND V.MOVIMENTO_DIARIO_ID = {0} ", movimentoId));
            sql.AppendLine(String.Format("WHERE MOVIMENTO_DIARIO_ID = {0} ", movimentoId));

            var sqlAux = sql.ToString();

            sql.Clear();
            sql.AppendLine("SELECT CANCELADO.TOTAL  total_cancelado ");
            sql.AppendLine(String.Format("FROM ({0} ", sqlAux));
            sql.AppendLine("AND COALESCE(STATUS_VENDA, '') = 'C' ");
            sql.AppendLine("AND(COALESCE(CODIGO_STATUS, '') <> '')) CANCELADO");


            using (var sessao = SessaoFactory.AbrirSessao())
            {
                var r = sessao.CreateSQLQuery(sql.ToString()).DynamicList();

                new TotaisImposto();

                // The dynamic column value is cast to decimal. The single aggregate row is always
                // present, so r[0] exists.
                return (decimal)r[0].total_cancelado;
            }
        }


        /// <summary>
        /// Lists every registered rate with the calculation base sold at it in the movement.
        /// Because of the LEFT JOIN, rates with no sales still appear with a base of 0.
        /// </summary>
        public List<AliquotaMovimentoDiario> ObterAliquotasMovimentoDiario(long movimentoId)
        {
            var sql = new StringBuilder();

            sql.AppendLine("SELECT AL.*, ");
            sql.AppendLine("       COALESCE(AM.BASE_CALCULO,0) BASE_CALCULO");
            sql.AppendLine("FROM ALIQUOTA AL ");
            sql.AppendLine("LEFT JOIN( SELECT ICMS_ALIQUOTA, ");
            // The grouped sales are tagged as non-service, so the join matches only rates whose
            // SERVICO is false. Service rates always come back with base 0.
            sql.AppendLine("                  FALSE TIPO_SERVICO, ");
            sql.AppendLine("                  COALESCE(SUM((QUANTIDADE * I.VALOR_UNITARIO) - ");
            sql.AppendLine("                               (QUANTIDADE * I.VALOR_DESCONTO) + ");
            sql.AppendLine("                               (QUANTIDADE * I.VALOR_OUTRAS_DESPESAS) - ");
            sql.AppendLine("                               TOTAL_RATEIO_DESCONTO + ");
            sql.AppendLine("                               TOTAL_RATEIO_ACRESCIMO),0) BASE_CALCULO ");
            sql.AppendLine("           FROM VENDA_ITEM I ");
            sql.AppendLine("           INNER JOIN VENDA V ON V.ID = I.VENDA_ID ");
            sql.AppendLine(String.Format("                            AND V.MOVIMENTO_DIARIO_ID = {0} ", movimentoId));
            sql.AppendLine(String.Format("           WHERE MOVIMENTO_DIARIO_ID = {0} ", movimentoId));
            sql.AppendLine("              AND COALESCE(STATUS_VENDA,'') = 'F' ");
            sql.AppendLine("              AND COALESCE(CANCELADO, FALSE) = FALSE ");
            // Only taxed CST codes feed the base. Exempt, non-incident and substitution items are
            // totalled separately in ObterTotaisIcms.
            sql.AppendLine("              AND ICMS_CST IN ('00','20','90','102','900') ");
            sql.AppendLine("           GROUP BY ICMS_ALIQUOTA) AM ON AM.ICMS_ALIQUOTA = AL.VALOR ");
            sql.AppendLine("                                     AND AM.TIPO_SERVICO  = AL.SERVICO ");
            // Ordering by rate id keeps the list in the same order as the ALIQUOTA table on every
            // call.
            sql.AppendLine("ORDER BY AL.ID");

            using (var sessao = SessaoFactory.AbrirSessao())
            {
                var aliquotas = new List<AliquotaMovimentoDiario>();

                var r = sessao.CreateSQLQuery(sql.ToString()).DynamicList();

                foreach (dynamic k in r)
                {
                    // Each row is mapped to a new Aliquota instance rather than loaded through the
                    // session, so it holds only id, servico and valor.
                    var aliquota = new AliquotaMovimentoDiario();

                    aliquota.aliquota = new Aliquota();
                    aliquota.aliquota.id = k.id;
                    aliquota.aliquota.servico = k.servico;
                    aliquota.aliquota.valor = k.valor;

                    aliquota.baseCalculo = k.base_calculo;

                    aliquotas.Add(aliquota);
                }

                return aliquotas;
            }
        }

        /// <summary>
        /// Returns every movement of the terminal, with no ordering or date filter applied in the
        /// criteria.
        /// </summary>
        public List<MovimentoDiario> ListarMovimentoPorPdv(int numeroPdv)
        {
            using (var sessao = SessaoFactory.AbrirSessao())
            {
                var criteria = sessao.CreateCriteria<MovimentoDiario>();
                criteria.Add(Restrictions.Eq("pdv.id", numeroPdv));
                
                var movimentos = new List<MovimentoDiario>();

                movimentos = (List<MovimentoDiario>)criteria.List<MovimentoDiario>();

                if (movimentos == null)
                    throw new InexistenteException("Registro não encontrado");

                return movimentos;
            }
        }
    }
}
