/*
 * Lists equipment split by manufacturer: either only MFE units or all the others, ordered by id in
 * both cases.
 */
using DradaRen.Entidades;
using DradaRen.Excecoes;
using DradaRen.Objetos.Enums;
using NHibernate.Criterion;
using System.Collections.Generic;

namespace DradaRen.Persistencia.Daos
{
    public class DaoEquipamento : CrudDao<Equipamento>
    {
        public List<Equipamento> listar(bool tipoMfe)
        {
            using (var sessao = SessaoFactory.AbrirSessao())
            {
                var criterio = sessao.CreateCriteria<Equipamento>();

                // The false branch negates the same test, so a row returned for one flag value is
                // never returned for the other.
                if (tipoMfe)
                {
                    criterio.Add(Restrictions.Eq("fabricante", TSat.MFE));
                } 
                else
                {
                    criterio.Add(Restrictions.Not(Restrictions.Eq("fabricante", TSat.MFE)));
                }

                criterio.AddOrder(Order.Asc("id"));

                var objs = criterio.List<Equipamento>();

                // A query with no matches gives an empty list, which passes this check. Only a
                // null list raises InexistenteException.
                if (objs == null)
                {
                    throw new InexistenteException("Registro não encontrado");
                }

                return (List<Equipamento>)objs;
            }
        }
    }
}
