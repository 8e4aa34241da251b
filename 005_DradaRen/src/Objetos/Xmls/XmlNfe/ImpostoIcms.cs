/*
 * XmlSerializer mappings for the ICMS tax group of an item. ImpostoIcms holds one group object,
 * and its element name, such as ICMS00 or ICMSSN102, comes from the object's runtime type. The
 * caller therefore selects the tax situation by choosing which group class to build. Optional
 * values are either strings with IsNullable false, left out while null, or nullable decimals
 * paired with a Specified property that the serializer reads to decide whether to write the
 * element.
 */
using System.Xml.Serialization;

namespace DradaRen.Objetos.Xmls.XmlNfe
{
    public class ImpostoIcms
    {
        [XmlElement("ICMS00", typeof(GrupoIcmsCst00))]
        [XmlElement("ICMS10", typeof(GrupoIcmsCst10))]
        [XmlElement("ICMS20", typeof(GrupoIcmsCst20))]
        [XmlElement("ICMS30", typeof(GrupoIcmsCst30))]
        [XmlElement("ICMS40", typeof(GrupoIcmsCst40_41_50))]
        [XmlElement("ICMS51", typeof(GrupoIcmsCst51))]
        [XmlElement("ICMS60", typeof(GrupoIcmsCst60))]
        [XmlElement("ICMS70", typeof(GrupoIcmsCst70))]
        [XmlElement("ICMS90", typeof(GrupoIcmsCst90))]
        [XmlElement("ICMSPart", typeof(GrupoIcmsPartilhado))]
        [XmlElement("ICMSSN101", typeof(GrupoIcmsCst101))]
        [XmlElement("ICMSSN102", typeof(GrupoIcmsCst102_103_300_400))]
        [XmlElement("ICMSSN201", typeof(GrupoIcmsCst201))]
        [XmlElement("ICMSSN202", typeof(GrupoIcmsCst202_203))]
        [XmlElement("ICMSSN500", typeof(GrupoIcmsCst500))]
        [XmlElement("ICMSSN900", typeof(GrupoIcmsCst900))]
        [XmlElement("ICMSST", typeof(GrupoIcmsRepasseSubstituicao))]
        public object tributo { get; set; }

        public ImpostoIcms()
        {
        }

        /// <summary>
        /// Passing an object of a type not listed on tributo makes serialization throw.
        /// </summary>
        public ImpostoIcms(object imposto)
        {
            tributo = imposto;
        }
    }

    public class GrupoIcmsCst40_41_50
    {
        public int orig { get; set; }

        public string CST { get; set; }

        [XmlElementAttribute(IsNullable = false)]
        public string vICMSDeson { get; set; }

        [XmlElementAttribute(IsNullable = false)]
        public string motDesICMS { get; set; }

        /// <summary>
        /// CST starts as 40, and any other value is the caller's to set. The element name stays
        /// ICMS40 whatever CST holds.
        /// </summary>
        public GrupoIcmsCst40_41_50()
        {
            CST = "40";
        }
    }

    public class GrupoIcmsCst60
    {
        public int orig { get; set; }

        public string CST { get; set; }

        public decimal? vBCSTRet { get; set; }

        public decimal? pST { get; set; }

        public decimal? vICMSSTRet { get; set; }

        public GrupoIcmsCst60()
        {
            CST = "60";
        }

        /// <summary>
        /// Read by the serializer: vBCSTRet is written only when it has a value. pST and vICMSSTRet
        /// follow the same rule below.
        /// </summary>
        public bool vBCSTRetSpecified
        {
            get
            {
                return vBCSTRet.HasValue;
            }
        }

        public bool vICMSSTRetSpecified
        {
            get
            {
                return vICMSSTRet.HasValue;
            }
        }

        public bool pSTSpecified
        {
            get
            {
                return pST.HasValue;
            }
        }
    }

    public class GrupoIcmsCst90
    {
        public int orig { get; set; }

        public string CST { get; set; }

        /// <summary>
        /// Em caso de decisão judicial poderá ficar zero.
        /// </summary>
        public int modBC { get; set; }

        /// <summary>
        /// modBC, vBC, pICMS and vICMS are value types with no Specified property, so they are
        /// always written, as 0 when unset.
        /// </summary>
        public decimal vBC { get; set; }

        /// <summary>
        /// Informe o percentual de redução da base de cálculo, se houver.
        /// </summary>
        public decimal? pRedBC { get; set; }

        /// <summary>
        /// Alíquota do ICMS.
        /// </summary>
        public decimal pICMS { get; set; }

        /// <summary>
        /// Valor do ICMS.
        /// </summary>
        public decimal vICMS { get; set; }

        /// <summary>
        /// Valor do ICMS desonerado.
        /// </summary>
        [XmlElementAttribute(IsNullable = false)]
        public string vICMSDeson { get; set; }

        /// <summary>
        /// Informar com um dos motivos na tabela B : Motivo da desoneração do ICMS.
        /// </summary>
        [XmlElementAttribute(IsNullable = false)]
        public string motDesICMS { get; set; }

        public bool pRedBCSpecified
        {
            get
            {
                return pRedBC.HasValue;
            }
        }

        public GrupoIcmsCst90()
        {
            CST = "90";
        }
    }

    public class GrupoIcmsCst102_103_300_400
    {
        public int orig { get; set; }

        public string CSOSN { get; set; }

        /// <summary>
        /// Unlike CST in the other groups, CSOSN has no default and is omitted while null.
        /// </summary>
        public GrupoIcmsCst102_103_300_400()
        {
        }
    }
}
