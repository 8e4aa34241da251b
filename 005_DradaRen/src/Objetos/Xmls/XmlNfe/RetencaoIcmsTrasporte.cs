/*
 * Plain data holder, with no logic, for ICMS retained on a transport service: amounts, a rate, a
 * CFOP and a municipality code.
 */
namespace DradaRen.Objetos.Xmls.XmlNfe
{
    public class RetencaoIcmsTrasporte
    {
        public decimal vServ { get; set; }
        public decimal vBCRet { get; set; }
        public decimal pICMSRet { get; set; }
        public decimal vICMSRet { get; set; }
        public int CFOP { get; set; }
        public string cMunFG { get; set; }
    }
}
