/*
 * Object model of a CFe XML document for XmlSerializer: class and property names become element
 * names, and reference properties left null are omitted. Tax groups such as PIS and COFINS expose
 * one property per variant, so the XML holds only the variants that were assigned. Values are kept
 * as preformatted strings, and constructors with arguments decide which fields get filled.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DradaRen.Objetos.Xmls.XmlSat
{
    public class CFe
    {
        public infCFe infCFe { get; set; }
        public Signature Signature { get; set; }
    }

    /// <summary>
    /// Adds no members, so a cancellation has the same shape; as a root it is written under the
    /// element name CFeCanc.
    /// </summary>
    public class CFeCanc : CFe
    {

    }

    public class COFINS
    {
        public COFINSAliq COFINSAliq { get; set; }
        public COFINSQtde COFINSQtde { get; set; }
        public COFINSNT COFINSNT { get; set; }
        public COFINSSN COFINSSN { get; set; }
        public COFINSOutr COFINSOutr { get; set; }

    }

    public class COFINSNT
    {
        public string CST { get; set; }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor; the other constructor only
        /// presets CST.
        /// </summary>
        public COFINSNT()
        {
        }

        public COFINSNT(string cst)
        {
            CST = cst;
        }
    }

    public class COFINSSN
    {
        public string CST { get; set; }

        public COFINSSN()
        {
        }

        public COFINSSN(string cst)
        {
            CST = cst;
        }
    }

    [XmlRoot]
    public class DescAcrEntr
    {
        [XmlElement(IsNullable = false)]
        public string vDescSubtot { get; set; }

        [XmlElement(IsNullable = false)]
        public string vAcresSubtot { get; set; }

        public DescAcrEntr()
        {
        }

        /// <summary>
        /// Values of zero or less stay null and are omitted, so no empty element is written; e.g.
        /// desconto 0 and acrescimo 2.5 produce only vAcresSubtot, formatted with two decimals by
        /// FormatarDecimalEua.
        /// </summary>
        public DescAcrEntr(decimal desconto, decimal acrescimo)
        {
            this.vDescSubtot = desconto <= 0M ? null : MineTra.Funcoes.FormatarDecimalEua(desconto, 2);
            this.vAcresSubtot = acrescimo <= 0M ? null : MineTra.Funcoes.FormatarDecimalEua(acrescimo, 2);
        }
    }

    public class dest
    {
        [XmlElement(IsNullable = false)]
        public string CNPJ { get; set; }

        [XmlElement(IsNullable = false)]
        public string CPF { get; set; }

        [XmlElement(IsNullable = false)]
        public string xNome { get; set; }

        public dest()
        {
        }

        /// <summary>
        /// The kind is chosen by length alone: 11 characters fills CPF, 14 fills CNPJ, and any
        /// other length, such as a value with punctuation, fills neither. A blank name leaves xNome
        /// null so it is omitted.
        /// </summary>
        public dest(string cpfCnpj, string nomeRazao)
        {
            if (!string.IsNullOrWhiteSpace(cpfCnpj))
            {
                switch (cpfCnpj.Length)
                {
                    case 11:
                        this.CPF = cpfCnpj;
                        break;
                    case 14:
                        this.CNPJ = cpfCnpj;
                        break;
                }
            }

            if (!string.IsNullOrWhiteSpace(nomeRazao))
            {
                this.xNome = nomeRazao;
            }
        }
    }

    public class emit
    {
        public string CNPJ { get; set; }
        public string IE { get; set; }
        public string IM { get; set; }
        public string indRatISSQN { get; set; }

        public emit()
        {
        }

        public emit(string cnpj, string inscricaoEstadual, string inscricaoMunicipal, string indicadorRateioIssqn = "N")
        {
            this.CNPJ = cnpj;
            // Pads IE with spaces to at least 12 characters and leaves longer values unchanged;
            // inscricaoEstadual must not be null.
            this.IE = inscricaoEstadual.PadRight(12, ' '); //Obs: somente numeros
            // A blank municipal registration leaves IM null, so the element is omitted.
            if (!string.IsNullOrWhiteSpace(inscricaoMunicipal))
            {
                this.IM = inscricaoMunicipal;
            }
            this.indRatISSQN = indicadorRateioIssqn;
        }
    }

    public class ICMS00
    {
        public string Orig { get; set; }
        public string CST { get; set; }
        public string pICMS { get; set; }
        public string vICMS { get; set; }
    }

    public class ICMS40
    {
        public string Orig { get; set; }
        public string CST { get; set; }
    }

    public class ICMSSN102
    {
        public string Orig { get; set; }
        public string CSOSN { get; set; }
    }

    public class ICMSSN900
    {
        public string Orig { get; set; }
        public string CSOSN { get; set; }
        public string pICMS { get; set; }
        public string vICMS { get; set; }
    }

    /// <summary>
    /// Totals are strings so the caller controls their formatting before serialization.
    /// </summary>
    public class ICMSTot
    {
        public string vICMS { get; set; }
        public string vProd { get; set; }
        public string vDesc { get; set; }
        public string vPIS { get; set; }
        public string vCOFINS { get; set; }
        public string vPISST { get; set; }
        public string vCOFINSST { get; set; }
        public string vOutro { get; set; }
        public string vCFe { get; set; }
    }

    public class infAdic
    {
        public string infCpl { get; set; }
        public string obsFisco { get; set; }
        public string xCampo { get; set; }
        public string xTexto { get; set; }
    }

    public class obsFiscoDet
    {
        /// <summary>
        /// Written as an attribute of obsFiscoDet, while xTextoDet becomes a child element.
        /// </summary>
        [XmlAttribute("xCampoDet")]
        public string xCampoDet { get; set; }

        public string xTextoDet { get; set; }
    }

    public class pgto
    {
        /// <summary>
        /// With no XmlArray attribute the list is written as a wrapper element named after the
        /// property, one child per item; IsNullable = false skips null items instead of writing nil
        /// elements.
        /// </summary>
        [XmlArrayItem(IsNullable = false)]
        public List<MP> MP { get; set; }
    }

    public class PIS
    {
        public PISAliq PISAliq { get; set; }
        public PISQtde PISQtde { get; set; }
        public PISNT PISNT { get; set; }
        public PISSN PISSN { get; set; }
        public PISOutr PISOutr { get; set; }
    }

    public class PISNT
    {
        public string CST { get; set; }

        public PISNT()
        {
        }

        public PISNT(string cst)
        {
            CST = cst;
        }
    }

    public class PISSN
    {
        public string CST { get; set; }

        public PISSN()
        {
        }

        public PISSN(string cst)
        {
            CST = cst;
        }
    }

    public class PISST
    {
        public string vBC { get; set; }
        public string pPis { get; set; }
        public string qBCProd { get; set; }
        public string vAliqProd { get; set; }
        public string vPis { get; set; }
    }

    /// <summary>
    /// Has no members: when set it serializes as an empty Signature element, when null it is
    /// omitted.
    /// </summary>
    public class Signature
    {
    }

    public class total
    {
        public ICMSTot ICMSTot { get; set; }
        public ISSQNTot ISSQNTot { get; set; }
        public DescAcrEntr DescAcrEntr { get; set; }
        public string vCFeLei12741 { get; set; }
    }
}
