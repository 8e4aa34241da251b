// Stand-in for the maker's NF-e library (IDNfe; also named SeldeTro), which no registry serves: the SEFAZ web-service
// calls. Each call wraps the XML it is handed as nfeDadosMsg in a SOAP 1.2 envelope, posts it to the
// EnderecoServico URL of the configuration (ServicosA1: HTTP with the A1 client certificate; ServicosA3: through the
// MineTra A3 file commands) and answers the reply document found in the SOAP body. Signing is done by the caller.
using IDNfe.Classes.Excecoes;
using IDNfe.Classes.Servicos.Status;
using IDNfe.Classes.Servicos.Tipos;
using IDNfe.Servicos.Retorno;
using IDNfe.Utils;
using MineTra;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;

namespace IDNfe.Servicos
{
    public abstract class ServicosNfe
    {
        protected const string NamespaceNfe = "http://www.portalfiscal.inf.br/nfe";
        private const string NamespaceSoap12 = "http://www.w3.org/2003/05/soap-envelope";

        protected readonly ConfiguracaoServicoNfe configuracao;

        protected ServicosNfe(ConfiguracaoServicoNfe configuracao)
        {
            this.configuracao = configuracao;
        }

        /// <summary>Transmite o envelope e devolve o texto da resposta (envelope SOAP).</summary>
        protected abstract string Transmitir(ServicoNFe servico, string url, string acao, string envelope);

        /// <summary>Envia o enviNFe já assinado; o indSinc vai no próprio lote.</summary>
        public RetornoBasico NFeAutorizacao(IndicadorSincronizacao indicadorSincronizacao, string xmlAssinado)
        {
            return Executar(ServicoNFe.NfeAutorizacao, configuracao.versaoNFeAutorizacao, xmlAssinado);
        }

        /// <summary>Envia o envEvento já assinado.</summary>
        public RetornoBasico RecepcaoEvento(TipoRecepcaoEvento tipoRecepcaoEvento, string xmlEvento)
        {
            return Executar(ServicoNFe.RecepcaoEvento, configuracao.versaoRecepcaoEvento, xmlEvento);
        }

        /// <summary>Envia o inutNFe já assinado.</summary>
        public RetornoBasico NfeInutilizacao(string xmlInutilizacao)
        {
            return Executar(ServicoNFe.NfeInutilizacao, configuracao.versaoNfeInutilizacao, xmlInutilizacao);
        }

        /// <summary>Consulta a situação da NF-e da chave (consSitNFe).</summary>
        public RetornoBasico NfeConsultaProtocolo(string chave)
        {
            VersaoServico versao = configuracao.versaoNfeConsultaProtocolo;
            string xml = string.Format("<consSitNFe versao=\"{0}\" xmlns=\"{1}\"><tpAmb>{2}</tpAmb><xServ>CONSULTAR</xServ><chNFe>{3}</chNFe></consSitNFe>",
                versao.VersaoServicoParaString(), NamespaceNfe, (int)configuracao.tipoAmbiente, chave);
            return Executar(ServicoNFe.NfeConsultaProtocolo, versao, xml);
        }

        /// <summary>Consulta o status do serviço (consStatServ); 107 = em operação.</summary>
        public RetornoNfeStatusServico NfeStatusServico()
        {
            VersaoServico versao = configuracao.versaoNfeStatusServico;
            string xml = string.Format("<consStatServ versao=\"{0}\" xmlns=\"{1}\"><tpAmb>{2}</tpAmb><cUF>{3}</cUF><xServ>STATUS</xServ></consStatServ>",
                versao.VersaoServicoParaString(), NamespaceNfe, (int)configuracao.tipoAmbiente, (int)configuracao.uf);
            RetornoBasico basico = Executar(ServicoNFe.NfeStatusServico, versao, xml);
            return new RetornoNfeStatusServico
            {
                RetornoCompletoStr = basico.RetornoCompletoStr,
                Retorno = basico.RetornoCompletoStr.ConverteXmlStringEmClass<retConsStatServ>()
            };
        }

