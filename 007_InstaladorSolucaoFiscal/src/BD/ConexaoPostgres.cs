/*
 * Wraps one Npgsql connection behind IConexao. The constructor builds it from credentials and port
 * through ConexaoFactory. Abrir opens it and turns login and connection failures into readable
 * messages. Executar and Salvar run SQL on it, and Fechar closes the last reader and then the
 * connection, so Abrir must come before either command.
 */
using Npgsql;
using System;
using System.Data;
using System.Data.Common;

namespace InstaladorSolucaoFiscal.BD
{
    public class ConexaoPostgres : IConexao
    {
        NpgsqlConnection conexao;
        /// <summary>
        /// Keeps only the most recently returned reader, so Fechar can close it.
        /// </summary>
        NpgsqlDataReader reader;

        private string caminhoInstalacao;
        private string usuario;
        private string senha;
        private int porta;

        public ConexaoPostgres(string usuario, string senha, int porta, string caminhoInstalacao, bool bancoManager)
        {
            this.usuario = usuario;
            this.senha = senha;
            this.porta = porta;
            this.caminhoInstalacao = caminhoInstalacao;

            conexao = new NpgsqlConnection(ConexaoFactory.GetStringConexaoPostgres(this.usuario, senha, this.porta, bancoManager));
        }

        public void Abrir()
        {
            try
            {
                // Opening is skipped when the connection is already open, so Abrir can be called
                // repeatedly.
                if (!ConnectionState.Open.Equals(conexao.State))
                {
                    conexao.Open();
                }
            }
            catch (NpgsqlException e)
            {
                // The cast gives null for errors without a server reply, so only a server-reported
                // 28P01 state reaches this message.
                if ("28P01".Equals((e as PostgresException)?.SqlState))
                {
                    throw new Exception("Dados para conexão inválidos!");
                }

                // A failure to reach the server (no PostgreSQL error reply) is reported as a bad port;
                // other server errors fall through to the rethrow.
                if (!(e is PostgresException) && (-2147467259).Equals(e.ErrorCode))
                {
                    throw new Exception("Porta para conexão inválida!");
                }

                throw e;
            }
        }

        public DbDataReader Executar(string query)
        {
            NpgsqlCommand sqlCommand = new NpgsqlCommand(query)
            {
                Connection = conexao,
                CommandText = query,
                CommandTimeout = 60,
            };

            // The reader stays open until the caller or Fechar closes it.
            reader = sqlCommand.ExecuteReader();
            return reader;
        }

        public void Fechar()
        {
            if (reader != null && !reader.IsClosed)
            {
                reader.Close();
            }
            
            // The reader is closed first so the connection is not closed under an active read.
            conexao.Close();
        }

        public void Salvar(string query)
        {
            NpgsqlCommand sqlCommand = new NpgsqlCommand(query)
            {
                Connection = conexao,
                CommandText = query,
            };

            sqlCommand.ExecuteNonQuery();
        }
    }
}
