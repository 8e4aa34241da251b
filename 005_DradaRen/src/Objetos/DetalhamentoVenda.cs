/*
 * Describes one issued sale document for reporting. It covers the PDV, model, series and number,
 * the authorization and cancellation keys and protocols, and the status text. It also has the tax
 * and value totals and the per-item tax details in itens.
 */
using System.Collections.Generic;

namespace DradaRen.Objetos
{
    public class DetalhamentoVenda
    {
        public int pdv { get; set; }
        //Modelo do documento utilizado para emitir venda.
        public int modelo { get; set; }
        public int serie { get; set; }
        public long numeroDocumento { get; set; }
        public long numeroCfe { get; set; }
        /// <summary>
        /// The cancellation number, key and protocol sit in separate fields, so one object covers
        /// both the sale and its cancellation.
        /// </summary>
        public long numeroCfeCancelamento { get; set; }
        /// <summary>
        /// Kept as text rather than DateTime, so its format is whatever the filling code wrote.
        /// </summary>
        public string dataHoraAutorizacao { get; set; }
        public int tipoEmissao { get; set; }
        public int ambienteEmissao { get; set; }
        public string chaveAcesso { get; set; }
        public string chaveAcessoCancelamento { get; set; }
        public string codigoStatus { get; set; }
        public string protocoloAutorizacao { get; set; }
        public string protocoloCancelamento { get; set; }
        public string status { get; set; }
        public string informacaoRetornoEnvio { get; set; }
        public decimal valorBC { get; set; }
        public decimal valorICMS { get; set; }
        public decimal valorBCST { get; set; }
        public decimal valorST { get; set; }
        public decimal valorProdutos { get; set; }
        public decimal valorTotalDescontos { get; set; }
        public decimal valorPis { get; set;}
        public decimal valorCofins { get; set;}
        public decimal valorTotalAutorizado { get; set; }
        public decimal valorOutros { get; set; }
        public string informacaoComplementar { get; set; }
        
        /// <summary>
        /// Not created here, so itens is null until a caller assigns it.
        /// </summary>
        public virtual IList<DetalhamentoItemVenda> itens { get; set; }
    }
}