        private RetornoBasico Executar(ServicoNFe servico, VersaoServico versao, string xml)
        {
            EnderecoServico endereco = (configuracao.enderecosSefaz ?? new List<EnderecoServico>())
                .FirstOrDefault(e => e.servicoNFe == servico && e.versaoServico == versao);
            if (endereco == null || string.IsNullOrWhiteSpace(endereco.url))
            {
                throw new Exception(string.Format("Endereço do serviço {0} versão {1} não cadastrado para {2}/{3}/{4}",
                    servico, versao.VersaoServicoParaString(), configuracao.uf, configuracao.tipoAmbiente, configuracao.modeloDocumento));
            }

            string namespaceServico = GetNamespaceServico(servico, versao);
            string cabecalho = versao == VersaoServico.Versao400 ? string.Empty
                : string.Format("<soap12:Header><nfeCabecMsg xmlns=\"{0}\"><cUF>{1}</cUF><versaoDados>{2}</versaoDados></nfeCabecMsg></soap12:Header>",
                    namespaceServico, (int)configuracao.uf, versao.VersaoServicoParaString());
            string envelope = string.Format("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap12:Envelope xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" " +
                "xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:soap12=\"{0}\">{1}<soap12:Body><nfeDadosMsg xmlns=\"{2}\">{3}</nfeDadosMsg></soap12:Body></soap12:Envelope>",
                NamespaceSoap12, cabecalho, namespaceServico, Regex.Replace(xml, @"^\s*<\?xml[^>]*\?>", string.Empty));

            string resposta = Transmitir(servico, endereco.url, string.Format("{0}/{1}", namespaceServico, GetMetodoServico(servico, versao)), envelope);
            return new RetornoBasico { RetornoCompletoStr = ExtrairRetorno(resposta) };
        }

        /// <summary>Documento dentro do resultado (nfeResultMsg) do corpo SOAP; uma falha SOAP vira NfeServicoException.</summary>
        private static string ExtrairRetorno(string resposta)
        {
            XmlDocument documento = new XmlDocument();
            documento.XmlResolver = null;
            documento.LoadXml(resposta);
            XmlElement resultado = documento.GetElementsByTagName("Body", NamespaceSoap12).OfType<XmlElement>()
                .SelectMany(corpo => corpo.ChildNodes.OfType<XmlElement>()).FirstOrDefault();
            if (resultado == null)
            {
                throw new NfeServicoException("Resposta do serviço sem conteúdo");
            }
            if ("Fault".Equals(resultado.LocalName))
            {
                throw new NfeServicoException(string.Format("Falha no serviço: {0}", resultado.InnerText.Trim()));
            }
            XmlElement retorno = resultado.ChildNodes.OfType<XmlElement>().FirstOrDefault();
            return (retorno ?? resultado).OuterXml;
        }

        private static string GetNamespaceServico(ServicoNFe servico, VersaoServico versao)
        {
            bool versao4 = versao == VersaoServico.Versao400;
            string nome;
            switch (servico)
            {
                case ServicoNFe.NfeAutorizacao:
                    nome = versao4 ? "NFeAutorizacao4" : "NfeAutorizacao";
                    break;
                case ServicoNFe.NfeConsultaProtocolo:
                    nome = versao4 ? "NFeConsultaProtocolo4" : "NfeConsulta2";
                    break;
                case ServicoNFe.NfeInutilizacao:
                    nome = versao4 ? "NFeInutilizacao4" : "NfeInutilizacao2";
                    break;
                case ServicoNFe.NfeStatusServico:
                    nome = versao4 ? "NFeStatusServico4" : "NfeStatusServico2";
                    break;
                default:
                    nome = versao4 ? "NFeRecepcaoEvento4" : "RecepcaoEvento";
                    break;
            }
            return string.Format("{0}/wsdl/{1}", NamespaceNfe, nome);
        }

        private static string GetMetodoServico(ServicoNFe servico, VersaoServico versao)
        {
            string sufixo = versao == VersaoServico.Versao400 ? string.Empty : "2";
            switch (servico)
            {
                case ServicoNFe.NfeAutorizacao:
                    return "nfeAutorizacaoLote";
                case ServicoNFe.NfeConsultaProtocolo:
                    return "nfeConsultaNF" + sufixo;
                case ServicoNFe.NfeInutilizacao:
                    return "nfeInutilizacaoNF" + sufixo;
                case ServicoNFe.NfeStatusServico:
                    return "nfeStatusServicoNF" + sufixo;
                default:
                    return "nfeRecepcaoEvento";
            }
        }
    }
}
