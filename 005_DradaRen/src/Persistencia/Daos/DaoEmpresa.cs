/*
 * Reads the single company record, the first item Listar("id") returns, and throws
 * InexistenteException with "Registro não encontrado" when the list is null or empty.
 */
using DradaRen.Excecoes;

namespace DradaRen.Persistencia.Daos
{
    public class DaoEmpresa:CrudDao<Entidades.Empresa>
    {
        public Entidades.Empresa Obter()
        {
            using (var sessao = SessaoFactory.AbrirSessao())
            {
                var listaRetornar = Listar("id");
                if (listaRetornar == null || listaRetornar.Count == 0)
                {
                    throw new InexistenteException("Registro não encontrado");
                }
                return listaRetornar[0];
            }
        }
    }
}
