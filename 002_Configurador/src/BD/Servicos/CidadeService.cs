/*
 * Forwards city lookups to a new DaoCidade on each call. Obter throws InexistenteException when
 * the IBGE code has no row.
 */
using Configurador.BD.Daos;
using Configurador.Classes;
using System.Collections.Generic;

namespace Configurador.BD.Servicos
{
    public class CidadeService
    {
        public Cidade Obter(int codigoIbge)
        {
            DaoCidade dao = new DaoCidade();
            return dao.Obter(codigoIbge);
        }

        public List<Cidade> Listar(string nome, string uf)
        {
            DaoCidade dao = new DaoCidade();
            return dao.Listar(nome, uf);
        }
    }
}
