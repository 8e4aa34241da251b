using System.Xml.Serialization;

namespace DradaRen.Objetos.Xmls.XmlNfe
{
    public class GrupoIcmsCst00
    {
        public int orig { get; set; }

        public string CST { get; set; }

        public int modBC { get; set; }

        public decimal vBC { get; set; }

        public decimal pICMS { get; set; }

        public decimal vICMS { get; set; }

        public GrupoIcmsCst00()
        {
            CST = "00";
        }
    }

    public class GrupoIcmsCst20
    {
        public int orig { get; set; }

        public string CST { get; set; }

        public int modBC { get; set; }

        public decimal pRedBC { get; set; }

        public decimal vBC { get; set; }

        public decimal pICMS { get; set; }

        public decimal vICMS { get; set; }

        [XmlElement(IsNullable = false)]
        public string vICMSDeson { get; set; }

        [XmlElement(IsNullable = false)]
        public string motDesICMS { get; set; }

        public GrupoIcmsCst20()
        {
            CST = "20";
        }
    }

    public class GrupoIcmsCst101
    {
        public int orig { get; set; }

        public string CSOSN { get; set; }

        public GrupoIcmsCst101()
        {
            CSOSN = "101";
        }
    }

    /// <summary>
    /// Grupos do leiaute que a aplicação não monta (CST 10, 30, 51, 70, partilha, CSOSN 201,
    /// 202/203 e repasse de ST); existem só para o mapeamento das tags em ImpostoIcms.
    /// </summary>
    public class GrupoIcmsCst10
    {
    }

    public class GrupoIcmsCst30
    {
    }

    public class GrupoIcmsCst51
    {
    }

    public class GrupoIcmsCst70
    {
    }

    public class GrupoIcmsPartilhado
    {
    }

    public class GrupoIcmsCst201
    {
    }

    public class GrupoIcmsCst202_203
    {
    }

    public class GrupoIcmsRepasseSubstituicao
    {
    }

    public class GrupoPisAliquota
    {
        public string CST { get; set; }

        public decimal vBC { get; set; }

        public decimal pPIS { get; set; }

        public decimal vPIS { get; set; }
    }

    public class GrupoPisQuantidade
    {
        public string CST { get; set; }

        public decimal qBCProd { get; set; }

        public decimal vAliqProd { get; set; }

        public decimal vPIS { get; set; }
    }

    public class GrupoCofinsAliquota
    {
        public string CST { get; set; }

        public decimal vBC { get; set; }

        public decimal pCOFINS { get; set; }

        public decimal vCOFINS { get; set; }
    }

    public class GrupoCofinsQuatidade
    {
        public string CST { get; set; }

        public decimal qBCProd { get; set; }

        public decimal vAliqProd { get; set; }

        public decimal vCOFINS { get; set; }
    }
}
