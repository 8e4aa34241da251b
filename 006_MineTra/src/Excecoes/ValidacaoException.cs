/*
 * Validation error that carries an integer code and an optional offending value besides its
 * message, which defaults to Valor inválido. A Retorno can be built from one, and one can be built
 * from a Retorno.
 */
using MineTra.Objetos;
using System;

namespace MineTra.Excecoes
{
    public class ValidacaoException : Exception
    {

        protected int codigo;

        protected string valor;

        public ValidacaoException(int codigo, string valor, string mensagem = "Valor inválido")
            : base(mensagem)
        {
            this.codigo = codigo;
            this.valor = valor;
        }

        public ValidacaoException(int codigo, string mensagem = "Valor inválido")
            : base(mensagem)
        {
            this.codigo = codigo;
        }

        public ValidacaoException(string mensagem = "Valor inválido")
            : base(mensagem)
        {
            // Code -1 marks an error with no specific code, the same value Retorno uses for other
            // exceptions.
            this.codigo = -1;
        }

        public ValidacaoException(Retorno retorno)
            : base(retorno.mensagem)
        {
            this.codigo = retorno.codigo;
        }

        public int GetCodigo()
        {
            return this.codigo;
        }

        public string GetValor()
        {
            // A null or whitespace value, including when a constructor never set it, comes back as
            // an empty string.
            return (!String.IsNullOrWhiteSpace(this.valor) ? this.valor : String.Empty);
        }
    }
}
