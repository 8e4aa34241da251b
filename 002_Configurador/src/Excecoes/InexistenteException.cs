/*
 * Exception thrown when a looked-up record does not exist.
 */
using System;

namespace Configurador.Excecoes
{
    public class InexistenteException : Exception
    {
        public InexistenteException(string mensagem = "Registro não encontrado") : base(mensagem)
        {
        }
    }
}
