using System;
using System.Xml.Serialization;
using IDNfe.Classes.Consulta;
using MineTra;
using DradaRen.Entidades;
using System.Text.RegularExpressions;
using DradaRen.Persistencia;

namespace DradaRen.Objetos.Xmls.XmlNfe.Retorno
{
    /// <summary>
    /// Retornoo do envio do XML para webservice da NFe, neste momento que é disparado o processamento na SEFAZ
    /// Aqui ficam toda as informações provindas do serviço de envio e também o protocolo de autorizacao da NFe.
    /// </summary>
    [XmlRoot("retEnviNFe", Namespace = "http://www.portalfiscal.inf.br/nfe", IsNullable = false)]

    public class RetornoEnvioNfe
    {
        public int tpAmb { get; set; }
        public string verAplic { get; set; }
        /// <summary>
        /// Verificação do lote - Normalmene retorn 103 caso o lote foi recebido com sucesso.
        /// </summary>
        public string cStat { get; set; }
        /// <summary>
        /// Motivo de o lote ter sido dado como recebido com sucesso.
        /// </summary>
        public string xMotivo { get; set; }
        /// <summary>
        /// Estado que ocorreu o envio.
        /// </summary>
        public int cUF { get; set; }
        /// <summary>
        /// Data e Hora de quando ocorreu o evento neste caso o recebimento da NFe
        /// </summary>
        public string dhRecbto { get; set; }

        /// <summary>
        /// Versão da Nfe a qual esta sendo processada.
        /// </summary>
        [XmlAttribute(DataType = "token")]
        public string versao { get; set; }
        /// <summary>
        /// Retorno com o protocolo de autorizacao quando o envio for realizado de forma sincrona.
        /// </summary>
        public RetornoProtocolo protNFe { get; set; }

        /// <summary>
        ///  Validação se a NFe foi autorizado de forma sincrona ou assincrona pela Sefaz.
        /// </summary>
        /// <returns>
        /// Retorna True caso foi autorizada, False caso não foi autorizada.
        /// </returns>
        public bool ValidarAutorizacao()
        {
            // An item is authorized only when the batch status is 104, a protocol is present and
            // its status is an authorized one.
            return this.ValidarProcessamentoLote() && this.PossuiProtocoloRetorno() && Funcoes.StatusAutorizado(this.protNFe.infProt.cStat);
        }

        /// <summary>
        /// Validar se o serviço de autorização esta parado.
        /// </summary>
        /// <returns>Retornar True caso o serviço esta parado.</returns>
        public bool VerificarServicoParalisado()
        {
            // A halted service can appear as the batch status or, once the batch is processed, as
            // the protocol status.
            return Funcoes.ServicoParalisadoSefaz(this.cStat) || this.ValidarProcessamentoLote() && this.PossuiProtocoloRetorno() && Funcoes.ServicoParalisadoSefaz(this.protNFe.infProt.cStat);
        }

        /// <summary>
        /// Validar se o erro retornado a aplicação já catalogou o motivo.
        /// </summary>
        /// <returns>Retornar True caso o erro não foi catalogado pela aplicação</returns>
        public bool VerificarErroNaoCatalogado()
        {
            // Same two-level check as VerificarServicoParalisado, this time for uncatalogued
            // errors.
            return Funcoes.ErroNaoCatalogadoSefaz(this.cStat) || this.ValidarProcessamentoLote() && this.PossuiProtocoloRetorno() && Funcoes.ErroNaoCatalogadoSefaz(this.protNFe.infProt.cStat);
        }


        /// <summary>
        ///  Validação se o lote de consumo de Webservice foi processado com sucesso, mesmo que a NFe não tenha sido autorizado.
        /// </summary>
        /// <returns>
        /// Retorna True caso o lote foi processado com sucesso.
        /// </returns>
        public bool ValidarProcessamentoLote()
        {
            // Only 104 counts here; 103 means the batch was received but not yet processed.
            return "104".Equals(this.cStat);
        }

        /// <summary>
        /// Both levels are checked because protNFe can be present without infProt.
        /// </summary>
        private bool PossuiProtocoloRetorno()
        {
            return protNFe != null && protNFe.infProt != null;
        }

        public string GetProtocoloAutorizacao()
        {
            if(PossuiProtocoloRetorno())
            {
                return this.protNFe.infProt.nProt;
            }else
            {
                // Callers get an empty string, never null, when there is no protocol.
                return string.Empty;
            }
        }

        public DateTime GetDataHoraAutorizacao()
        {

            // Keeps only the digits: "2020-01-02T10:11:12-03:00" becomes "20200102101112" plus
            // "0300".
            var StringComRemocao = new Regex("[^\\d]");
            var dataHoraSeftz = GetDataHoraAutorizacaoXml();
            var dataHora = StringComRemocao.Replace(dataHoraSeftz, "");
            return Funcoes.GetDaHoraEmissaoSefaz(dataHora);
        }

        public string GetDataHoraAutorizacaoXml()
        {

            if (PossuiProtocoloRetorno())
            {
                // Trimmed because the raw value is returned as it came in the reply.
                return this.protNFe.infProt.dhRecbto.Trim();
            }
            else
            {
                return string.Empty;
            }
        }

        public string GetCodigoStatus()
        {
            // The protocol status replaces the batch status only when the batch was processed and
            // a protocol exists.
            if (!ValidarProcessamentoLote() || !PossuiProtocoloRetorno())
            {
                return cStat;
            }
            else
            {
                return this.protNFe.infProt?.cStat;
            }

        }

        public string GetMotivo()
        {
            if (PossuiProtocoloRetorno())
            {   
                // The protocol's motive wins over the batch motive whenever a protocol exists.
                return this.protNFe?.infProt?.xMotivo;
            }
            else
            {
                return xMotivo;
            }

        }
    }
}
