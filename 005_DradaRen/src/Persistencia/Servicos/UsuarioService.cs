/*
 * Loads, lists, saves and deletes users through DaoUsuario. Data is decrypted after every read and
 * encrypted before the save. Listar also leaves out users for which TipoSuporte() is true.
 */
using DradaRen.Entidades;
using DradaRen.Persistencia.Daos;
using System.Collections.Generic;

namespace DradaRen.Persistencia.Servicos
{
    public class UsuarioService
    {
        public Usuario Obter(string login)
        {
            Usuario usuario = new DaoUsuario().Obter(login);
            // Decryption happens on the loaded instance, so callers always receive readable data.
            usuario.Descriptografar();
            return usuario;
        }

        public List<Usuario> Listar()
        {
            List<Usuario> lstUsuarios = new List<Usuario>();
            foreach (Usuario usuario in new DaoUsuario().Listar("id"))
            {
                usuario.Descriptografar();
                // Support-type users are dropped from the list, although Obter still returns them
                // by login.
                if (!usuario.TipoSuporte())
                {
                    lstUsuarios.Add(usuario);
                }
            }
            return lstUsuarios;
        }

        public void Salvar(Usuario usuario)
        {
            // Encryption changes the caller's object in place, so after saving it holds encrypted
            // data until it is decrypted again.
            usuario.CriptografarDados();
            new DaoUsuario().Salvar(usuario);
        }

        public void Excluir(Usuario equipamento)
        {
            new DaoUsuario().Excluir(equipamento);
        }
    }
}
