using DradaRen.Entidades;
using DradaRen.Excecoes;
using DradaRen.Utils;
using Npgsql;
using System;

namespace DradaRen.Persistencia.Daos
{
    public class DaoUsuario : CrudDao<Usuario>
    {
        /// <summary>
        /// Método que obter o usuário com o login informado
        /// </summary>
        /// <returns>Entidade usuario</returns>
        public Usuario Obter(string login)
        {
            // Logins are stored encrypted, so the lookup value must be encrypted the same way
            // before filtering or no row would ever match.
            login = Criptografia.Criptografar(login);
            var lista = Filtrar("login", login, true);

            // An empty result is reported as InexistenteException, so callers never receive null.
            if (lista == null || lista.Count == 0)
            {
                throw new InexistenteException("Usuário não encontrado!");
            }

            return lista[0];
        }

        /// <summary>
        /// Método que salvar o usuario no BD
        /// </summary>
        /// <param name="usuario">Entidade Usuario</param>
        public void Salvar(Usuario usuario)
        {
            try
            {
                base.Salvar(usuario);
            }
            catch (NHibernate.Exceptions.GenericADOException e)
            {
                // 23505 is the PostgreSQL unique_violation code; any other database error is
                // rethrown unchanged.
                if ("23505".Equals((e.InnerException as PostgresException)?.SqlState))
                {
                    //descriptografa o login para exibir na tela
                    usuario.Descriptografar();
                    throw new UnicidadeException(String.Format("Usuario {0} já cadastrado!", usuario.login));
                }
                throw e;
            }
        }
    }
}
