using System.Xml.Serialization;

namespace DradaRen.Objetos.Xmls.XmlNfe
{
    /// <summary>
    /// Grupo prod do item; as propriedades seguem a ordem das tags do leiaute.
    /// </summary>
    public class Produto
    {
        public string cProd { get; set; }

        public string cEAN { get; set; }

        public string xProd { get; set; }

        public string NCM { get; set; }

        public string CEST { get; set; }

        public string cBenef { get; set; }

        public int CFOP { get; set; }

        public string uCom { get; set; }

        public decimal qCom { get; set; }

        public decimal vUnCom { get; set; }

        public decimal vProd { get; set; }

        public string cEANTrib { get; set; }

        public string uTrib { get; set; }

        public decimal qTrib { get; set; }

        public decimal vUnTrib { get; set; }

        public decimal? vFrete { get; set; }

        public decimal? vSeg { get; set; }

        /// <summary>
        /// Desconto e outras despesas já formatados com ponto decimal; nulos não são gravados.
        /// </summary>
        public string vDesc { get; set; }

        public string vOutro { get; set; }

        public int indTot { get; set; }

        public bool vFreteSpecified
        {
            get
            {
                return vFrete.HasValue;
            }
        }

        public bool vSegSpecified
        {
            get
            {
                return vSeg.HasValue;
            }
        }
    }
}
