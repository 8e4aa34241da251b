/*
 * Holds the buyer data of one sale. ValidarClienteInformado accepts either a document number or a
 * name on its own, and ToString prints only the parts that are filled.
 */
using Newtonsoft.Json;
using System;

namespace DradaRen.Entidades
{
    public class VendaCliente
    {
        /// <summary>
        /// Kept out of JSON output, so serialized customer data carries no link back to the sale.
        /// </summary>
        [JsonIgnoreAttribute]
        public virtual long vendaId { get; set; }

        public virtual string cpfCnpj { get; set; }
        public virtual string nomeRazao { get; set; }
        public virtual string endereco { get; set; }
        public virtual string numero { get; set; }
        public virtual string complemento { get; set; }
        public virtual string bairro { get; set; }
        public virtual Cidade cidade { get; set; }
        public virtual string cep { get; set; }
        public virtual string telefone { get; set; }
        public virtual int tipoIndicadorDestinatario { get; set; }
        public virtual string inscricaoEstadual { get; set; }
        public virtual string inscricaoSuframa { get; set; }
        public virtual string inscricaoMunicipal { get; set; }
        public virtual string email { get; set; }
        public virtual bool considerarDadosEnvio { get; set; }

        public virtual bool ValidarClienteInformado()
        {
            return !string.IsNullOrWhiteSpace(this.cpfCnpj) || !string.IsNullOrWhiteSpace(this.nomeRazao);
        }

        #region Sobrescrita

        public override string ToString()
        {
            // With cpfCnpj "123" and nomeRazao "abc" this gives "cpfCnpj: 123 nomeRazao: abc".
            // With no name, Trim removes the trailing space and leaves "cpfCnpj: 123". With
            // neither, it gives an empty string.
            return ((string.IsNullOrWhiteSpace(this.cpfCnpj) ? string.Empty : string.Format("cpfCnpj: {0} ", this.cpfCnpj)) +
                   (string.IsNullOrWhiteSpace(this.nomeRazao) ? string.Empty : string.Format("nomeRazao: {0}", this.nomeRazao))).Trim();
        }

        #endregion
    }
}
