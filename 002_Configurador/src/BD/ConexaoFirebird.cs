/*
 * Wraps one FbConnection that callers open, use for a query or a write, and close again for each
 * operation. Executar leaves the returned reader open and stores it, so Fechar can close it before
 * closing the connection. Abrir turns two Firebird error codes into exceptions that carry
 * user-facing messages.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Configurador.Utils;
using Configurador.Excecoes;
using FirebirdSql.Data.FirebirdClient;

namespace Configurador.BD
{
    public class ConexaoFirebird : IConexao
    {
        /// <summary>
        /// Created once in the constructor and reused across every Abrir/Fechar cycle, so the same
        /// object is reopened many times.
        /// </summary>
        private FbConnection conexao;
        /// <summary>
        /// Holds the most recent reader from Executar. Each call overwrites it, so Fechar closes
        /// only the last one.
        /// </summary>
        private FbDataReader reader;
        private string conexaoString;
        private string caminhoBanco;

        public ConexaoFirebird(string conexaoString, string caminhoBanco)
        {
            this.conexaoString = conexaoString;
            this.caminhoBanco = caminhoBanco;
            this.conexao = new FbConnection(conexaoString);
        }

        public void Abrir()
        {
            try
            {
                conexao.Open();
            }
            catch (FbException e)
            {
                // ErrorCode is compared through the constant's Equals. Any other Firebird code
                // falls through and is rethrown as is.
                if (Constantes.COD_EX_USUARIO_SENHA_INVALIDOS_FIREBIRD.Equals(e.ErrorCode))
                {
                    throw new System.Exception(Mensagem.MSG_ERRO_DADOS_INVALIDOS_BD);
                }
                else if (Constantes.COD_EX_CAMINHO_BANCO_INVALIDO_FIREBIRD.Equals(e.ErrorCode))
                {
                    throw new System.Exception(Mensagem.MSG_ERRO_CAMINHO_INVALIDO_BD_OPAF);
                }
                throw e;
            }
        }

        public DbDataReader Executar(string query)
        {
            var fbCommand = new FirebirdSql.Data.FirebirdClient.FbCommand(query);
            fbCommand.Connection = conexao;
            fbCommand.CommandText = query;
            // The reader stays open and tied to the connection, so callers must finish reading it
            // before calling Fechar.
            reader = fbCommand.ExecuteReader();

            return reader;
        }

        public DbDataReader Executar(string query, Dictionary<string, object> parametros)
        {
            var fbCommand = new FbCommand(query);
            fbCommand.Connection = conexao;
            fbCommand.CommandText = query;
            foreach (var parametro in parametros)
            {
                // Each dictionary key must match a placeholder name in the query text, such as
                // "@nome".
                fbCommand.Parameters.AddWithValue(parametro.Key, parametro.Value);
            }
            reader = fbCommand.ExecuteReader();

            return reader;
        }

        public void Fechar()
        {
            if (reader != null && !reader.IsClosed)
            {
                reader.Close();
            }
            conexao.Close();
        }

        public void Salvar(string query)
        {
            var fbCommand = new FirebirdSql.Data.FirebirdClient.FbCommand(query)
            {
                Connection = conexao,
                CommandText = query
            };
            fbCommand.ExecuteNonQuery();
        }

        public void Salvar(string query, byte[] parametro)
        {
            var fbCommand = new FbCommand(query)
            {
                Connection = conexao,
                CommandText = query
            };

            // The query must contain the placeholder "@parametro", and the bytes are bound to it
            // as a binary value.
            fbCommand.Parameters.Add("@parametro", FbDbType.Binary).Value = parametro;
            fbCommand.ExecuteNonQuery();
        }
    }
}
