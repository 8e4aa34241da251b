/*
 * Holds a customer's identification and address data for a sale. Both constructors create cidade,
 * so it is not null after construction. AtualizarDadosPersistencia rewrites the text fields in
 * place into SQL literal form. Running it twice would quote the values again, so it belongs just
 * before the values are put into a statement. ValidarClienteInformado tells whether any customer
 * was given at all.
 */
using DradaRen.Entidades;
using System; using System.Linq;

namespace DradaRen.Objetos {
    public class Cliente {
        /*
            Classe anterior: Cliente -> Classe utilizada na versão 3
            Os atributos foram alterados de acordo com a nova versão do banco de dados para atender a inclusão de PDV.
        */

        public string cpfCnpj { get; set; }
        public string nomeRazao { get; set; }
        public string endereco { get; set; }
        public string numero { get; set; }
        public string complemento { get; set; }
        public string bairro { get; set; }
        public Cidade cidade { get; set; }
        public string cep { get; set; }
        public string telefone { get; set; }
        public int tipoIndicadorDestinatario { get; set; }
        public string inscricaoEstadual { get; set; }
        public string inscricaoSuframa { get; set; }
        public string inscricaoMunicipal { get; set; }
        public string email { get; set; }

        public Cliente() {
            cidade = new Cidade();
        }

        /// <summary>
        /// Sets only the three identifying fields; the rest of the address and contact data stays
        /// null.
        /// </summary>
        public Cliente(string cpfCnpj, string nomeRazao, string endereco) {
            this.cidade = new Cidade();
            this.cpfCnpj = cpfCnpj;
            this.nomeRazao = nomeRazao;
            this.endereco = endereco;
        }

        //Método para preparar os campos do cliente para persistência, tratando valores vazios e apóstrofes.
        public void AtualizarDadosPersistencia() {
            // Example: O'Brien becomes 'O''Brien' with the quotes included, while null, empty or
            // whitespace becomes the bare word null. The same rule repeats for each text field
            // below, but tipoIndicadorDestinatario and cidade are left as they are.
            this.cpfCnpj = string.IsNullOrWhiteSpace(cpfCnpj) ? "null" : "'" + cpfCnpj.Replace("'", "''") + "'";
            this.nomeRazao = string.IsNullOrWhiteSpace(nomeRazao) ? "null" : "'" + nomeRazao.Replace("'", "''") + "'";
            this.endereco = string.IsNullOrWhiteSpace(endereco) ? "null" : "'" + endereco.Replace("'", "''") + "'";
            this.numero = string.IsNullOrWhiteSpace(numero) ? "null" : "'" + numero.Replace("'", "''") + "'";
            this.complemento = string.IsNullOrWhiteSpace(complemento) ? "null" : "'" + complemento.Replace("'", "''") + "'";
            this.bairro = string.IsNullOrWhiteSpace(bairro) ? "null" : "'" + bairro.Replace("'", "''") + "'";
            this.cep = string.IsNullOrWhiteSpace(cep) ? "null" : "'" + cep.Replace("'", "''") + "'";
            this.telefone = string.IsNullOrWhiteSpace(telefone) ? "null" : "'" + telefone.Replace("'", "''") + "'";
            this.inscricaoEstadual = string.IsNullOrWhiteSpace(inscricaoEstadual) ? "null" : "'" + inscricaoEstadual.Replace("'", "''") + "'";
            this.inscricaoSuframa = string.IsNullOrWhiteSpace(inscricaoSuframa) ? "null" : "'" + inscricaoSuframa.Replace("'", "''") + "'";
            this.inscricaoMunicipal = string.IsNullOrWhiteSpace(inscricaoMunicipal) ? "null" : "'" + inscricaoMunicipal.Replace("'", "''") + "'";
            this.email = string.IsNullOrWhiteSpace(email) ? "null" : "'" + email.Replace("'", "''") + "'";
        }

        /// <summary>
        /// A customer counts as given when either the document number or the name is non-blank.
        /// After AtualizarDadosPersistencia, blank fields hold the text null, which is not blank,
        /// so this check must run before that method.
        /// </summary>
        public bool ValidarClienteInformado() {
            return !string.IsNullOrWhiteSpace(this.cpfCnpj) || !string.IsNullOrWhiteSpace(this.nomeRazao);
        }
    }
}
