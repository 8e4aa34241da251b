/*
 * Copies the fields of an authorized fiscal document into one object: its key, its XMLs and its
 * customer, plus a cancelamento flag. The source is either a Venda or a CfeComplementar.
 */
using DradaRen.Entidades;

namespace DradaRen.Objetos {

    public class DadosDocumentoDTO {
        public int modelo { get; set; }
        public bool cancelamento { get; set; }
        public string chaveAutorizacao { get; set; }
        public string xmlEnvio { get; set; }
        public string xmlRetorno { get; set; }
        public string xmlAutorizado { get; set; }
        public string xmlCancelamento { get; set; }
        public VendaCliente cliente { get; set; }

        //Propriedade utilizada na montagem de arquivos de integração.
        public virtual long numeroCFe { get; set; }

        /// <summary>
        /// Takes every field from the sale, modelo included. Here cancelamento defaults to true,
        /// while the other constructor requires it.
        /// </summary>
        public DadosDocumentoDTO(Venda venda, bool cancelamento = true) {
            this.modelo = venda.modelo;
            this.cancelamento = cancelamento;
            this.chaveAutorizacao = venda.chaveAutorizacao;
            this.xmlEnvio = venda.xmlEnvio;
            this.xmlRetorno = venda.xmlRetorno;
            this.xmlAutorizado = venda.xmlAutorizado;
            this.xmlCancelamento = venda.xmlCancelamento;
            this.cliente = venda.cliente;
            this.numeroCFe = venda.numeroCFe;
        }

        /// <summary>
        /// On this path xmlEnvio and xmlRetorno stay null. The customer is read through
        /// cfeComplementar.venda, which must be set.
        /// </summary>
        public DadosDocumentoDTO(CfeComplementar cfeComplementar, bool cancelamento) {
            // Fixed at 59, the value that Modelo describes as SAT.
            this.modelo = 59;
            this.cancelamento = cancelamento;
            this.chaveAutorizacao = cfeComplementar.chaveAutorizacao;
            this.xmlAutorizado = cfeComplementar.xmlAutorizacao;
            this.xmlCancelamento = cfeComplementar.xmlCancelamento;
            this.cliente = cfeComplementar.venda.cliente;
            this.numeroCFe = cfeComplementar.numeroCfeAutorizado;
        }
    }
}
