/*
 * XmlSerializer mappings for the COFINS tax group of an item. ImpostoCofins holds one group
 * object, and the serializer names its element from that object's runtime type. GrupoCofinsOutros
 * and ImpostoCofinsSubstituicao write their values through two parallel arrays: each entry of
 * tiposCofins picks the element name for the decimal at the same index of tributos.
 */
using System.Xml.Serialization;
using DradaRen.Objetos.Enums;

namespace DradaRen.Objetos.Xmls.XmlNfe
{
    public class ImpostoCofins
    {
        [XmlElement("COFINSAliq", typeof(GrupoCofinsAliquota))]
        [XmlElement("COFINSNT", typeof(GrupoCofinsNaoTributado))]
        [XmlElement("COFINSOutr", typeof(GrupoCofinsOutros))]
        [XmlElement("COFINSQtde", typeof(GrupoCofinsQuatidade))]
        public object tributo { get; set; }

        public ImpostoCofins()
        {
        }

        /// <summary>
        /// The argument must be one of the four group types listed on tributo, or serialization
        /// throws.
        /// </summary>
        public ImpostoCofins(object cofins)
        {
            tributo = cofins;
        }
    }

    public class GrupoCofinsNaoTributado
    {
        public string CST { get; set; }

        public GrupoCofinsNaoTributado()
        {
        }

        public GrupoCofinsNaoTributado(string cst)
        {
            CST = cst;
        }
    }

    public class GrupoCofinsOutros
    {
        public string CST { get; set; }

        /// <summary>
        /// Choice list pairing each tributos slot with its element name; slot 0 is written as vBC
        /// or qBCProd and slot 1 as pCOFINS or vAliqProd.
        /// </summary>
        [XmlElement("tiposCofins")]
        [XmlIgnore]
        public TCofins[] tiposCofins { get; set; }

        [XmlElement("vBC", typeof(decimal))]
        [XmlElement("pCOFINS", typeof(decimal))]
        [XmlElement("qBCProd", typeof(decimal))]
        [XmlElement("vAliqProd", typeof(decimal))]
        [XmlChoiceIdentifier("tiposCofins")]
        public decimal[] tributos { get; set; }


        public decimal vCOFINS { get; set; }

        public GrupoCofinsOutros()
        {
            // Cada posição do array 'tributos' tem o tipo correspondente, para saber que tipo usamos aqui.
            tiposCofins = new TCofins[] { TCofins.qBCProd, TCofins.vAliqProd };
            // With no Adicionar call, the group writes qBCProd and vAliqProd as 0.
            tributos = new decimal[2];
        }

        /// <summary>
        /// This sets the base-and-percentage pair. For example, AdicionarBaseCalculo(100) followed
        /// by AdicionarAliquotaPercentual(7.6) writes vBC 100 and then pCOFINS 7.6. Each call
        /// overwrites only its own slot, so the other slot keeps its earlier kind and value.
        /// </summary>
        public void AdicionarBaseCalculo(decimal valor)
        {
            tiposCofins[0] = TCofins.vBC;
            tributos[0] = valor;
        }

        public void AdicionarAliquotaPercentual(decimal valor)
        {
            tiposCofins[1] = TCofins.pCOFINS;
            tributos[1] = valor;
        }

        /// <summary>
        /// This sets the quantity-based pair. Slot 0 becomes qBCProd, to be matched by
        /// AdicionarAliquotaValor in slot 1.
        /// </summary>
        public void AdicionarQuantidade(decimal valor)
        {
            tiposCofins[0] = TCofins.qBCProd;
            tributos[0] = valor;
        }

        public void AdicionarAliquotaValor(decimal valor)
        {
            tiposCofins[1] = TCofins.vAliqProd;
            tributos[1] = valor;
        }
    }

    public class ImpostoCofinsSubstituicao
    {
        [XmlElement("vBC", typeof(decimal))]
        [XmlElement("qBCProd", typeof(decimal))]
        [XmlElement("pCOFINS", typeof(decimal))]
        [XmlElement("vAliqProd", typeof(decimal))]
        [XmlChoiceIdentifier("tiposCofins")]
        public decimal[] tributos { get; set; }

        [XmlElement("tiposCofins")]
        [XmlIgnore]
        public TCofins[] tiposCofins { get; set; }

        public decimal vCOFINS { get; set; }
    }
}
