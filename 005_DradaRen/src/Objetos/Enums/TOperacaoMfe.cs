/*
 * Sixteen MFE operation kinds, valued 0 to 15 by declaration order. Each Description holds the
 * operation's name in mixed case, and code that needs that text should read it from the attribute.
 */
using System.ComponentModel;

namespace DradaRen.Objetos.Enums
{
    public enum TOperacaoMfe
    {
        [Description("AssociarAssinatura")]
        ASSOCIAR_ASSINATURA,

        [Description("AtivarMFe")]
        ATIVAR_MFE,

        [Description("AtualizarSoftwareMFe")]
        ATUALIZAR_SOFTWARE_MFE,

        [Description("BloquearMFe")]
        BLOQUEAR_MFE,

        [Description("CancelarUltimaVenda")]
        CANCELAR_ULTIMA_VENDA,

        /// <summary>
        /// The Description text is not derived from the member name, so edit the two independently
        /// and keep the text exactly as written.
        /// </summary>
        [Description("ConfigurarInterfaceDeRedeMFE")]
        CONFIGURAR_INTERFACE_REDE,

        [Description("ConsultarMFe")]
        CONSULTAR_MFE,

        [Description("ConsultarStatusOperacionalMFE")]
        CONSULTAR_STATUS_OPERACIONAL,

        [Description("DesbloquearMFe")]
        DESBLOQUEAR_MFE,

        /// <summary>
        /// Here the member is EXTRACAO_LOGS while its Description reads ExtrairLogs.
        /// </summary>
        [Description("ExtrairLogs")]
        EXTRACAO_LOGS,

        [Description("EnviarDadosVenda")]
        ENVIAR_DADOS_VENDA,

        [Description("EnviarPagamento")]
        ENVIAR_PAGAMENTO,

        [Description("EnviarStatusPagamento")]
        ENVIAR_STATUS_PAGAMENTO,

        [Description("RespostaFiscal")]
        RESPOSTA_FISCAL,

        [Description("TrocarCodigoDeAtivacao")]
        TROCAR_CODIGO_ATIVACAO,

        [Description("VerificarStatusValidador")]
        VERIFICAR_STATUS_VALIDADOR
    }
}
