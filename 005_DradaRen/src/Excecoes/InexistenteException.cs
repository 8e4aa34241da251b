/*
 * Exception for a lookup that finds no record, with a default message saying so.
 */
using System;

namespace DradaRen.Excecoes
{
    public class InexistenteException : Exception
    {
        public InexistenteException(string mensagem = "Registro não encontrado") : base(mensagem)
        {

        }
    }
}
