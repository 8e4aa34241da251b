/*
 * One product line of the note. nItem is written as an attribute, and null children are omitted.
 */
using System.Xml.Serialization;

namespace DradaRen.Objetos.Xmls.XmlNfe
{
    public class DetalhamentoProduto
    {
        [XmlAttribute]
        public int nItem { get; set; }

        public Produto prod { get; set; }

        public TributosProduto imposto { get; set; }

        public ImpostoDevolucao impostoDevol { get; set; }

        public string infAdProd { get; set; }
    }
}
