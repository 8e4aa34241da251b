/*
 * Carrier data for the NFe XML in which one property is written as either a CNPJ or a CPF element.
 */
using DradaRen.Objetos.Enums;
using System;
using System.Xml.Serialization;

namespace DradaRen.Objetos.Xmls.XmlNfe
{
    public class Transportadora
    {
        /// <summary>
        /// XmlChoiceIdentifier picks the element name from tipoDocumento, so it must be set to the
        /// matching enum member before serialization. Being XmlIgnore'd, tipoDocumento itself is
        /// never written.
        /// </summary>
        [XmlElement(ElementName = "CNPJ", Type = typeof(String))]
        [XmlElement(ElementName = "CPF", Type = typeof(String))]
        [XmlChoiceIdentifier("tipoDocumento")]
        public String cpfCnpj { get; set; }
        [XmlIgnore]
        public TDocumento tipoDocumento { get; set; }
        public String xNome { get; set; }
        public String IE { get; set; }
        public String xEnder { get; set; }
        public String xMun { get; set; }
        public String UF { get; set; }
    }
}
