// Stand-in for the maker's NF-e library (IDNfe), which no registry serves: web-service calls for an A3 (token)
// certificate. The request goes to the A3 token program through the MineTra file commands (ENTRADA/SAIDA of
// configuracao.diretorioIntegracaoCertificadoA3): codes 2 Autorizacao, 3 ConsultaProtocolo, 4 Inutilizacao,
// 6 RecepcaoEvento, 7 StatusServico. The command content is the JSON {"url", "acao", "envelope", "timeOut"};
// the program posts the envelope with the token's certificate and answers the SOAP response text.
using IDNfe.Classes.Excecoes;
using IDNfe.Classes.Servicos.Tipos;
using IDNfe.Utils;
using Newtonsoft.Json;

namespace IDNfe.Servicos
{
    public class ServicosA3 : ServicosNfe
    {
        public ServicosA3(ConfiguracaoServicoNfe configuracao) : base(configuracao)
        {
        }

        protected override string Transmitir(ServicoNFe servico, string url, string acao, string envelope)
        {
            string conteudo = JsonConvert.SerializeObject(new { url, acao, envelope, timeOut = configuracao.timeOut });
            string resposta = MineTra.Funcoes.GetRetornoIntegracaoA3(
                MineTra.Funcoes.GetInstanciaComandoIntegracao(GetCodigoComando(servico), configuracao.certificadoNumeroSerie, conteudo,
                    configuracao.numeroSessaoProcessamentoCertificadoA3, configuracao.diretorioIntegracaoCertificadoA3));
            if (string.IsNullOrWhiteSpace(resposta))
            {
                throw new NfeServicoException(string.Format("Sem retorno do certificado A3 para o serviço {0}", servico));
            }
            return resposta;
        }

        private static int GetCodigoComando(ServicoNFe servico)
        {
            switch (servico)
            {
                case ServicoNFe.NfeAutorizacao:
                    return 2;
                case ServicoNFe.NfeConsultaProtocolo:
                    return 3;
                case ServicoNFe.NfeInutilizacao:
                    return 4;
                case ServicoNFe.RecepcaoEvento:
                    return 6;
                default:
                    return 7;
            }
        }
    }
}
