// Stand-in for the maker's NF-e library (IDNfe), which no registry serves: the SEFAZ reply documents DradaRen reads,
// deserialised with XmlSerializer from the XML the web service answers: the protocol (whole, since DradaRen writes it
// back into the nfeProc), and of the situation query and the status only the fields DradaRen reads.
using System.Xml.Serialization;

namespace IDNfe.Classes.Consulta
{
    /// <summary>protNFe: protocolo de autorização devolvido pela SEFAZ.</summary>
    [XmlRoot("protNFe")]
    public class RetornoProtocolo
    {
        [XmlAttribute(DataType = "token")]
        public string versao { get; set; }

        public InformacaoProtocolo infProt { get; set; }
    }

    /// <summary>infProt</summary>
    public class InformacaoProtocolo
    {
        [XmlAttribute(DataType = "ID")]
        public string Id { get; set; }
        public int tpAmb { get; set; }
        public string verAplic { get; set; }
        public string chNFe { get; set; }
        public string dhRecbto { get; set; }
        public string nProt { get; set; }
        public string digVal { get; set; }
        public string cStat { get; set; }
        public string xMotivo { get; set; }

        /// <summary>100 autorizado o uso, 150 autorizado fora de prazo.</summary>
        public bool ValidarAutorizacao()
        {
            return "100".Equals(cStat) || "150".Equals(cStat);
        }

        /// <summary>102 inutilização de número homologada.</summary>
        public bool ValidarInutilizacao()
        {
            return "102".Equals(cStat);
        }
    }
}

namespace IDNfe.Classes.Servicos.Consulta
{
    /// <summary>retConsSitNFe: resposta da consulta de situação (NfeConsultaProtocolo).</summary>
    [XmlRoot("retConsSitNFe", Namespace = "http://www.portalfiscal.inf.br/nfe")]
    public class retConsSitNFe
    {
        public int cStat { get; set; }

        [XmlElement("protNFe")]
        public IDNfe.Classes.Consulta.RetornoProtocolo protocoloRetorno { get; set; }
    }
}

namespace IDNfe.Classes.Servicos.Status
{
    /// <summary>retConsStatServ: resposta do NfeStatusServico (107 = serviço em operação).</summary>
    [XmlRoot("retConsStatServ", Namespace = "http://www.portalfiscal.inf.br/nfe")]
    public class retConsStatServ
    {
        public int cStat { get; set; }
        public string xMotivo { get; set; }
    }
}
