/*
 * Reads the e-mail configuration record by calling the inherited Listar with "id" and returning
 * the first element. When no row exists it throws InexistenteException instead of returning null.
 */
using DradaRen.Entidades;
using DradaRen.Excecoes;
using System.Collections.Generic;

namespace DradaRen.Persistencia.Daos
{
    public class DaoConfiguracaoEmail : CrudDao<ConfiguracaoEmail>
    {
        public ConfiguracaoEmail Obter()
        {
            using (SessaoFactory.AbrirSessao())
            {
                List<ConfiguracaoEmail> lista = Listar("id");
                if (lista == null || lista.Count == 0)
                {
                    throw new InexistenteException("Registro não encontrado");
                }

                return lista[0];
            }
        }
    }
}
