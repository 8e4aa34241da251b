/*
 * Exception for a record that is already registered, with a default message saying so.
 */
using System;

namespace DradaRen.Excecoes
{
    public class UnicidadeException : Exception
    {
        public UnicidadeException(string mensagem = "Registro já cadastrado") : base(mensagem)
        {

        }
    }
}
