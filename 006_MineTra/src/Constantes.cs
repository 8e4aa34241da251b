/*
 * Holds the program's fixed values as compile-time constants. These are integer return codes from
 * -1 to 194, short letter and number codes for stored states, parameter identifiers, field lengths
 * and print widths, fiscal document codes, date format patterns and command file names. Nothing
 * here runs or keeps state, and every member is a public const on one static class, so callers
 * read them as Constantes.NAME with no instance. Many groups reuse the same letter or number with
 * a different meaning, so a value only means something next to the constant it is compared
 * against.
 */
namespace MineTra
{
    /// <summary>
    /// Each const value is copied into the calling code when that code is compiled. After changing
    /// a value, every assembly that uses it must be rebuilt, or it keeps the old number or text.
    /// Being static, the class cannot be instantiated or inherited.
    /// </summary>
    public static class Constantes
    {
        #region Integrações  

        public const string ID_BRASIL_CNPJ = "00000000000000";
        public const string ID_BRASIL_CONTATO = "Fulano de Tal";
        public const string ID_BRASIL_EMAIL = "contato@empresa.example";
        public const string ID_BRASIL_TELEFONE = "0000000000";

        #endregion

        #region Códigos de Retorno

        /// <summary>
        /// Return codes run without gaps from -1 to 194. -1 is an exception, 0 a generic error and
        /// 1 success, and each value from 2 up names one specific outcome. A new code should take
        /// the next unused number, 195, because reusing a value makes two outcomes look the same to
        /// any caller comparing integers.
        /// </summary>
        public const int COD_EXCECAO = -1;
        public const int COD_ERRO = 0;
        public const int COD_SUCESSO = 1;
        public const int COD_TIPO_SOLUCAO_INVALIDA = 2;
        public const int COD_NENHUMA_EMPRESA_CADASTRADA = 3;
        public const int COD_NUMERO_PDV_INVALIDO = 4;
        public const int COD_FECHAMENTO_PENDENTE = 5;
        public const int COD_VENDA_ABERTA = 6;
        public const int COD_MOVIMENTO_DIARIO_ABERTO = 7;
        public const int COD_MOVIMENTO_DIARIO_JA_FECHADO = 8;
        public const int COD_ALIQUOTA_JA_CADASTRADA = 9;
        public const int COD_FORMA_PAGAMENTO_JA_CADASTRADA = 10;
        public const int COD_RELATORIO_GERENCIAL_JA_CADASTRADO = 11;
        public const int COD_TOTALIZADOR_NAO_FISCAL_JA_CADASTRADO = 12;
        public const int COD_TIPO_ALIQUOTA_NAO_INFORMADA = 13;
        public const int COD_FORMA_PAGAMENTO_DESCRICAO_NAO_INFORMADA = 14;
        public const int COD_RELATORIO_GERENCIAL_NAO_INFORMADO = 15;
        public const int COD_TOTALIZADOR_NAO_FISCAL_DESCRICAO_NAO_INFORMADA = 16;
        public const int COD_MOVIMENTO_DIARIO_NAO_ABERTO = 17;
        /// <summary>
        /// Codes 18 to 21 have counterparts by name among the STATUS_VENDA_ letters in the ID_VENDA
        /// region. These are ints and those are strings, so a value from one group cannot be
        /// compared directly with the other.
        /// </summary>
        public const int COD_VENDA_CONCLUIDA = 18;
        public const int COD_ITEM_VENDIDO = 19;
        public const int COD_VENDA_SUBTOTALIZADA = 20;
        public const int COD_PAGAMENTO_EFETUADO = 21;
        public const int COD_VENDA_NAO_ABERTA = 22;
        public const int COD_STATUS_VENDA_DIFERENTE_ABERTO_VENDIDO = 23;
        public const int COD_ERRO_OBTER_NUMERO_SERIE = 24;
        public const int COD_ERRO_CANCELAR_VENDA = 25;
        public const int COD_ERRO_OBTER_VERSAO_SOFTWARE_BASICO = 26;
        public const int COD_STATUS_VENDA_DIFERENTE_VENDIDO = 27;
        public const int COD_VENDA_SEM_ITENS = 28;
        public const int COD_ERRO_OBTER_DATA_HORA_ATUAL = 29;
        public const int COD_STATUS_VENDA_DIFERENTE_SUBTOTALIZADO = 30;
        public const int COD_EQUIPAMENTO_NAO_ENCONTRADO = 31;
        public const int COD_STATUS_PAGAMENTO_NAO_EFETUADO = 32;
        public const int COD_FORMA_PAGAMENTO_NAO_ENCONTRADA = 33;
        public const int COD_VENDA_PAGAMENTO_FINALIZADO = 34;
        public const int COD_FORMA_PAGAMENTO_TROCO_NAO_ENCONTRADO = 35;
        public const int COD_NENHUMA_VENDA_ENCONTRADA = 36;
        public const int COD_ITEM_ENCONTRADO = 37;
        public const int COD_ITEM_JA_CANCELADO = 38;
        public const int COD_VENDA_CANCELADA = 39;
        public const int COD_ERRO_TRANSMITIR_VENDA = 40;
        public const int COD_VENDA_PAGAMENTO_CONCLUIDO = 41;
        public const int COD_ITEM_CODIGO_NAO_INFORMADO = 42;
        public const int COD_ERRO_CARREGAR_DADOS_VENDA = 43;
        public const int COD_FORMA_PAGAMENTO_TIPO_INVALIDO = 44;
        public const int COD_TIPO_FORMA_PAGAMENTO_INVALIDO = 45;
        public const int COD_FORMA_PAGAMENTO_INVALIDA = 46;
        public const int COD_CPF_CNPJ_INVALIDO = 47;
        public const int COD_NOME_RAZAO_NAO_INFORMADO = 48;
        public const int COD_FORMA_PAGAMENTO_VALOR_INVALIDO = 49;
        public const int COD_ACRESCIMO_INVALIDO = 50;
        public const int COD_DESCONTO_INVALIDO = 51;
        public const int COD_ITEM_DESCRICAO_NAO_INFORMADA = 52;
        public const int COD_ITEM_CFOP_INVALIDO = 53;
        public const int COD_ITEM_UNIDADE_NAO_INFORMADA = 54;
        public const int COD_ITEM_QUANTIDADE_INVALIDA = 55;
        public const int COD_ITEM_VALOR_UNITARIO_INVALIDO = 56;
        public const int COD_ITEM_VALOR_OUTRAS_DESPESAS_INVALIDO = 57;
        public const int COD_ITEM_REGRA_CALCULO_INVALIDA = 58;
        public const int COD_ITEM_TRIBUTACAO_ICMS_NAO_INFORMADA = 59;
        public const int COD_ITEM_TRIBUTACAO_COFINS_NAO_INFORMADA = 60;
        public const int COD_ITEM_TRIBUTACAO_PIS_NAO_INFORMADA = 61;
        public const int COD_ITEM_ICMS_CST_INVALIDA = 62;
        public const int COD_ITEM_COFINS_CST_INVALIDA = 63;
        public const int COD_ITEM_PIS_CST_INVALIDA = 64;
        public const int COD_ITEM_ICMS_ALIQUOTA_INVALIDA = 65;
        public const int COD_ITEM_GTIN_INVALIDO = 66;
        public const int COD_ITEM_NAO_ENCONTRADO = 67;
        public const int COD_DOCUMENTO_DESCONTO_ACRESCIMO_INFORMADOS = 68;
        public const int COD_SERVICO_NFE_INATIVO = 69;
        public const int COD_VENDA_10K_SEM_CLIENTE = 70;
        public const int COD_ITEM_NCM_NAO_INFORMADO = 71;
        public const int COD_ENDERECO_LOGRADOURO_INVALIDO = 72;
        public const int COD_ENDERECO_NUMERO_INVALIDO = 73;
        public const int COD_ENDERECO_BAIRRO_INVALIDO = 74;
        public const int COD_ITEM_ORIGEM_INVALIDA = 75;
        public const int COD_IBGE_MUNICIPIO_INVALIDO = 76;
        public const int COD_IDENTIFICACAO_IE_INVALIDO = 77;
        public const int COD_ERRO_CANCELAR_NFCE = 78;
        public const int COD_PDV_SEM_SERIE_NAO_CADASTRADA = 79;
        public const int COD_STATUS_INVALIDO_REENVIO = 80;
        public const int COD_NUMERO_SERIE_INVALIDO = 81;
        public const int COD_NUMERO_DOCUMETNO_INVALIDO = 82;
        public const int COD_FORMA_EMISSAO_DIFERE_NORMAL = 83;
        public const int COD_LICENCA_EXPIRADA = 84;
        public const int COD_STATUS_INVALIDO_CANCELAMENTO = 85;
        public const int COD_EMAIL_NAO_ENVIADO = 86;
        public const int COD_CERTIFICADO_INEXISTENTE_REPOSITORIO = 87;
        public const int COD_LICENCA_DIVERGENCIA_PDV = 88;
        public const int COD_LICENCA_VERSAO_APP_INVALIDA = 89;
        public const int COD_LICENCA_DIVERGENCIA_EMPRESA = 90;
        public const int COD_LICENCA_INVALIDA = 91;
        public const int COD_EMAIL_SERVIDOR_SMTP_NAO_DEFINIDO = 92;
        public const int COD_EMAIL_PORTA_NAO_DEFINIDA = 93;
        public const int COD_EMAIL_FALHA_COMUNICACAO = 94;
        public const int COD_EMAIL_USUARIO_NAO_DEFINIDO = 95;
        public const int COD_EMAIL_SENHA_NAO_DEFINIDO = 96;
        public const int COD_MOVIMENTO_DIARIO_NAO_ENCONTRADO = 97;
        public const int COD_CONTINGENCIA_NAO_PERMITIDO = 98;
        public const int COD_SERVICO_INDISPONIVEL = 99;
        public const int COD_IMPRESSORA_NAO_CADASTRADA = 100;
        public const int COD_STATUS_INVALIDO_REIMPRESSAO = 101;
        public const int COD_SAT_NAO_INUTILIZA = 102;
        public const int COD_PROBLEMA_INUTILIZA_NOTAS = 103;
        public const int COD_ARQUIVO_CONFIGURACAO_INEXISTENTE = 104;
        public const int COD_VENDA_INUTILIZADA = 105;
        public const int COD_CONFIGURACOES_EMAIL_NAO_CADASTRADAS = 106;
        public const int COD_EMAIL_NAO_INFORMADO = 107;
        public const int COD_XML_VENDA_NAO_ENCONTRADO = 108;
        public const int COD_FAIXA_JA_INUTILIZADA = 109;
        public const int COD_GRUPO_DADOS_VENDA_NAO_INFORMADO = 110;
        public const int COD_ITENS_INCONSISTENCIAS = 111;
        public const int COD_FALHA_REALIZAR_ASSINATURA_XML = 112;
        public const int COD_CERTIFICADO_NAO_DEFINIDO = 113;
        public const int COD_CONFIGURACOES_SERVICO_NFCE_NAO_DEFINIDO = 114;
        public const int COD_ARQUIVOS_CONTINGENCIA_NAO_ENCONTRADOS = 115;
        public const int COD_FORMA_PAGAMENTO_CARTAO_INVALIDA = 116;
        public const int COD_TAMANHO_TOKEN_INVALIDO = 117;
        public const int COD_VENDA_EM_CONTINGENCIA_NAO_AUTORIZADA = 118;
        public const int COD_CERTIFICADO_EXPIRADO = 119;
        public const int COD_CERTIFICADO_NAO_INSTALADO = 120;
        public const int COD_ENTRADA_CONTINGENCIA_NAO_PERMITIDA = 121;
        public const int COD_OPCAO_NAO_DISPONIVEL_PARA_TIPO_SOLUCAO = 122;
        public const int COD_SERVICO_PRINTER_NAO_INICIADO = 123;
        public const int COD_VERSAO_APLICACAO_NAO_DEFINIDA = 124;
        public const int COD_VERSAO_APLICACAO_DIVERGE_BD = 125;
        public const int COD_FALHA_IMPRESSAO = 126;
        public const int COD_NFE_ERRO_VALIDACAO = 127;
        public const int COD_REABERTURA_MOVIMENTO_NAO_PERMITIDO = 128;
        public const int COD_STATUS_INVALIDO_RESOLVER = 129;
        public const int COD_SAT_NAO_RESOLVE = 130;
        public const int COD_FALHA_OBTENCAO_DADOS_CERTIFICADO_A3 = 131;
        public const int COD_CERTIFICADO_MANAGER_NAO_ENCONTRADO = 132;
        public const int COD_CERTIFICADO_SEM_DATA_EXPIRACAO = 133;
        public const int COD_STATUS_INVALIDO_ATUALIZACAO_CLIENTE = 134;
        public const int COD_CLIENTE_NAO_INFORMADO = 135;
        public const int COD_CEP_INVALIDO = 136;
        public const int COD_NOME_RAZAO_INVALIDO = 137;
        public const int COD_PDV_INATIVO = 138;
        public const int COD_TELEFONE_INVALIDO = 139;
        public const int COD_CNPJ_IGUAL_EMITENTE = 140;
        public const int COD_STATUS_INVALIDO_ATUALIZACAO_NCM = 141;
        public const int COD_FALHA_BACKUP_SELNEVEX = 142;
        public const int COD_IMPRESSAO_DANFE_CANCELAMENTO_NAO_HABILITADA = 143;
        public const int COD_INTEGRADOR_MFE_SEM_RETORNO = 144;
        public const int COD_INTEGRADOR_MFE_ERROS = 145;
        public const int COD_INTEGRADOR_MFE_ERRO_PAGAMENTO_NAO_PROCESSADO = 146;
        public const int COD_INTEGRADOR_MFE_PAGAMENTO_NSU_DIVERGENTE = 147;
        public const int COD_INTEGRADOR_MFE_PAGAMENTO_VALOR_DIVERGENTE = 148;
        public const int COD_DADOS_CARTAO_INVALIDO_ATUALIZACAO = 149;
        public const int COD_DADOS_POS_NAO_INFORMADOS = 150;
        public const int COD_POS_INVALIDO = 151;
        public const int COD_NFCE_OPERACAO_INVALIDA = 152;
        public const int COD_VENDA_NAO_ENCONTRADA = 153;
        public const int COD_VENDA_PENDENTE_REENVIO_PAGAMENTOS_MANUAIS = 154;
        public const int COD_VENDA_SEM_PAGAMENTOS_CARTAO_PENDENTE = 155;
        public const int COD_VENDA_SEM_PAGAMENTOS_MANUAIS = 156;
        public const int COD_INTEGRADOR_MFE_MODO_LOCAL = 157;
        public const int COD_DESCONTO_PROMOCIONAL_INVALIDO = 158;
        public const int COD_FALHA_EXCLUSAO_MOVIMENTO_DIARIO = 159;


