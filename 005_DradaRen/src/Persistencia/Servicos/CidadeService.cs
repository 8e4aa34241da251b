/*
 * Looks up cities through a new DaoCidade on each call, either by IBGE code or by name, and picks
 * the name query according to whether a state filter is given.
 */
using DradaRen.Entidades;
using DradaRen.Persistencia.Daos;
using System.Collections.Generic;

namespace DradaRen.Persistencia.Servicos
{
    public class CidadeService
    {
        public Cidade Obter(int codigoIbge)
        {
            return new DaoCidade().Obter(codigoIbge);
        }

        public List<Cidade> Listar(string nome, string uf)
        {
            // When uf is null or blank, the search runs on the "nome" field alone and ignores the
            // state; otherwise the DAO's name-and-state listing is used.
            if (string.IsNullOrWhiteSpace(uf))
            {
                return new DaoCidade().Filtrar("nome", nome, false);
            }
            else
            {
                return new DaoCidade().Listar(nome, uf);
            }
        }
    }
}
