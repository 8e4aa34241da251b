/*
 * User-facing Portuguese messages kept as constants. ConexaoFirebird.Abrir throws
 * MSG_ERRO_DADOS_INVALIDOS_BD and MSG_ERRO_CAMINHO_INVALIDO_BD_OPAF as exception message text.
 */
namespace Configurador.Utils
{
    public static class Mensagem
    {
        public const string MSG_ERRO_BACKUP_MANAGER = "Não foi possível realizar o backup do banco do Manager";

        /// <summary>
        /// Messages for failures while updating application files.
        /// </summary>
        public const string MSG_ERRO_MOVER_ARQUIVOS_SELNEVEX = "Não foi possível atualizar os arquivos do SelneVex";
        public const string MSG_ERRO_MOVER_ARQUIVOS_DRABETO = "Não foi possível atualizar os arquivos do DrabeTo";

        /// <summary>
        /// Messages for the database connection and for required fields. The user, password,
        /// directory and port messages each name the field that was left empty.
        /// </summary>
        public const string MSG_ERRO_DADOS_INVALIDOS_BD = "Dados para conexão inválidos!";
        public const string MSG_ERRO_CAMINHO_INVALIDO_BD_OPAF = "Caminho do banco de dados do OPAF inválido!";
        public const string MSG_ERRO_USUARIO_NAO_INFORMADO = "Usuário não informado!";
        public const string MSG_ERRO_SENHA_NAO_INFORMADA = "Senha não informada!";
        public const string MSG_ERRO_DIRETORIO_NAO_INFORMADO = "Diretório não informado!";
        public const string MSG_ERRO_PORTA_NAO_INFORMADA = "Porta não informada!";

        /// <summary>
        /// Messages that block an update or an installation, such as no module selected or a
        /// database version that differs from the application.
        /// </summary>
        public const string MSG_ERRO_NENHUM_MODULO_SELECIONADO = "Senhuma aplicação selecionada para atualização!";
        public const string MSG_ERRO_CONVENIO_ECF = "Atualização não permitida. O sistema OPaf instalado é PAF-ECF.";
        public const string MSG_ERRO_EMPRESA_SEM_PDV = "Empresa não possui PDV(s) cadastrado(s)!";
        public const string MSG_ERRO_VERSAO_BD_DIFERE_APP = "A versão do banco do Opaf difere da aplicação!";
        public const string MSG_ERRO_DIRETORIO_INSTALACAO_INVALIDO = "Diretório inválido para instalação dos aplicativos!";

        /// <summary>
        /// Format strings whose {0} and {1} are filled by string.Format, for example with the
        /// license CNPJ and then the company CNPJ.
        /// </summary>
        public const string MSG_ERRO_LICENCA_DIVERGENCIA_CNPJ = "CNPJ {0} da licença diverge do CNPJ {1} da empresa";
        public const string MSG_ERRO_LICENCA_DIVERGENCIA_PDV = "PDV {0} da licença inválido";
        public const string MSG_ERRO_CONVENIO_INVALIDO = "Convênio na licença divergente de NF-e!";

        /// <summary>
        /// Results of checking the license service connection.
        /// </summary>
        public const string MSG_STATUS_OK_WS_LICENCA = "Status OK!";
        public const string MSG_ERRO_CONEXAO_WS_LICENCA = "Falha realizar comunicação com o serviço de atualização de licenças!";

        public const string MSG_SUCESSO_CONEXAO_WS_LICENCA = "Serviço de atualização de licenças ativo!";

        /// <summary>
        /// Messages for an empty or repeated price table name.
        /// </summary>
        public const string MSG_ERRO_TABELA_PRECO_NAO_INFORMADA = "Tabela de preço não informada";
        public const string MSG_ERRO_TABELA_PRECO_JA_CADASTRADA = "Tabela de preço já cadastrada";

        /// <summary>
        /// Success confirmations.
        /// </summary>
        public const string MSG_SUCC_LICENCA_ATUALIZADA = "Licença atualizada com sucesso.";
        public const string MSG_SUCC_CONEXAO_REALIZADA = "Conexão realizada com sucesso.";
    }
}
