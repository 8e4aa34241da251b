/*
 * Reads cities from table EN0670 through the shared connection, either as one row by IBGE code or
 * as a filtered list. Each call opens and closes the connection around its query, and each row is
 * mapped by CarregarCidadeReader.
 */
using System.Collections.Generic;
using Configurador.Classes;
using Configurador.Excecoes;
using System;
using System.Text;
using System.Data.Common;

namespace Configurador.BD.Daos
{
    public class DaoCidade
    {
        public Cidade Obter(int codigoIbge)
        {
            ConexaoFactory.GetConexaoPaf().Abrir();
            var reader = ConexaoFactory.GetConexaoPaf().Executar($"SELECT * FROM EN0670 WHERE A0670_01 = {codigoIbge}");

            // When no row matches, the connection is closed before throwing, so the next Abrir
            // starts from a closed connection.
            if (!reader.Read())
            {
                ConexaoFactory.GetConexaoPaf().Fechar();
                throw new InexistenteException("Registro não encontrado");
            }

            var cidade = CarregarCidadeReader(reader);
            ConexaoFactory.GetConexaoPaf().Fechar();

            return cidade;
        }

        public List<Cidade> Listar(string nome, string uf)
        {
            // A blank name becomes "", which makes the pattern "%%" and matches every name. For
            // example, "sao" becomes "%SAO%" and is compared against the upper-cased column.
            nome = string.IsNullOrWhiteSpace(nome) ? "" : nome.ToUpper();

            var parametros = new Dictionary<string, object>();
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("SELECT * ");
            sb.AppendLine("FROM EN0670 ");
            sb.AppendLine("WHERE UPPER(A0670_02) LIKE @nome ");
            parametros.Add("@nome", $"%{nome}%");
            if(!string.IsNullOrWhiteSpace(uf))
            {
                // The state filter is added only when uf is given. uf is bound as passed and
                // compared to the upper-cased column, so callers need to pass it in upper case for
                // it to match.
                sb.AppendLine("AND UPPER(A0670_03) = @uf");
                parametros.Add("@uf", uf);
            }

            var cidades = new List<Cidade>();

            ConexaoFactory.GetConexaoPaf().Abrir();

            var reader = ConexaoFactory.GetConexaoPaf().Executar(sb.ToString(), parametros);
            while (reader.Read())
            {
                cidades.Add(CarregarCidadeReader(reader));
            }

            ConexaoFactory.GetConexaoPaf().Fechar();
            return cidades;
        }

        private Cidade CarregarCidadeReader(DbDataReader reader)
        {
            var cidade = new Cidade()
            {
                codigoIbge = Convert.ToInt32(reader["A0670_01"]),
                nome = reader["A0670_02"].ToString(),
                uf = reader["A0670_03"].ToString()
            };
            return cidade;
        }
    }
}
