using System.Xml.Serialization;

namespace DradaRen.Objetos.Xmls.XmlNfe
{
    public class Endereco
    {
        /// <summary>
        /// Defaults to Brazil, so callers must overwrite both cPais and xPais for foreign
        /// addresses.
        /// </summary>
        public Endereco()
        {
            cPais = 1058;
            xPais = "Brasil";
        }

        /// <summary>
        /// Logradouro do Destinatario.
        /// </summary>
        [XmlElementAttribute(IsNullable = false)]
        public string xLgr { get; set; }

        [XmlElementAttribute(IsNullable = false)]
        public string nro { get; set; }

        /// <summary>
        /// Complemento do logradouro do destinatário.
        /// </summary>
        [XmlElementAttribute(IsNullable = false)]
        public string xCpl { get; set; }

        /// <summary>
        /// Bairro onde o destinatário está situado.
        /// </summary>
        [XmlElementAttribute(IsNullable = false)]
        public string xBairro { get; set; }

        /// <summary>
        /// Código do município onde o destinatário está situado. 
        /// </summary>
        [XmlElementAttribute(IsNullable = false)]
        public string cMun { get; set; }

        /// <summary>
        /// Nome do município onde o destinatário está situado.
        /// </summary>
        [XmlElementAttribute(IsNullable = false)]
        public string xMun { get; set; }

        /// <summary>
        /// Sigla da UF.
        /// Informar "EX" para outro país.
        /// </summary>
        [XmlElementAttribute(IsNullable = false)]
        public string UF { get; set; }

        /// <summary>
        /// Código do CEP.
        /// </summary>
        [XmlElementAttribute(IsNullable = false)]
        public string CEP { get; set; }

        /// <summary>
        /// Código do país.
        /// Preencher com "1058" (Brasil) ou 
        /// com o código do país constante na tabela do BACEN.
        /// Para outro país preencher a UF com "EX" e Código do Município com "9999999".
        /// </summary>
        [XmlElementAttribute(IsNullable = false)]
        public int cPais { get; set; }

        /// <summary>
        /// Nome do País.
        /// </summary>
        [XmlElementAttribute(IsNullable = false)]
        public string xPais { get; set; }

        /// <summary>
        /// Preenchimento obrigatório para as operações com o exterior.
        /// </summary>
        [XmlElementAttribute(IsNullable = false)]
        public string fone { get; set; }

        [XmlElementAttribute(IsNullable = false)]
        public string email { get; set; }
    }
}
