/*
 * Property bag for a sale's complementary information: seller and operator names, final and
 * tax-source messages, the fiscal observation identifier and content, DAV and pre-sale messages, a
 * contact block (CNPJ, contact, email, phone), and idCSRT and csrt. It carries no behaviour.
 */
namespace DradaRen.Objetos
{
    public class InformacaoComplementar
    {
        public string nomeVendedor { get; set; }

        public string nomeOperador { get; set; }

        public string mensagemFinal { get; set; }

        public string fonteTributos { get; set; }

        public string chaveTributos { get; set; }

        public string identificacaoObservacaoFisco { get; set; }

        public string conteudoObservacaoFisco { get; set; }

        public string mensagemDav { get; set; }

        public string mensagemPv { get; set; }

        public string observacaoDavPv { get; set; }

        public string cnpj { get; set; }

        public string contato { get; set; }

        public string email { get; set; }

        public string fone { get; set; }

        public string idCSRT { get; set; }

        public string csrt { get; set; }
    }
}
