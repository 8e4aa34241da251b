/*
 * Shared constants: response codes, convention letters, the single PDV number, flag letters,
 * fiscal document model numbers, the Firebird error codes checked by ConexaoFirebird.Abrir, and
 * the numeric ids of the parameter-table rows the services read and write. The date formats are
 * used with DateTime.ToString.
 */
namespace Configurador.Utils
{
    public static class Constantes
    {
        /// <summary>
        /// RetornoLicenca.ValidarAtualizacao compares its id against COD_SUCESSO.
        /// </summary>
        public const int COD_SUCESSO = 1;
        public const int COD_ERRO = 2;

        public const string MODELO_ID_BRASIL = "SERVICE";

        /// <summary>
        /// One-letter convention codes. LicencaService stores CONVENIO_NFE under PAR_CONVENIO.
        /// </summary>
        public const string CONVENIO_NFE = "N";
        public const string CONVENIO_NFCE = "C";
        public const string CONVENIO_SAT = "S";

        public const int NUMERO_PDV = 1;

        /// <summary>
        /// Boolean parameters are stored as these letters, and any value other than FLAG_SIM reads
        /// as false.
        /// </summary>
        public const string FLAG_SIM = "S";
        public const string FLAG_NAO = "N";

        public const int MODELO_NFE = 55;
        public const int MODELO_NFCE = 65;
        public const int MODELO_SAT = 59;

        /// <summary>
        /// ConexaoFirebird.Abrir compares these with FbException.ErrorCode to choose the message it
        /// throws.
        /// </summary>
        public const int COD_EX_USUARIO_SENHA_INVALIDOS_FIREBIRD = 335544472;
        public const int COD_EX_CAMINHO_BANCO_INVALIDO_FIREBIRD = 335544375;

        /// <summary>
        /// Each PAR_ value is the A0600_01 key of one row in EN0600. Ids must stay unique, because
        /// DaoParametro chooses between UPDATE and INSERT by looking the id up.
        /// </summary>
        public const int PAR_CNPJ = 19;
        public const int PAR_INSCRICAO_ESTADUAL = 20;
        public const int PAR_NUMERO_SENQUENCIAL_ECF = 23;
        public const int PAR_RAZAO_SOCIAL = 25;
        public const int PAR_NOME_MUNICIPIO = 26;
        public const int PAR_UF = 27;
        public const int PAR_LOGRADOURO = 29;
        public const int PAR_NUMERO_EMPRESA = 30;
        public const int PAR_COMPLEMENTO_ENDERECO = 31;
        public const int PAR_BAIRRO = 32;
        public const int PAR_CEP = 33;
        public const int PAR_TELEFONE_CONTATO = 35;
        public const int PAR_INSCRICAO_MUNICIPAL = 38;
        public const int PAR_DATA_EXPIRACAO_LICENCA = 40;
        public const int PAR_ECF_NUMERO_SERIE = 41;
        public const int PAR_LABEL_COMPLEMENTO1 = 47;
        public const int PAR_LABEL_COMPLEMENTO2 = 48;
        public const int PAR_LABEL_COMPLEMENTO3 = 49;
        public const int PAR_TABELAS_PRECO = 50;
        public const int PAR_TABELA_PRECO_PADRAO = 51;
        public const int PAR_NUMERO_CONCENTRADOR = 52;
        public const int PAR_EMAIL_CONTATO = 61;
        public const int PAR_LABEL_CODIGO_PRODUTO = 67;
        public const int PAR_UTILIZA_DESCONTO_NO_ITEM = 96;
        public const int PAR_CODIGO_IBGE_MUNICIPIO = 103;
        public const int PAR_UTILIZAR_LOG_NFE = 117;
        public const int PAR_CONVENIO = 129;
        public const int PAR_VERSAO_LAYOUT = 139;
        public const int PAR_UTILIZA_DESCONTO_PERCENTUAL = 142;
        public const int PAR_OBRIGATORIO_REFERENCIA_VINCULADA = 190;
        public const int PAR_UTILIZA_WSOPAF = 253;
        public const int PAR_IE_SUBSTITUTO_TRIBUTARIO = 276;
        public const int PAR_NOME_FANTASIA = 277;
        public const int PAR_CNAE = 278;
        public const int PAR_REGIME_TRIBUTARIO = 279;
        public const int PAR_UTILIZA_DAV = 300;
        public const int PAR_UTILIZA_PRE_VENDA = 303;
        public const int PAR_UTILIZA_INTEGRACAO_WEB = 340;
        public const int PAR_UTILIZA_GESTAO = 373;
        public const int PAR_EXIGE_PERMISSAO_NFE = 374;
        public const int PAR_EXIGE_PERMISSAO_OGESTAO = 375;
        public const int PAR_EXIGE_PERMISSAO_PARAMETROS_NFE = 376;
        public const int PAR_INSCRICAO_SUFRAMA = 1011;

        /// <summary>
        /// PAR_LICENCA_CRIPTOGRAFADA holds the encrypted license text written by LicencaService.
        /// </summary>
        public const int PAR_LICENCA_CRIPTOGRAFADA = 3000;
        public const int PAR_DATA_HORA_INSTALACAO = 3001;

        /// <summary>
        /// FMT_DATA_BR gives day/month/year separated by slashes, and FMT_DATA_EUA gives
        /// year_month_day separated by underscores.
        /// </summary>
        public const string FMT_DATA_BR = "dd/MM/yyyy";
        public const string FMT_DATA_EUA = "yyyy_MM_dd";
    }
}