        //Venda Eletrônica
        public const int COD_CNPJ_EMITENTE_DIFERENTE_ID_MANAGER = 160;
        /// <summary>
        /// The electronic sale codes continue the same numbering from 160 instead of restarting, so
        /// none of them collides with a general code above.
        /// </summary>
        public const int COD_CNPJ_EMITENTE_NAO_INFORMADO = 161;
        public const int COD_GRUPO_EMITENTE_NAO_INFORMADO = 162;
        public const int COD_GRUPO_DADOS_IDENTIFICACAO_DOCUMENTO = 163;
        public const int COD_GRUPO_ITENS_VENDA_NAO_INFORMADO = 164;
        public const int COD_GRUPO_FINANCEIRO_VENDA_NAO_INFORMADO = 165;
        public const int COD_GRUPO_DADOS_INUTILIZACAO_NAO_INFORMADO = 166;
        public const int COD_PDV_SEM_SERIE_PARA_MODELO_INFORMADO = 167;
        public const int COD_MODELO_DOCUMENTO_INVALIDO = 168;
        public const int COD_MODELO_INVALIDO_INUTILIZACAO = 169;
        public const int COD_CAMPO_OBRIGATORIO_NAO_INFORMADO = 170;
        public const int COD_CAMPO_TAMANHO_INFERIOR_MINIMO = 171;
        public const int COD_CAMPO_TAMANHO_SUPERIOR_MAXIMO = 172;
        public const int COD_CAMPO_NUMERIO_TIPO_INVALIDO = 173;
        public const int COD_SERIE_INFORMADA_DIFERENTE_CONFIGURADA_PDV = 174;
        public const int COD_ITENS_COM_ORDENACAO_DUPLICADA = 175;
        public const int COD_ITEM_ORDEM_INVALIDA = 176;
        public const int COD_TOTAL_FINANCEIRO_INFERIOR_TOTAL_VENDA = 177;
        public const int COD_TOTAL_FINANCEIRO_SUPERIOR_TOTAL_VENDA = 178;
        public const int COD_FORMA_PAGAMENTO_CODIGO_INVALIDO = 179;
        public const int COD_CAMPO_VALOR_INVALIDO = 180;
        public const int COD_CNPJ_INVALIDO_CREDENCIADORA_CARTAO = 181;
        public const int COD_BASE_CALCULO_INVALIDA = 182;
        public const int COD_MODALIDADE_BASE_CALCULO_INVALIDA = 183;
        public const int COD_FINANCEIRO_MULTIPLAS_FORMA_TROCO = 184;
        public const int COD_GRUPO_DADOS_TOTAIS = 185;
        public const int COD_GRUPO_DADOS_CANCELAMENTO_DOCUMENTO = 186;
        public const int COD_DOCUMENTO_NAO_ENCONTRADA_PARA_CHAVE_INFORMADA = 187;
        public const int COD_GRUPO_DADOS_INUTILIZACAO_DOCUMENTO = 188;
        public const int COD_INTERVALO_INUTILIZACAO_INVALIDO = 189;
        public const int COD_GRUPO_DADOS_IMPRESSAO_DOCUMENTO = 190;

