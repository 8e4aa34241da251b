using System.Xml.Serialization;

namespace DradaRen.Objetos.Xmls.XmlNfe
{
    /// <summary>
    /// Grupo ide: identificação da NF-e/NFC-e.
    /// </summary>
    public class Identificacao
    {
        public int cUF { get; set; }

        public string cNF { get; set; }

        public string natOp { get; set; }

        /// <summary>
        /// Só existe no layout 3.10; no layout 4.00 fica nulo e não é gravado.
        /// </summary>
        public int? indPag { get; set; }

        public int mod { get; set; }

        public int serie { get; set; }

        public int nNF { get; set; }

        public string dhEmi { get; set; }

        public int tpNF { get; set; }

        public int idDest { get; set; }

        public string cMunFG { get; set; }

        public int tpImp { get; set; }

        public int tpEmis { get; set; }

        public int cDV { get; set; }

        public int tpAmb { get; set; }

        public int finNFe { get; set; }

        public int indFinal { get; set; }

        public int indPres { get; set; }

        public int procEmi { get; set; }

        public string verProc { get; set; }

        /// <summary>
        /// Data e hora e justificativa da entrada em contingência.
        /// </summary>
        public string dhCont { get; set; }

        public string xJust { get; set; }

        public bool indPagSpecified
        {
            get
            {
                return indPag.HasValue;
            }
        }
    }
}
