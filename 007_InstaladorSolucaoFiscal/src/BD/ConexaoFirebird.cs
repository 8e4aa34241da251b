/*
 * Wraps one Firebird connection, which the constructor creates closed, for opening, running
 * queries and statements, and closing. Executar and Salvar use the connection as it stands, so
 * Abrir must come first and Fechar afterwards. Executar keeps its reader in a field so Fechar can
 * close it before the connection.
 */
using System;
using System.Data.Common;
using FirebirdSql.Data.FirebirdClient;

namespace InstaladorSolucaoFiscal.BD
{
    public class ConexaoFirebird : IConexao
    {

        private FbConnection conexao;
        private FbDataReader reader;
        private string conexaoString;
        private string caminhoBanco;

        public ConexaoFirebird(string conexaoString, string caminhoBanco)
        {
            this.conexaoString = conexaoString;
            this.caminhoBanco = caminhoBanco;

            conexao = new FbConnection(conexaoString);
        }

        public void Abrir()
        {
            try
            {
                conexao.Open();
            }
            catch (FbException e)
            {
                // Two specific Firebird error codes become plain exceptions carrying user-facing
                // messages; any other FbException is rethrown.
                if(335544472.Equals(e.ErrorCode))
                { throw new Exception("Dados para conexão inválidos!"); }
                else if(335544375.Equals(e.ErrorCode))
                { throw new Exception("Caminho do banco de dados do OPAF inválido!"); }
                else
                { throw e; }
            }
        }

        public DbDataReader Executar(string query)
        {
            FbCommand commandStatements = new FbCommand(query);
            commandStatements.Connection = conexao;
            commandStatements.CommandText = query;
            // Only the latest reader is kept, because a second call replaces the field, so Fechar
            // closes only the last one.
            reader = commandStatements.ExecuteReader();

            return reader;
        }

        public void Fechar()
        {
            if(reader != null && !reader.IsClosed)
            { reader.Close(); }


            conexao.Close();
        }

        public void Salvar(string query)
        {
            FbCommand commandStatements = new FbCommand(query);
            commandStatements.Connection = conexao;
            commandStatements.CommandText = query;

            // Uses ExecuteReader for a statement with no rows expected; the reader is closed here,
            // as Fechar closes only the one kept by Executar.
            FbDataReader reader = commandStatements.ExecuteReader();
            reader.Close();
            commandStatements.Dispose();
        }
    }
}