        //CFE Complementar
        public const int COD_CHAVE_AUTORIZACAO_NAO_INFORMADA = 191;
        /// <summary>
        /// The complementary CFe codes take 191 to 194 after the electronic sale group ends at 190.
        /// 194 is the highest return code in the class.
        /// </summary>
        public const int COD_GRUPO_DADOS_CFE_COMPLEMENTAR_NAO_INFORMADO = 192;
        public const int COD_GRUPO_ITENS_CFE_COMPLEMENTAR_NAO_INFORMADO = 193;
        public const int COD_CFE_COMPLEMENTAR_CANCELADO = 194;



        #endregion

        #region Modelos de Negócio

        /// <summary>
        /// Two different boolean encodings exist side by side: S/N here and 1/0 in BOOL_STRING_TRUE
        /// and BOOL_STRING_FALSE. Writing one kind and testing for the other never matches. The
        /// letter S also means subtotalized sale, sale without status and SAT agreement in other
        /// groups.
        /// </summary>
        public const string FLAG_SIM = "S";
        public const string FLAG_NAO = "N";

        #region Tabela ID_PARAMETRO_PDV
        /// <summary>
        /// Parameter identifiers run from 1 to 18 with no gaps, so a new parameter takes 19. A
        /// duplicated identifier would make two parameters read the same row.
        /// </summary>
        public const int PARAMETRO_NUMERO_PDV_CONCENTRADOR = 1;
        public const int PARAMETRO_DIRETORIO_CONTABILISTA = 2;
        public const int PARAMETRO_EMAIL_CONTABILISTA = 3;
        public const int PARAMETRO_CLIENTE_GERENCIAL = 4;
        public const int PARAMETRO_VERSAO_APLICACAO = 5;
        public const int PARAMETRO_IMPRIMIR_FECHAMENTO_DIA = 6;
        public const int PARAMETRO_IMPRIMIR_SAIDA_OPERADOR = 7;
        public const int PARAMETRO_IMPRIMIR_SANGRIA = 8;
        public const int PARAMETRO_IMPRIMIR_SUPRIMENTO = 9;
        public const int PARAMETRO_IMPRIMIR_VENDA_OPCIONAL = 10;
        public const int PARAMETRO_VENDA_SEM_CONTROLE_CAIXA = 11;
        public const int PARAMETRO_EMAIL_COPIA = 12;
        public const int PARAMETRO_IMPRIMIR_DANFE_CANCELAMENTO = 13;
        public const int PARAMETRO_ATUALIZACAO_AUTOMATICA_LICENCA = 14;
        public const int PARAMETRO_FORMATAR_IE = 15;
        public const int PARAMETRO_CSRT_REALIZAR_ENVIO = 16;
        public const int PARAMETRO_CSRT_CODIGO = 17;
        public const int PARAMETRO_CSRT_IDENTIFICADOR = 18;
        #endregion

