/*
 * Postal address of a PessoaDTO. The number is text, while the IBGE city code is an integer.
 */
namespace MineTra.Objetos.Integracao
{
   public class EnderecoDTO
    {
        public string logradouro { get; set; }

        public string numero { get; set; }

        public string bairro { get; set; }

        public string complemento { get; set; }

        public string cep { get; set; }

        public int codigoIbge { get; set; }

        public EnderecoDTO()
        {

        }
    }
}
