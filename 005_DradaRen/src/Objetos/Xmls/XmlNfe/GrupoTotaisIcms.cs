using System.Xml.Serialization;

namespace DradaRen.Objetos.Xmls.XmlNfe
{
    /// <summary>
    /// Grupo ICMSTot. vFCP, vFCPST, vFCPSTRet e vIPIDevol só existem no layout 4.00; o layout 3.10
    /// os deixa nulos e eles não são gravados.
    /// </summary>
    public class GrupoTotaisIcms
    {
        public decimal vBC { get; set; }

        public decimal vICMS { get; set; }

        public decimal vICMSDeson { get; set; }

        public decimal? vFCP { get; set; }

        public decimal vBCST { get; set; }

        public decimal vST { get; set; }

        public decimal? vFCPST { get; set; }

        public decimal? vFCPSTRet { get; set; }

        public decimal vProd { get; set; }

        public decimal vFrete { get; set; }

        public decimal vSeg { get; set; }

        public decimal vDesc { get; set; }

        public decimal vII { get; set; }

        public decimal vIPI { get; set; }

        public decimal? vIPIDevol { get; set; }

        public decimal vPIS { get; set; }

        public decimal vCOFINS { get; set; }

        public decimal vOutro { get; set; }

        public decimal vNF { get; set; }

        public decimal vTotTrib { get; set; }

        public bool vFCPSpecified
        {
            get
            {
                return vFCP.HasValue;
            }
        }

        public bool vFCPSTSpecified
        {
            get
            {
                return vFCPST.HasValue;
            }
        }

        public bool vFCPSTRetSpecified
        {
            get
            {
                return vFCPSTRet.HasValue;
            }
        }

        public bool vIPIDevolSpecified
        {
            get
            {
                return vIPIDevol.HasValue;
            }
        }
    }

    /// <summary>
    /// Grupo ISSQNtot; a aplicação não emite serviços, o grupo nunca é preenchido.
    /// </summary>
    public class GrupoTotaisIss
    {
    }

    /// <summary>
    /// Grupo retTrib (retenções de tributos); nunca preenchido pela aplicação.
    /// </summary>
    public class TNFeInfNFeTotalRetTrib
    {
    }

    /// <summary>
    /// Grupo fat da cobrança; nunca preenchido pela aplicação.
    /// </summary>
    public class Fatura
    {
    }
}
