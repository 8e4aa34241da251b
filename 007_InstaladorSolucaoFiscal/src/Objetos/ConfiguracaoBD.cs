namespace InstaladorSolucaoFiscal.Objetos
{
    /// <summary>
    /// Dados de conexão de um banco (Firebird do OPaf ou PostgreSQL do manager); diretorio é a pasta de
    /// instalação do servidor.
    /// </summary>
    public class ConfiguracaoBD
    {
        public string diretorio { get; set; }
        public string usuario { get; set; }
        public string senha { get; set; }
        public int porta { get; set; }

        public ConfiguracaoBD(string diretorio, string usuario, string senha, int porta)
        {
            this.diretorio = diretorio;
            this.usuario = usuario;
            this.senha = senha;
            this.porta = porta;
        }
    }
}