        /// <summary>
        /// String == in C# is ordinal and case-sensitive, so a stored "sat" or "Sat" does not equal
        /// this value.
        /// </summary>
        public const string TIPO_SOLUCAO_SAT = "SAT";

        public const int PDV_NAO_UTILIZADO = 0;

        public const string BOOL_STRING_TRUE = "1";
        public const string BOOL_STRING_FALSE = "0";

        /// <summary>
        /// Four digits cap PDV numbers at 9999. If a number is padded to this width, 12 becomes
        /// 0012.
        /// </summary>
        public const int NUMERO_DIGITOS_PDV = 4;

        /// <summary>
        /// The two letters tell rounding apart from truncation of a computed amount. With two
        /// decimals, 4.9995 becomes 5.00 under A and 4.99 under T.
        /// </summary>
        public const string IAT_ARREDONDAMENTO = "A";
        public const string IAT_TRUNCAMENTO = "T";

        /// <summary>
        /// A CFOP has exactly four digits, so this is an exact length rather than a maximum.
        /// </summary>
        public const int TAMANHO_CFOP = 4;

        /// <summary>
        /// This status is an int, while the status codes under Tomada de Decisão are strings such
        /// as "100". Comparing it with one of those needs a conversion first.
        /// </summary>
        public const int COD_STATUS_SERVICO_OPERANTE = 107;

        /// <summary>
        /// The three agreement letters are distinct from each other. S here has nothing to do with
        /// FLAG_SIM or STATUS_VENDA_SUBTOTALIZADO.
        /// </summary>
        public const string CONVENIO_NFE = "N";
        public const string CONVENIO_NFCE = "C";
        public const string CONVENIO_SAT = "S";

        /// <summary>
        /// An ordinal equality test against this text only matches when case, spacing and the
        /// exclamation mark are identical.
        /// </summary>
        public const string STATUS_OK_WS_LICENCA = "Status OK!";

