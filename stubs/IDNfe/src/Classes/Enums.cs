// Stand-in for the maker's NF-e library (IDNfe; also named SeldeTro), which no registry serves: the enums DradaRen
// uses. Estado, VersaoServico and ServicoNFe are stored in the database by name (sefaz.uf, sefaz.versao,
// configuracao_servico.versao_*, url_consulta.versao_layout, sefaz_url.servico); TipoAmbiente and ModeloDocumento
// by number (sefaz_url.ambiente, sefaz.modelo). Estado values are the IBGE state codes (cUF).
namespace IDNfe.Classes.Enums
{
    public enum Estado
    {
        RO = 11, AC = 12, AM = 13, RR = 14, PA = 15, AP = 16, TO = 17,
        MA = 21, PI = 22, CE = 23, RN = 24, PB = 25, PE = 26, AL = 27, SE = 28, BA = 29,
        MG = 31, ES = 32, RJ = 33, SP = 35,
        PR = 41, SC = 42, RS = 43,
        MS = 50, MT = 51, GO = 52, DF = 53
    }
}

namespace IDNfe.Classes.Informacoes.Identificacao.Tipos
{
    /// <summary>tpAmb</summary>
    public enum TipoAmbiente
    {
        Producao = 1,
        Homologacao = 2
    }

    /// <summary>mod</summary>
    public enum ModeloDocumento
    {
        NFe = 55,
        NFCe = 65
    }

    /// <summary>tpEmis</summary>
    public enum TipoEmissao
    {
        Normal = 1,
        ContingenciaOffLine = 9
    }
}

namespace IDNfe.Classes.Servicos.Tipos
{
    /// <summary>Versão do leiaute de um serviço; Auxiliar.VersaoServicoParaString dá o texto ("4.00").</summary>
    public enum VersaoServico
    {
        Versao100,
        Versao310,
        Versao400
    }

    /// <summary>Serviços da SEFAZ cujos endereços ficam em sefaz_url.</summary>
    public enum ServicoNFe
    {
        NfeAutorizacao,
        NfeConsultaProtocolo,
        NfeInutilizacao,
        NfeStatusServico,
        RecepcaoEvento
    }

    /// <summary>Tipo de evento enviado pela RecepcaoEvento (tpEvento).</summary>
    public enum TipoRecepcaoEvento
    {
        Cancelamento = 110111
    }

    /// <summary>indSinc do lote de autorização.</summary>
    public enum IndicadorSincronizacao
    {
        Sincrono = 1
    }
}
