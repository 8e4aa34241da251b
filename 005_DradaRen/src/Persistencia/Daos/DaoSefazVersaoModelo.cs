/*
 * Lists Sefaz entries that match a state, a document model, an environment and a set of versions,
 * all through one criteria query.
 */
using DradaRen.Entidades;
using DradaRen.Excecoes;
using DradaRen.Objetos;
using DradaRen.Objetos.Vos;
using NHibernate;
using NHibernate.Criterion;
using System.Collections.Generic;
using System;
using NHibernate.Transform;
using IDNfe.Classes.Enums;
using IDNfe.Classes.Informacoes.Identificacao.Tipos;

namespace DradaRen.Persistencia.Daos
{
    public class DaoSefazVersaoModelo : CrudDao<Sefaz>
    {
        public List<Sefaz> Listar(Estado uf,
            TipoAmbiente ambiente, ModeloDocumento modelo, VersaoesServicosSefaz versoes)
        {
            using (var session = SessaoFactory.AbrirSessao())
            {
                try
                {
                    var criteria = session.CreateCriteria<Sefaz>();
                    criteria.Add(Restrictions.Eq("modelo", modelo));
                    // Only versions among those returned by versoes.GetVersoes() pass this filter.
                    criteria.Add(Restrictions.In("versao", versoes.GetVersoes()));
                    criteria.Add(Restrictions.Eq("uf", uf));
                    // The alias joins sefazUrl so the environment filter applies to the linked URL
                    // record; as an inner join, it drops any Sefaz that has no linked URL.
                    criteria.CreateAlias("sefazUrl", "s");
                    criteria.Add(Restrictions.Eq("s.ambiente", ambiente));
                    return criteria.List<Sefaz>() as List<Sefaz>;
                }
                catch (Exception e)
                {
                    // Callers receive the wrapped cause instead of the outer exception; an
                    // exception without an inner one is rethrown as it is.
                    throw e.InnerException ?? e;
                }
            }
        }
    }
}
