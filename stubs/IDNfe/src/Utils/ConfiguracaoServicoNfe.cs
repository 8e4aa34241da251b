// Stand-in for the maker's NF-e library (IDNfe; also named SeldeTro), which no registry serves: the service
// configuration DradaRen fills (ObjectFactory.GetConfiguracaoServicoNfe) and the endpoint list read from sefaz/sefaz_url.
using IDNfe.Classes.Enums;
using IDNfe.Classes.Informacoes.Identificacao.Tipos;
using IDNfe.Classes.Servicos.Tipos;
using System.Collections.Generic;

namespace IDNfe.Utils
{
    public class ConfiguracaoServicoNfe
    {
        private static readonly ConfiguracaoServicoNfe instancia = new ConfiguracaoServicoNfe();

        /// <summary>Instância única, compartilhada por quem a pede.</summary>
        public static ConfiguracaoServicoNfe GetInstancia()
        {
            return instancia;
        }

        public bool certificadoTipoA3 { get; set; }
        public string diretorioIntegracaoCertificadoA3 { get; set; }
        /// <summary>Número de série do certificado (A1: procurado no repositório My; A3: enviado ao programa do token).</summary>
        public string certificadoNumeroSerie { get; set; }
        public int numeroSessaoProcessamentoCertificadoA3 { get; set; }
        public Estado uf { get; set; }
        public ModeloDocumento modeloDocumento { get; set; }
        public TipoAmbiente tipoAmbiente { get; set; }
        public TipoEmissao tipoEmissao { get; set; }
        public string diretorioSchemas { get; set; }
        /// <summary>Tempo limite das requisições, em milissegundos.</summary>
        public int timeOut { get; set; }
        public VersaoServico versaoNFeAutorizacao { get; set; }
        public VersaoServico versaoNfeInutilizacao { get; set; }
        public VersaoServico versaoRecepcaoEvento { get; set; }
        public VersaoServico versaoNfeStatusServico { get; set; }
        public VersaoServico versaoNfeConsultaProtocolo { get; set; }
        public List<EnderecoServico> enderecosSefaz { get; set; }
    }

    /// <summary>Endereço de um serviço; a lista já vem filtrada pela UF, ambiente e modelo da configuração,
    /// então só o serviço e a versão escolhem o endereço.</summary>
    public class EnderecoServico
    {
        public EnderecoServico(ServicoNFe servicoNFe, VersaoServico versaoServico, TipoAmbiente tipoAmbiente, Estado estado, ModeloDocumento modeloDocumento, string url)
        {
            this.servicoNFe = servicoNFe;
            this.versaoServico = versaoServico;
            this.url = url;
        }

        public ServicoNFe servicoNFe { get; set; }
        public VersaoServico versaoServico { get; set; }
        public string url { get; set; }
    }

    public static class Auxiliar
    {
        /// <summary>Versao100 → "1.00", Versao310 → "3.10", Versao400 → "4.00".</summary>
        public static string VersaoServicoParaString(this VersaoServico versao)
        {
            switch (versao)
            {
                case VersaoServico.Versao100:
                    return "1.00";
                case VersaoServico.Versao310:
                    return "3.10";
                default:
                    return "4.00";
            }
        }
    }
}
