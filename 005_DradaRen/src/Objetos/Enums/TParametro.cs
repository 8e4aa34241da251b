using MineTra;

namespace DradaRen.Objetos.Enums
{
    /// <summary>
    /// Códigos da tabela parametro lidos pela solução fiscal.
    /// </summary>
    public enum TParametro
    {
        EMAIL_CONTABILISTA = Constantes.PARAMETRO_EMAIL_CONTABILISTA,
        EMPRESA_EXIGE_CLIENTE_IDENTIFICA_CLIENTE = Constantes.PARAMETRO_CLIENTE_GERENCIAL,
        VENDA_OPCIONAL = Constantes.PARAMETRO_IMPRIMIR_VENDA_OPCIONAL,
        PERMITE_EMISSAO_VENDA_SEM_CONTROLE_CAIXA = Constantes.PARAMETRO_VENDA_SEM_CONTROLE_CAIXA,
        EMAIL_CONTABILISTA_COPIA = Constantes.PARAMETRO_EMAIL_COPIA,
        GERAR_IMPRESSAO_CANCELAMENTO = Constantes.PARAMETRO_IMPRIMIR_DANFE_CANCELAMENTO,
        /// <summary>
        /// Número da loja enviado na renovação da licença; sem o parâmetro vale 0.
        /// </summary>
        NUMERO_LOJA_LICENCA = 19
    }
}
