/*
 * Holds one shared PostgreSQL connection and one shared Firebird connection in static fields, and
 * builds the connection strings for them. Each CriarConexao overload replaces the matching field,
 * and each getter returns whatever was stored last, which is null before the first call.
 */
namespace InstaladorSolucaoFiscal.BD
{
    public static class ConexaoFactory
    {
        private static ConexaoPostgres conexaoManager;
        private static ConexaoFirebird conexaoPaf;

        public static ConexaoPostgres GetConexaoManager()
        {
            return conexaoManager;

        }

        public static ConexaoFirebird GetConexaoPaf()
        {
            return conexaoPaf;
        }

        public static void CriarConexao(string usuario, string senha, int porta, string caminhoInstalacao, bool bancoManager)
        {
            conexaoManager = new ConexaoPostgres(usuario, senha, porta, caminhoInstalacao, bancoManager);
        }

        public static void CriarConexao(string usuario, string senha, string caminhoBanco)
        {
            conexaoPaf = new ConexaoFirebird(GetStringConexaoPaf(usuario, senha, caminhoBanco), caminhoBanco);
        }

        public static string GetStringConexaoPostgres(string usuario, string senha, int porta, bool bancoManager)
        {
            string banco = bancoManager ? "BDEvleVia" : "postgres";

            return "Server=127.0.0.1;port=" + porta +";Database=" + banco +";User Id="+ usuario + ";Password=" + senha +"; Timeout=60; CommandTimeout=60;";
        }

        private static string GetStringConexaoPaf(string usuario, string senha, string caminhoBanco)
        {
            return "User=" + usuario + "; " +
                    "Password=" + senha + "; " +
                    "Database=" + caminhoBanco + "; " +
                    "DataSource=127.0.0.1;" +
                    "Dialect=3";
        }

    }
}
