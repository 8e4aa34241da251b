/*
 * Maps the Componente element of an MF-e integrator message for XmlSerializer. It has a Nome
 * attribute and a Metodo child, which holds an optional Construtor and a Parametros list whose
 * entries are written as Parametro elements with Nome and Valor children.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DradaRen.Objetos.Xmls.XmlMfe
{
    public class ComponenteMFe
    {
        [XmlAttribute(AttributeName = "Nome")]
        public string nome { get; set; }

        [XmlElement("Metodo")]
        public MetodoMfe metodo { get; set; }

    }

    public class MetodoMfe
    {
        [XmlAttribute(AttributeName = "Nome")]
        public string nome { get; set; }

        [XmlElementAttribute("Construtor")]
        public ConstrutorMfe construtor { get; set; }

        [XmlArray("Parametros")]
        [XmlArrayItem("Parametro")]
        public List<ParametroMfe> parametros { get; set; }
    }

    public class ParametroMfe
    {
        /// <summary>
        /// The parameterless constructor lets XmlSerializer create instances when it reads
        /// Parametro elements.
        /// </summary>
        public ParametroMfe()
        {
            
        }

        public ParametroMfe(string nome, string valor)
        {
            this.nome = nome;
            this.valor = valor;
        }

        [XmlElement("Nome")]
        public string nome { get; set; }

        [XmlElement("Valor")]
        public string valor { get; set; }
    }
}
