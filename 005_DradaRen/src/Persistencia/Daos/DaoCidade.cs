/*
 * Lists the cities of one state whose name contains the given text, ignoring case, sorted by name.
 */
using DradaRen.Entidades;
using DradaRen.Excecoes;
using NHibernate.Criterion;
using System.Collections.Generic;

namespace DradaRen.Persistencia.Daos
{
    public class DaoCidade : CrudDao<Cidade>
    {
        public List<Cidade> Listar(string nome, string uf)
        {
            using (var sessao = SessaoFactory.AbrirSessao())
            {
                // MatchMode.Anywhere wraps the text in wildcards, so "paulo" matches "São Paulo".
                // The uf value must match exactly.
                var objs = sessao.CreateCriteria<Cidade>()
                    .Add(Restrictions.InsensitiveLike("nome", nome, MatchMode.Anywhere))
                    .Add(Restrictions.Eq("uf", uf))
                    .AddOrder(Order.Asc("nome"))
                    .List<Cidade>();

                return (List<Cidade>)objs;
            }
        }
    }
}
