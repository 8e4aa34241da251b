/*
 * Looks up point-of-sale records (Objetos.Pdv) by series, printer or equipment, on top of the
 * generic CrudDao operations. Each method opens its own session through SessaoFactory and builds
 * an NHibernate criteria query with one equality restriction on an associated id. The session is
 * disposed before the method returns. InexistenteException is thrown only when the result can't be
 * read as a List<Pdv>, so a List result with no rows comes back empty rather than throwing.
 */
using DradaRen.Entidades;
using DradaRen.Excecoes;
using DradaRen.Objetos;
using NHibernate.Criterion;
using System.Collections.Generic;

namespace DradaRen.Persistencia.Daos
{
    public class DaoPdv : CrudDao<Objetos.Pdv>
    {
        /// <summary>
        /// Lista os pdvs atraves da serie 
        /// </summary>
        /// <param name="serieDocumento"></param>
        /// <returns></returns>
        public List<Objetos.Pdv> ListarPdvPorSerie(SerieDocumento serieDocumento)
        {
            using (var session = SessaoFactory.AbrirSessao())
            {
                var criteria = session.CreateCriteria<Objetos.Pdv>();
                // The document's modelo picks which association is compared: 55 uses serieNfe, 59
                // uses serieSat, and any other value, such as 65, falls to serieNfce. In every
                // case only the series id is matched.
                switch (serieDocumento.modelo)
                {
                    case 55:
                        criteria.Add(Restrictions.Eq("serieNfe.id", serieDocumento.id)); // Pelo código da série
                        break;
                    case 59:
                        criteria.Add(Restrictions.Eq("serieSat.id", serieDocumento.id));
                        break;
                    default:
                        criteria.Add(Restrictions.Eq("serieNfce.id", serieDocumento.id));
                        break;
                }

                var pdvs = criteria.List<Objetos.Pdv>() as List<Objetos.Pdv>;
                if (pdvs == null)
                {
                    throw new InexistenteException("Registro não encontrado");
                }
                return pdvs;
            }
        }

        public List<Objetos.Pdv> ListarPdvPorImpressora(int impressoraId)
        {
            using (var session = SessaoFactory.AbrirSessao())
            {
                var criteria = session.CreateCriteria<Objetos.Pdv>();
                criteria.Add(Restrictions.Eq("impressora.id", impressoraId));
                var pdvs = criteria.List<Objetos.Pdv>() as List<Objetos.Pdv>;
                if (pdvs == null)
                {
                    throw new InexistenteException("Registro não encontrado");
                }
                return pdvs;
            }
        }

        public List<Objetos.Pdv> ListarPdvPorEquipamento(int idEquipamento)
        {
            using (var session = SessaoFactory.AbrirSessao())
            {
                var criteria = session.CreateCriteria<Objetos.Pdv>();
                criteria.Add(Restrictions.Eq("equipamento.id", idEquipamento));
                // At most one row is fetched, so the returned list holds zero or one pdv even when
                // several pdvs share the equipment.
                criteria.SetMaxResults(1);
                var pdvs = criteria.List<Objetos.Pdv>() as List<Objetos.Pdv>;
                if (pdvs == null)
                {
                    throw new InexistenteException("Registro não encontrado");
                }
                return pdvs;
            }
        }
    }
}
