/*
 * Forwards to a new DaoUrlConsulta for each call: save a record, fetch one by environment, state
 * code and layout version, or list records by state code.
 */
using IDNfe.Classes.Servicos.Tipos;
using DradaRen.Entidades;
using DradaRen.Persistencia.Daos;
using System.Collections.Generic;

namespace DradaRen.Persistencia.Servicos
{
    public class UrlConsultaService
    {
        public void Salvar(UrlConsulta urlConsulta)
        {
            new DaoUrlConsulta().Salvar(urlConsulta);
        }

        public UrlConsulta Obter(int ambiente, string uf, VersaoServico versaoLayout)
        {
            return new DaoUrlConsulta().Obter(ambiente, uf, versaoLayout);
        }

        public List<UrlConsulta> Listar(string uf)
        {
            // Passes true for valorExato, so this is an equality filter on the "uf" property, not
            // a substring search.
            return new DaoUrlConsulta().Filtrar("uf", uf, true);
        }
    }
}
