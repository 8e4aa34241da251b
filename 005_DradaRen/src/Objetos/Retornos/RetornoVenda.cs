/*
 * Parses a sale or cancellation reply from pipe-separated text and decodes the returned CFe. It
 * does not use the base parsing constructor; it reads every field itself because codigoCCCC sits
 * between the return code and the return message. The cancellation flag fixed at construction
 * decides which success code ValidarSucesso expects.
 */
using System;
using System.Text;

namespace DradaRen.Objetos.Retornos
{
    public class RetornoVenda : RetornoSat
    {
        /// <summary>
        /// flag responsável por determinar se é o processo de cancelamento
        /// </summary>
        private bool operacaoCancelamento;

        // Código: numérico
        public string codigoCCCC { get; set; }

        // xml codificado do cupom fiscal
        public string cfeCodificado { get; set; }

        // Data e Hora de emissão
        public string dataHoraEmissao { get; set; }

        // Chave do Extrato 
        public string chaveCfe { get; set; }

        // Valor Total
        public string valorCfe { get; set; }

        // CPF/CNPJ
        public string cpfCnpjCliente { get; set; }

        // Assinatura QRCode
        public string assinaturaQrCode { get; set; }


        /// <summary>
        /// Leaves every field null and the cancellation flag false, so ValidarSucesso then checks
        /// for 06000.
        /// </summary>
        public RetornoVenda()
        {

        }

        public RetornoVenda(string retorno, bool operacaoCancelamento)
        {
            this.operacaoCancelamento = operacaoCancelamento;

            numeroSessao = ObterUltimoAtributo(ref retorno);
            codigoRetorno = ObterUltimoAtributo(ref retorno);
            // Reading order must match the reply layout; each call removes one field from the
            // front of retorno, and missing trailing fields repeat the last one received.
            codigoCCCC = ObterUltimoAtributo(ref retorno);
            mensagemRetorno = ObterUltimoAtributo(ref retorno);
            codigoSefaz = ObterUltimoAtributo(ref retorno);
            mensagemSefaz = ObterUltimoAtributo(ref retorno);
            cfeCodificado = ObterUltimoAtributo(ref retorno);
            dataHoraEmissao = ObterUltimoAtributo(ref retorno);
            chaveCfe = ObterUltimoAtributo(ref retorno);
            valorCfe = ObterUltimoAtributo(ref retorno);
            cpfCnpjCliente = ObterUltimoAtributo(ref retorno);
            assinaturaQrCode = ObterUltimoAtributo(ref retorno);

        }

        public override bool ValidarSucesso()
        {
            // A cancellation expects 07000; a sale expects 06000.
            return operacaoCancelamento ? ValidarSucessoCancelmantoVenda() : ValidarSucessoEnvioVenda();
        }


        private bool ValidarSucessoEnvioVenda()
        {
            return "06000".Equals(codigoRetorno);
        }

        private bool ValidarSucessoCancelmantoVenda()
        {
            return "07000".Equals(codigoRetorno);
        }

        public string DecodificaXml()
        {
            // cfeCodificado must be valid Base64, or Convert.FromBase64String throws; the decoded
            // bytes are read as UTF-8.
            var texto = Convert.FromBase64String(cfeCodificado);
            return Encoding.UTF8.GetString(texto);            
        }

        public override string ToString()
        {
            return string.Format("Código:{0} - Mensagem:{1}", codigoRetorno, mensagemRetorno);
        }

    }
}