        /// <summary>
        /// Line widths in characters for each printer family. Daruma DR800 and Elgin/Epson share
        /// 64, and the brand name strings in the IMPRESSAO region are uppercase.
        /// </summary>
        public const int NUMERO_COLUNAS_BEMATECH = 67;
        public const int NUMERO_COLUNAS_DARUMA_MINI = 57;
        public const int NUMERO_COLUNAS_DARUMA_DR800 = 64;
        public const int NUMERO_COLUNAS_ELGIN_EPSON = 64;

        /// <summary>
        /// The card capture modes are the strings "1" and "2", not ints, so they compare only
        /// against text.
        /// </summary>
        public const string FORMA_CARTAO_TEF = "1";
        public const string FORMA_CARTAO_POS = "2";

        public const int NUMERO_REGISTROS_COMPRESSAO = 20;

        public const string SERVICO_PRINTER = "DrabeTo";

        /// <summary>
        /// These are the fiscal document model numbers: 55 for NF-e, 65 for NFC-e and 59 for SAT
        /// CF-e. In a 44-digit access key the model sits at positions 21 and 22.
        /// </summary>
        public const int MODELO_NFE = 55;
        public const int MODELO_NFCE = 65;
        public const int MODELO_SAT = 59;

        /// <summary>
        /// These are bracketed tokens, and as literals they only match text that has the same
        /// brackets and uppercase letters.
        /// </summary>
        public const string CHAVE_EMAIL_NUMERO_NOTA = "[NUMERO]";
        public const string CHAVE_EMAIL_EMITENTE_NOTA = "[EMITENTE]";

        //Base de Cálculo do ICMS Normal (ICMS00, ICMS10, ICMS20 e ICMS70)
        public const int MOD_BC_MARGEM_VALOR_AGREGADO = 0;
        /// <summary>
        /// The normal ICMS base modes run 0 to 3 and the ST modes below run 0 to 5, so the same
        /// integer names a different mode in each group. For example, 0 is margin of added value
        /// here but maximum suggested price for ST.
        /// </summary>
        public const int MOD_BC_PAUTA = 1;
        public const int MOD_BC_PRECO_TABELADO_MAX = 2;
        public const int MOD_BC_VALOR_OPERACAO = 3;

        //Base de Cálculo do ICMS ST
        public const int MOD_BC_ST_PRECO_TAB_MAX_SUGERIDO = 0;
        /// <summary>
        /// In the ST numbering, margin of added value is 4 rather than 0, and pauta is 5 rather
        /// than 1.
        /// </summary>
        public const int MOD_BC_ST_LISTA_NEGATIVA = 1;
        public const int MOD_BC_ST_LISTA_POSITIVA = 2;
        public const int MOD_BC_ST_LISTA_NEUTRA = 3;
        public const int MOD_BC_ST_MARGEM_VALOR_AGREGADO = 4;
        public const int MOD_BC_ST_PAUTA = 5;

        //Códigos de exceção para violação de restrição ao banco de dados
        public const string COD_EX_VIOLACAO_CHAVE_ESTRANGEIRA = "23503";
        /// <summary>
        /// These are SQLSTATE codes of class 23, integrity constraint violations: 23503 is a
        /// foreign key violation and 23505 a unique constraint violation. They are strings because
        /// SQLSTATE is a five-character text code, so they compare directly with the code a
        /// database driver reports.
        /// </summary>
        public const string COD_EX_VIOLACAO_UNICIDADE = "23505";

        #region Tabela ID_EMISSAO

        /// <summary>
        /// Each emission kind is a two-letter uppercase code, and all five are distinct.
        /// </summary>
        public const string EMISSAO_ABERTURA_DIA = "AD";
        public const string EMISSAO_SANGRIA = "SG";
        public const string EMISSAO_SUPRIMENTO = "SP";
        public const string EMISSAO_REDUCAO = "RZ";
        public const string EMISSAO_RELATORIO_GERENCIAL = "RG";

        #endregion

        #region Tabela ID_VENDA

        /// <summary>
        /// All seven sale statuses are distinct single uppercase letters, so one stored character
        /// identifies the state of a sale.
        /// </summary>
        public const string STATUS_VENDA_ABERTA = "A"; //Venda em Andamento
        public const string STATUS_VENDA_CANCELADA = "C"; //Venda Cancelada
        public const string STATUS_VENDA_CONCLUIDA = "F"; //Venda concluída ("Finalizada"")
        public const string STATUS_VENDA_ITEM_VENDIDO = "V"; //Item Vendido
        public const string STATUS_VENDA_PAGAMENTO_EFETUADO = "P"; //Pagamento Efetuado Parcialmente
        public const string STATUS_VENDA_SUBTOTALIZADO = "S"; //Venda Subtotalizada
        public const string STATUS_VENDA_INUTILIZADA = "I"; //Venda Inutilizada

        #endregion

        #region Tabela ID_NFE_STATUS_RESPOSTA

        /// <summary>
        /// Only the authorized response letter is defined for this table. A is also the open-sale
        /// status and the authorized flag in other groups.
        /// </summary>
        public const string STATUS_SAT_AUTORIZADO = "A";

        #endregion

        #region Tabela ID_NFE_FLAG_AUTORIZACAO

        /// <summary>
        /// The six authorization flags are distinct letters. Contingency is T while C is cancelled,
        /// so the first letter of a word is not a reliable guide to the value.
        /// </summary>
        public const string FLAG_VENDA_AUTORIZADA = "A";
        public const string FLAG_VENDA_CANCELADA = "C";
        public const string FLAG_VENDA_CONTINGENCIA = "T";
        public const string FLAG_VENDA_INUTILIZADA = "I";
        public const string FLAG_VENDA_REJEITADA = "R";
        public const string FLAG_VENDA_SEM_STATUS = "S";

        #endregion

