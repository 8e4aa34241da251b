/*
 * Contract for opening, querying, writing to and closing a database connection.
 */
using System.Data.Common;

namespace Configurador.BD
{
    public interface IConexao
    {
        void Abrir();
        void Fechar();
        DbDataReader Executar(string query);
        void Salvar(string query);
    }
}
