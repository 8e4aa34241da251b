using System.Collections.Generic;
using System.Xml.Serialization;

namespace DradaRen.Objetos.Xmls.XmlSat
{
    /// <summary>
    /// Grupo infCFe do CF-e de venda e do de cancelamento (chCanc). A lista det é gravada com o
    /// invólucro padrão &lt;det&gt;, que quem monta o XML retira depois.
    /// </summary>
    public class infCFe
    {
        [XmlAttribute]
        public string versaoDadosEnt { get; set; }

        [XmlAttribute]
        public string chCanc { get; set; }

        public ide ide { get; set; }

        public emit emit { get; set; }

        public dest dest { get; set; }

        public List<det> det { get; set; }

        public total total { get; set; }

        public pgto pgto { get; set; }

        public infAdic infAdic { get; set; }
    }

    public class ide
    {
        public string CNPJ { get; set; }

        public string signAC { get; set; }

        /// <summary>
        /// Número do caixa com três dígitos, por exemplo 001.
        /// </summary>
        public string numeroCaixa { get; set; }

        public ide()
        {
        }

        public ide(int numeroPdv)
        {
            this.numeroCaixa = numeroPdv.ToString("000");
        }
    }

    public class det
    {
        [XmlAttribute]
        public int nItem { get; set; }

        public prod prod { get; set; }

        public imposto imposto { get; set; }

        public det()
        {
        }

        public det(int nItem)
        {
            this.nItem = nItem;
        }
    }

    public class prod
    {
        public string cProd { get; set; }

        public string cEAN { get; set; }

        public string xProd { get; set; }

        public string NCM { get; set; }

        public string CEST { get; set; }

        public string CFOP { get; set; }

        public string uCom { get; set; }

        public string qCom { get; set; }

        public string vUnCom { get; set; }

        public string indRegra { get; set; }

        public string vDesc { get; set; }

        public string vOutro { get; set; }

        public obsFiscoDet obsFiscoDet { get; set; }
    }

    public class imposto
    {
        public string vItem12741 { get; set; }

        public ICMS ICMS { get; set; }

        public PIS PIS { get; set; }

        public COFINS COFINS { get; set; }
    }

    public class ICMS
    {
        public ICMS00 ICMS00 { get; set; }

        public ICMS40 ICMS40 { get; set; }

        public ICMSSN102 ICMSSN102 { get; set; }

        public ICMSSN900 ICMSSN900 { get; set; }
    }

    public class MP
    {
        public string cMP { get; set; }

        public string vMP { get; set; }

        [XmlElement(IsNullable = false)]
        public string cAdmC { get; set; }

        public MP()
        {
        }

        public MP(string cMP, string vMP, string cAdmC)
        {
            this.cMP = cMP;
            this.vMP = vMP;
            this.cAdmC = cAdmC;
        }
    }

    public class PISAliq
    {
        public string CST { get; set; }

        public string vBC { get; set; }

        public string pPIS { get; set; }
    }

    public class PISQtde
    {
        public string CST { get; set; }

        public string qBCProd { get; set; }

        public string vAliqProd { get; set; }
    }

    public class PISOutr
    {
        public string CST { get; set; }

        public string vBC { get; set; }

        public string pPIS { get; set; }
    }

    public class COFINSAliq
    {
        public string CST { get; set; }

        public string vBC { get; set; }

        public string pCOFINS { get; set; }
    }

    public class COFINSQtde
    {
        public string CST { get; set; }

        public string qBCProd { get; set; }

        public string vAliqProd { get; set; }
    }

    public class COFINSOutr
    {
        public string CST { get; set; }

        public string vBC { get; set; }

        public string pCOFINS { get; set; }
    }

    /// <summary>
    /// Totais do ISSQN; a aplicação não emite serviços, o grupo nunca é preenchido.
    /// </summary>
    public class ISSQNTot
    {
    }
}