        #region Tabela ID_FORMA_PAGAMENTO

        /// <summary>
        /// The change entry is the int 0 as a payment method id, while FORMA_PAGAMENTO_TIPO_TROCO
        /// is the string "00" as a payment type. The two types cannot be compared directly.
        /// </summary>
        public const int ID_FORMA_PAGAMENTO_TROCO = 0;
        public const string TROCO = "TROCO";

        #endregion

        #region Cod Sucesso SAT

        /// <summary>
        /// SAT result codes are five-character strings: the first two digits match the operation
        /// and the last three give the result. For example, sale is 06 and cancellation is 07, with
        /// 000 for success, so 06000 is a successful sale. Leading zeros are part of the text.
        /// </summary>
        public const string SAT_COD_SUCESSO_ENVIO_VENDA = "06000";
        public const string SAT_COD_SUCESSO_CANCELAMENTO_VENDA = "07000";
        public const string SAT_COD_CFE_JA_CANCELADO = "07007";
        public const string SAT_COD_SUCESSO_ATIVACAO_SAT = "04000";
        public const string SAT_COD_SUCESSO_ATUALIZACAO_SOFTWARE = "14000";
        public const string SAT_COD_SUCESSO_BLOQUEIO_SAT = "16000";
        public const string SAT_COD_SUCESSO_DESBLOQUEIO_SAT = "17000";
        public const string SAT_COD_SUCESSO_CONSULTAR_ESTADO = "08000";
        public const string SAT_COD_SUCESSO_TROCAR_CONDIGO_ATIVACAO = "08000";
        public const string SAT_COD_SUCESSO_ASSOCIAR_ASSINATURA = "13000";
        public const string SAT_COD_SUCESSO_EXTRAIR_LOGS = "15000";
        public const string SAT_COD_SUCESSO_CONSULTAR_STATUS_OPERACIONAL = "10000";
        #endregion

        #region Cod Processamento SAT

        /// <summary>
        /// The processing codes use the same two-digit operation prefixes with 098 in place of 000.
        /// So 06098 pairs with the sale success 06000, and 07098 with the cancellation success
        /// 07000.
        /// </summary>
        public const string SAT_COD_SAT_PROCESSAMENTO_VENDA = "06098";
        public const string SAT_COD_SAT_PROCESSAMENTO_CANCELAMENTO = "07098";
        public const string SAT_COD_SAT_PROCESSAMENTO_CONSULTA = "08098";
        public const string SAT_COD_SAT_PROCESSAMENTO_CONSULTA_STATUS = "10098";
        #endregion

        #region Bematech testes etiqueta

        //MP 4000 TH	5
        //MP 4200 TH	7
        //MP 2500 TH	8
        #endregion

        public const int BEMATECH_MP_4000_TH = 5;
        public const int BEMATECH_MP_4200_TH = 7;
        public const int BEMATECH_MP_2500_TH = 8;
        #region - Tamanhos e constantes para a impressão de etiquetas -

        /// <summary>
        /// TAMANHO_MEIO_FOLHA below is the literal 33, half of 66, not computed from this value.
        /// Changing one does not change the other.
        /// </summary>
        public const int TAMANHO_FOLHA = 66;
                    
                    
        public const int TIPO_FONTE = 1;

        /// <summary>
        /// These are Windows line breaks, carriage return plus line feed. PULA_DUAS_LINHAS is this
        /// sequence twice, giving one blank line after the current one.
        /// </summary>
        public const string PROXIMA_LINHA = "\r\n";
        public const string PULA_DUAS_LINHAS = "\r\n\r\n";
        public const int TAMANHO_MEIO_FOLHA = 33;

        #endregion

        #region - Versao layouts NFC-e (Sat e Nfc-e)

        /// <summary>
        /// Versions are held as text so they are written exactly as shown. VERSAO_LAYOUT_SAT holds
        /// 0.08, while the names with suffixes keep 0.06 and 0.07 available.
        /// </summary>
        public const string VERSAO_LAYOUT_SAT_06 = "0.06";
        public const string VERSAO_LAYOUT_SAT_07 = "0.07";
        public const string VERSAO_LAYOUT_SAT = "0.08";
        #endregion

        #region - Dados Cabeçalho -


        #region - Tamanhos dos campos do cabeçalho -

        /// <summary>
        /// A CPF has 11 digits and a CNPJ 14, so the digit count alone tells the two documents
        /// apart.
        /// </summary>
        public const int TAMANHO_CPF = 11;
        public const int TAMANHO_CNPJ = 14;
        public const int TAMANHO_IE = 20;
        public const int TAMANHO_IM = 20;
        public const int TAMANHO_VALOR = 15;
        /// <summary>
        /// Money carries 2 decimals and quantities 3. So 1.250 units at 3.99 gives 4.9875, which
        /// needs bringing to 2 places: 4.99 by rounding, or 4.98 by truncation.
        /// </summary>
        public const int NUMERO_DECIMAIS_VALOR = 2;
        public const int NUMERO_DECIMAIS_QUANTIDADE = 3;
        public const int TAMANHO_MEIO_PAGAMENTO = 50;
        public const int TAMANHO_TROCO = 50;
        public const int TAMANHO_TEXTO_APROXIMADO_TRIBUTOS = 15;
        public const int TAMANHO_VALORES_APROXIMADO_TRIBUTOS = 15;
        public const int TAMANHO_TOTAIS = 50;

        public const int TAMANHO_NOME = 60;

        #endregion

        #region - Colunas Produto-

        /// <summary>
        /// The seven product column widths add up to 126 characters.
        /// </summary>
        public const int COLUNA_CODIGO_PRODUTO = 5;
        public const int COLUNA_DESCRICAO_PRODUTO = 55;
        public const int COLUNA_QUANTIDADE = 9;
        public const int COLUNA_UNIDADE = 10;
        public const int COLUNA_VALOR_UNITARIO = 15;
        public const int COLUNA_VALOR_TRIBUTOS = 17;
        public const int COLUNA_VALOR_ITEM = 15;

