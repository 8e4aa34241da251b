/*
 * Internal contract each SAT device driver fulfils. It covers activation, signature association,
 * blocking and unblocking, software update, network setup, activation-code change, status queries,
 * log extraction, and sending or cancelling sales. Each call returns a result object instead of
 * throwing status codes upward. Sale cancellation needs both the CFe key and the cancellation XML.
 */
using DradaRen.Objetos.Retornos;

namespace DradaRen.Solucao.TipoSat
{
    interface ISat
    {
        #region Métodos
        RetornoSatComun AssociarAssinatura(string cnpjs, string assinaturaCnpjs);

        RetornoAtivacao Ativar(int tipoCertificado, string cnpj, string uf);

        RetornoSatComun AtualizarSoftware();

        RetornoSatComun Bloquear();

        RetornoVenda CancelarVenda(string chaveCfe, string xml);
        
        RetornoSatComun Consultar();

        RetornoConsultaStatusOperacional ConsultarStatusOperacional();

        RetornoSatComun ConfigurarInterfaceRede(string xmlConfiguracao);

        RetornoSatComun DesbloquearSat();

        RetornoVenda EnviarDadosVenda(string xml);

        RetornoExtracaoLogs ExtrairLogs();

        RetornoSatComun TrocarCodigoAtivacao(int tipoCodigoAtivacao, string novoCodigo, string confirmacaoNovoCodigo);

        #endregion Métodos
    }
}
