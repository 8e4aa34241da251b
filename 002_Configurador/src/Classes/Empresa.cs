/*
 * Holds a company's registration, address and tax data, with a nested Cidade for its city.
 */
using System;

namespace Configurador.Classes
{
    public class Empresa
    {

        /// <summary>
        /// Pre-creates cidade so callers can set its fields directly without a null check, and
        /// fixes the two boolean defaults: ISS discount off, truncation on.
        /// </summary>
        public Empresa()
        {
            cidade = new Cidade();
            utilizaDescontoIss = false;
            // Boolean.Parse("true") always yields true, so truncation is on for every new Empresa.
            realizaTruncamento = Boolean.Parse("true");
        }

        public string cnpj { get; set; }
        
        public string razaoSocial { get; set; }
        
        public string nomeFantasia { get; set; }
        
        public string inscricaoEstadual { get; set; }

        public string inscricaoEstadualSubstituto { get; set; }

        public string inscricaoMunicipal { get; set; }
        
        public string endereco { get; set; }
        
        public string numero { get; set; }
        
        public string complemento { get; set; }
        
        public string bairro { get; set; }
        
        public string telefone { get; set; }
        
        public string cep { get; set; }

        public Cidade cidade { get; set; }
        
        public string inscricaoSuframa { get; set; }
        
        public string cnae { get; set; }
        
        public string email { get; set; }

        /// <summary>
        /// Plain int, so it is 0 until assigned.
        /// </summary>
        public int codigoRegimeTributario { get; set; }

        public bool utilizaDescontoIss { get; set; }

        public bool realizaTruncamento { get; set; }

    }
}
