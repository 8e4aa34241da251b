/*
 * Queries emission records of a point of sale. It finds the most recent emission of a given type,
 * and it sums one day's sangria and suprimento for the RelxZ report. Each query opens its own
 * session. ObterTotalSangriaSuprimento calls ObterTotal once per type and packs both sums into one
 * VO.
 */
using DradaRen.Entidades;
using DradaRen.Excecoes;
using DradaRen.Objetos.Enums;
using DradaRen.Objetos.Vos;
using MineTra;
using NHibernate.Criterion;
using NHibernate.Linq;
using System;
using System.Linq;

namespace DradaRen.Persistencia.Daos
{
    public class DaoEmissao : CrudDao<Emissao>
    {
        public Emissao ObterUltima(int numeroPdv, TEmissao tipoEmissao)
        {
            using (var sessao = SessaoFactory.AbrirSessao())
            {
                // Sorting by id descending and keeping one result picks the highest id, so ids 7
                // and 12 give 12. When no row exists, the method raises InexistenteException.
                var obj = sessao.CreateCriteria<Emissao>()
                    .Add(Restrictions.Eq("pdv.id", numeroPdv))
                    .Add(Restrictions.Eq("tipo", tipoEmissao))
                    .AddOrder(Order.Desc("id"))
                    .SetMaxResults(1)
                    .UniqueResult<Emissao>();

                if (obj == null)
                {
                    throw new InexistenteException("Registro não encontrado");
                }

                return obj;
            }
        }


        /// <summary>
        /// Busca os totais de sangria e suprimento para impressão do RelxZ.
        /// </summary>
        public TotalSangriaSuprimentoVO ObterTotalSangriaSuprimento(int numeroPdv, DateTime emissao)
        {
            var vo = new TotalSangriaSuprimentoVO
            {
                totalSangria = ObterTotal(numeroPdv, emissao, TEmissao.SANGRIA),
                totalSuprimento = ObterTotal(numeroPdv, emissao, TEmissao.SUPRIMENTO)
            };            

            Funcoes.ValidarAtributosDecimal(vo, 2);

            return vo;
        }

        private decimal ObterTotal(int numeroPdv, DateTime emissao, TEmissao tipoEmissao)
        {
            using (var sessao = SessaoFactory.AbrirSessao())
            {
                // Comparing only .Date matches any time of day on the given date. Summing as
                // decimal? makes an empty set yield null, which the next line turns into zero.
                decimal? total = sessao.Query<Emissao>()
                    .Where(e => e.tipo == tipoEmissao && e.pdv.id == numeroPdv && e.dataHoraEmissao.Date == emissao.Date)
                    .Sum(e => (decimal?)e.valor);

                return total.HasValue ? total.Value : decimal.Zero;
            }
        }
    }
}
