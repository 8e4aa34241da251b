/*
 * Holds one process-wide Firebird connection. CriarConexao builds it from a user, a password and a
 * database path, and every DAO fetches it through GetConexaoPaf.
 */
using System.Data.Common;
using Configurador.Excecoes;
using Configurador.Utils;

namespace Configurador.BD
{
    public static class ConexaoFactory
    {
        private static ConexaoFirebird conexaoPaf;

        /// <summary>
        /// Returns null until CriarConexao has run. Each later call to CriarConexao replaces the
        /// shared instance.
        /// </summary>
        public static ConexaoFirebird GetConexaoPaf()
        {
            return conexaoPaf;
        }

        public static void CriarConexao(string usuario, string senha, string caminhoBanco)
        {
            conexaoPaf = new ConexaoFirebird(GetStringConexaoPaf(usuario, senha, caminhoBanco), caminhoBanco);
        }

        private static string GetStringConexaoPaf(string usuario, string senha, string caminhoBanco)
        {
            return $"User={usuario}; Password={senha}; Database={caminhoBanco}; DataSource=127.0.0.1;Dialect=3";
        }
    }
}
