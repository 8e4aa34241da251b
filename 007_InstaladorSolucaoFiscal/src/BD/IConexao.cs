/*
 * Contract for opening, querying, running statements on and closing a database connection.
 */
using System.Data.Common;

namespace InstaladorSolucaoFiscal.BD
{
    public interface IConexao
    {
        void Abrir();

        void Fechar();

        DbDataReader Executar(string query);

        void Salvar(string query);
    }
}