        #endregion

        #region - QrCode -
        public const int CENTRALIZA_QR_CODE_SAT = 140;
        public const int CENTRALIZA_QR_CODE_NFCE = 191;

        #region - codgio de barras -
        public const int CENTRALIZA_CODIGO_BARRAS = 10;
        #endregion

        #endregion

        #region - Pagamento -

        /// <summary>
        /// Payment types are two-character strings with leading zeros, so "01" differs from "1" in
        /// a string comparison. Codes between 05 and 10, 13 and 15, and 15 and 99 are not defined
        /// here.
        /// </summary>
        public const string FORMA_PAGAMENTO_TIPO_TROCO = "00";
        public const string FORMA_PAGAMENTO_TIPO_DINHEIRO = "01";
        public const string FORMA_PAGAMENTO_TIPO_CHEQUE = "02";
        public const string FORMA_PAGAMENTO_TIPO_CARTAO_CREDITO = "03";
        public const string FORMA_PAGAMENTO_TIPO_CARTAO_DEBITO = "04";
        public const string FORMA_PAGAMENTO_TIPO_CREDITO_LOJA = "05";
        public const string FORMA_PAGAMENTO_TIPO_VALE_ALIMENTACAO = "10";
        public const string FORMA_PAGAMENTO_TIPO_VALE_REFEICAO = "11";
        public const string FORMA_PAGAMENTO_TIPO_VALE_PRESENTE = "12";
        public const string FORMA_PAGAMENTO_TIPO_VALE_COMBUSTIVEL = "13";
        public const string FORMA_PAGAMENTO_TIPO_BOLETO = "15";
        public const string FORMA_PAGAMENTO_TIPO_OUTROS = "99";
        /// <summary>
        /// Card operator codes also use two digits with leading zeros. "99" appears both here and
        /// as FORMA_PAGAMENTO_TIPO_OUTROS, with a different meaning in each group.
        /// </summary>
        public const string COD_OPERADORA_VISA = "01";
        public const string COD_OPERADORA_MASTERCARD = "02";
        public const string COD_OPERADORA_AMERICAN_EXPRESS = "03";
        public const string COD_OPERADORA_SOROCRED = "04";
        public const string COD_OPERADORA_DINERS_CLUB = "05";
        public const string COD_OPERADORA_ELO = "06";
        public const string COD_OPERADORA_HIPERCARD = "07";
        public const string COD_OPERADORA_AURA = "08";
        public const string COD_OPERADORA_CABAL = "09";
        public const string COD_OPERADORA_OUTROS = "99";

        /// <summary>
        /// Only 1 for production and 2 for homologation are defined.
        /// </summary>
        public const int AMBIENTE_PRODUCAO = 1;
        public const int AMBIENTE_HOMOLOGACAO = 2;

        /// <summary>
        /// Emission forms use 1 for normal and 9 for offline contingency. Values from 2 to 8 have
        /// no constant here.
        /// </summary>
        public const int FORMA_EMISSAO_NORMAL = 1;
        public const int FORMA_EMISSAO_CONTINGENCIA_OFF_LINE = 9;

        /// <summary>
        /// An access key has 44 digits: 2 for state, 4 for year and month, 14 for CNPJ, 2 for
        /// model, 3 for series, 9 for number, 1 for emission form, 8 for random code and 1 check
        /// digit (2+4+14+2+3+9+1+8+1 = 44).
        /// </summary>
        public const int TAMANHO_CHAVE_ACESSO = 44;

        /// <summary>
        /// The recipient IE indicator uses 1, 2 and 9, with nothing defined for 3 to 8.
        /// </summary>
        public const int TIPO_INDICADOR_IE_CONTRIBUINTE_ICMS = 1;
        public const int TIPO_INDICADOR_IE_CONTRIBUINTE_ISENTO = 2;
        public const int TIPO_INDICADOR_IE_NAO_CONTRIBUINETE = 9;

        /// <summary>
        /// This is a fixed literal that goes with AMBIENTE_HOMOLOGACAO. Any change in spelling,
        /// spacing or case changes the name text used.
        /// </summary>
        public const string RAZAO_CLIENTE_HOMOLOGACAO_NFE = "NF-E EMITIDA EM AMBIENTE DE HOMOLOGACAO - SEM VALOR FISCAL";

        #endregion

        #endregion

        /// <summary>
        /// The cancellation event type is a six-character string, kept as text like the other
        /// fiscal codes.
        /// </summary>
        public const string EVENTO_NFCE_CANCELAMENTO = "110111";

        #endregion
        #region Tomada de Decisão  

        /// <summary>
        /// Contingency is the single character "1", while the other statuses are three-character
        /// strings. String comparison also means "100" and "0100" are not equal.
        /// </summary>
        public const string STATUS_NFE_COD_EMITIDA_CONTINGENCIA = "1";
        public const string STATUS_NFE_COD_AUTORIZADA = "100";
        /// <summary>
        /// Codes 108 and 109 both mean the service is stopped: the first briefly, the second with
        /// no forecast.
        /// </summary>
        public const string STATUS_SERVICO_PARALIZADO_MOMENTANEAMENTE = "108";
        public const string STATUS_SERVICO_PARALIZADO_SEM_PREVISAO = "109";
        /// <summary>
        /// 150 and 155 are the late variants of 100 and 135. A check that tests only 100 or 135
        /// does not match them.
        /// </summary>
        public const string STATUS_NFE_COD_AUTORIZADA_FORA_PRAZO = "150";
        public const string STATUS_NFE_COD_CANCELADA_APOS_AUTORIZACAO = "101";
        public const string STATUS_NFE_COD_INUTILIZADA = "102";
        public const string STATUS_NFE_COD_CANCELADA = "135";
        public const string STATUS_NFE_COD_CANCELADA_FORA_PRAZO = "155"; 
        public const string STATUS_NFE_COD_DUPLICADA = "204";
        public const string STATUS_NFE_COD_ERRO_NAO_CATALOGADO = "999";

