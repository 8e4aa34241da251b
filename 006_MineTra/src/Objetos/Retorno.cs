/*
 * General result of an operation: an integer code, a message, a value and an optional list of
 * nested results. It is built from plain values, from a ValidacaoException whose code and value it
 * copies, or from any other exception, which becomes code -1. ValidarSucessoRetorno compares the
 * code with an expected one, 1 by default, so a fresh Retorno with code 0 does not count as
 * success.
 */
using MineTra.Excecoes;
using System;
using System.Collections.Generic;

namespace MineTra.Objetos
{
    public class Retorno
    {
        public int codigo { get; set; }

        public string mensagem { get; set; }

        public string valor { get; set; }

        public IList<Retorno> registros { get; set; }

        public Retorno()
        {
            this.AtualizarRetorno(0, "", "");
        }

        public Retorno(ValidacaoException ex)
        {
            this.AtualizarRetornoValidacaoException(ex);
        }

        public Retorno(Exception ex)
        {
            this.AtualizarRetornoExcecao(ex.Message);
        }

        public Retorno(int codigo, string valor = "", string mensagem = "")
        {
            this.AtualizarRetorno(codigo, valor, mensagem);
        }

        /// <summary>
        /// Leaves codigo and registros as they were.
        /// </summary>
        public void AtualizarRetorno(string valor = "", string mensagem = "")
        {
            this.mensagem = mensagem;
            this.valor = valor;
        }

        public void AtualizarRetorno(int codigo, string valor = "", string mensagem = "")
        {
            this.codigo = codigo;
            this.mensagem = mensagem;
            this.valor = valor;
        }

        /// <summary>
        /// Here the message comes second and the value is cleared, unlike the other overloads,
        /// where value precedes message.
        /// </summary>
        public void AtualizarRetorno(int codigo, string mensagem, List<Retorno> registros)
        {
            this.codigo = codigo;
            this.mensagem = mensagem;
            this.valor = string.Empty;
            this.registros = registros;
        }

        public void AtualizarRetornoValidacaoException(ValidacaoException ex)
        {
            this.codigo = ex.GetCodigo();
            this.valor = ex.GetValor();
            this.mensagem = ex.Message;
        }

        public void AtualizarRetornoExcecao(string mensagem)
        {
            this.codigo = -1;
            this.mensagem = mensagem;
            this.valor = string.Empty;
        }

        public bool ValidarSucessoRetorno()
        {
            return this.ValidarSucessoRetorno(1);
        }

        public bool ValidarSucessoRetorno(int codigoEsperado)
        {
            // For example, Retorno(1) passes the default check, while Retorno(2) only passes
            // ValidarSucessoRetorno(2).
            return codigoEsperado.Equals(this.codigo);
        }
    }
}
