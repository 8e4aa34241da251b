/*
 * Holds a login and password pair that Criptografia can encrypt and decrypt in place. It also
 * recognises the login "SUPORTE" in any letter case.
 */
using System;
using DradaRen.Utils;

namespace DradaRen.Entidades
{
    public class Usuario
    {
        #region Propriedades

        public virtual int id { get; set; }
        public virtual string login { get; set; }
        public virtual string senha { get; set; }

        #endregion

        #region Construtores

        public Usuario()
        {
            
        }

        public Usuario(string login, string senha)
        {
            this.login = login;
            this.senha = senha;
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Overwrites both fields with their encrypted form. A second call encrypts the values that
        /// are already encrypted, so each call needs one matching Descriptografar to get back the
        /// plain text.
        /// </summary>
        public virtual void CriptografarDados()
        {
            this.login = Criptografia.Criptografar(this.login);
            this.senha = Criptografia.Criptografar(this.senha);
        }

        public virtual void Descriptografar()
        {
            this.login = Criptografia.Descriptografar(this.login);
            this.senha = Criptografia.Descriptografar(this.senha);
        }

        public virtual bool TipoSuporte()
        {
            // The constant comes first, so a null login returns false instead of throwing.
            return "SUPORTE".Equals(this.login, StringComparison.InvariantCultureIgnoreCase);
        }

        #endregion
    }
}