        /// <summary>
        /// The descriptions are Portuguese text with accented letters, so they display correctly
        /// only when written and read in the same character encoding.
        /// </summary>
        public const string STATUS_NFE_DESC_EMITIDA_CONTINGENCIA = "Contingência";
        public const string STATUS_NFE_DESC_AUTORIZADA = "Autorizado";
        public const string STATUS_NFE_DESC_INUTILIZADA = "Inutilizado";
        public const string STATUS_NFE_DESC_CANCELADA  = "Cancelado";
        public const string STATUS_NFE_DESC_SEM_STATUS = "Sem status";
        public const string STATUS_NFE_DESC_REJEITADO = "Rejeitado";

        /// <summary>
        /// The batch-processed code is text like the other statuses.
        /// </summary>
        public const string LOTE_PROCESSADO = "104";
        public const string VERSAO_QR_CODE = "2";
        /// <summary>
        /// The versions are strings, so "1.00" keeps its two zeros. As a number it would print as
        /// 1.
        /// </summary>
        public const string VERSAO_EVENTO = "1.00";

        public const string MFE_ARQUIVO_PROCESSADO = "AP";

        #region [ Formatos de Data ]

        /// <summary>
        /// In .NET custom formats, / and : are replaced by the culture's date and time separators.
        /// Only under a culture using / and : does the output show them literally, while the dots,
        /// dashes and spaces in these patterns are always literal.
        /// </summary>
        public const string FMT_DATA_BR = "dd/MM/yyyy";
        public const string FMT_DATA_BR_RELATORIO = "dd.MM.yyyy";
        public const string FMT_DATA_SQL = "yyyy-MM-dd";
        /// <summary>
        /// This pattern has no slash or colon, so the formatted text can go into a Windows file
        /// name. It orders year, month, day, hour and minute, so such names sort by time.
        /// </summary>
        public const string FMT_DATA_HORA_BACKUP = "yyyy.MM.dd-HH.mm";
        /// <summary>
        /// HH is the 24-hour clock, and MM is month while mm is minutes.
        /// </summary>
        public const string FMT_DATA_HORA_BR = "dd/MM/yyyy HH:mm:ss";
        public const string FORMATO_DATA_HORA_TRACO = "dd/MM/yyyy - HH:mm:ss";

        #endregion

        #region [ IMPRESSAO ]
        /// <summary>
        /// The brand names are uppercase, so an ordinal comparison with a mixed-case name does not
        /// match.
        /// </summary>
        public const string BEMATECH = "BEMATECH";
        public const string DARUMA = "DARUMA";
        public const string ELGIN = "ELGIN";
        public const string EPSON = "EPSON";

        #endregion

        #region [ Códigos Aviso de Licença ]

        /// <summary>
        /// The license notice codes 6, 7 and 8 share values with return codes such as
        /// COD_VENDA_ABERTA = 6. Which meaning applies depends on the constant a value is compared
        /// against.
        /// </summary>
        public const int COD_LICENCA_CLIENTES_SEM_DIAS_LICENCA = 6;
        #endregion

        #endregion

        #region [ PDV ]

        /// <summary>
        /// 7 also equals COD_MOVIMENTO_DIARIO_ABERTO among the return codes.
        /// </summary>
        public const int COD_LICENCA_PDV_DESATIVADO = 7;
        #endregion

        #region [ SAT ]
        /// <summary>
        /// 8 also equals COD_MOVIMENTO_DIARIO_JA_FECHADO among the return codes.
        /// </summary>
        public const int COD_LICENCA_PDV_INATIVO = 8;
        #endregion

        /// <summary>
        /// The command codes run 1 to 7, and each pairs by name with one file name string below. A
        /// new command needs a new code and a matching description added together.
        /// </summary>
        public const int COMANDO_ASSINATURA_XML_CODIGO = 1;
        public const int COMANDO_AUTORIZACAO_CODIGO = 2;
        public const int COMANDO_CONSULTA_PROTOCOLO_CODIGO = 3;
        public const int COMANDO_INUTILIZACAO_CODIGO = 4;
        public const int COMANDO_OBTENCAO_DATA_CODIGO = 5;
        public const int COMANDO_RECEPCAO_EVENTO_CODIGO = 6;
        public const int COMANDO_STATUS_SERVICO_CODIGO = 7;

        /// <summary>
        /// The file names are uppercase with a .JSON extension. Matching them case-sensitively
        /// depends on the names on disk being written the same way.
        /// </summary>
        public const string COMANDO_ASSINATURA_XML_DESCRICAO = "ASSINATURA_XML.JSON"; 
        public const string COMANDO_AUTORIZACAO_DESCRICAO = "AUTORIZACAO.JSON"; 
        public const string COMANDO_CONSULTA_PROTOCOLO_DESCRICAO = "CONSULTA_PROTOCOLO.JSON"; 
        public const string COMANDO_INUTILIZACAO_DESCRICAO = "INUTILIZACAO.JSON"; 
        public const string COMANDO_OBTENCAO_DATA_DESCRICAO = "OBTENCAO_DATA.JSON"; 
        public const string COMANDO_RECEPCAO_EVENTO_DESCRICAO = "RECEPCAO_EVENTO.JSON";
        public const string COMANDO_STATUS_SERVICO_DESCRICAO = "STATUS_SERVICO.JSON";

    }
}
