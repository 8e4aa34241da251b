/*
 * Party of a document, such as the recipient: identifiers, registrations, address, contacts and
 * recipient indicator type.
 */
using System;

namespace MineTra.Objetos.Integracao
{
    public class PessoaDTO
    {
        public string cpfCnpj { get; set; }

        public string nomeRazaoSocial { get; set; }

        public string inscricaoEstadual { get; set; }

        public string inscricaoSuframa { get; set; }

        public string inscricaoMunicipal { get; set; }

        public EnderecoDTO endereco { get; set; }

        public string telefone { get; set; }

        public string email { get; set; }

        public int tipoIndicadorDestinatario { get; set; }

        public bool PossuiDadosEndereco()
        {
            // True only when an address exists and its street is not null, empty or whitespace.
            // The other address fields are not checked.
            return (this.endereco != null && !String.IsNullOrWhiteSpace(this.endereco.logradouro));
        }

        public PessoaDTO() { }
    }
}
