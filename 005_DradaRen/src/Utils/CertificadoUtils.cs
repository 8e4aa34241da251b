/*
 * Signs fiscal XML documents and reports certificate expiry for two kinds of certificate.
 * RealizarAssinatura rejects blank XML, maps the signature type to the element to sign, and parses
 * the XML into the per-thread doc through ValidarEstruturaXML. An A1 certificate must then be
 * found in the machine store and is used to add an enveloped XML-DSig signature to that same doc.
 * An A3 certificate is handed to the MineTra integration as a command carrying the XML as JSON.
 * ObterDataExpiracao reads the stored service configuration, and failures surface as
 * ValidacaoException with numeric codes.
 */
using DradaRen.Entidades;
using DradaRen.Excecoes;
using DradaRen.Objetos;
using DradaRen.Objetos.Enums;
using DradaRen.Persistencia.Servicos;
using MineTra.Excecoes;
using MineTra.Objetos;
using log4net;
using Newtonsoft.Json;
using System;
using System.Globalization;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace DradaRen.Utils
{
    public static class CertificadoUtils
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Shared by ValidarEstruturaXML and ObterXmlAssinadoA1 and replaced on each call; kept
        /// per thread, so concurrent signings each work on their own document.
        /// </summary>
        [ThreadStatic]
        private static XmlDocument doc;

        /// <summary>
        /// Método para validar o certifcado, caso esteja inválido dispara uma exceção com a mensagem específica
        /// </summary>
        /// <param name="certificadoDigital">certificado digital A1</param>
        private static void ValidarCeritificadoA1(X509Certificate2 certificadoDigital)
        {
            // A null certificate fails with code 112, like every other check in this method.
            if (certificadoDigital == null)
            {
                log.Debug($"Certificado digital não informado");
                throw new ValidacaoException(112, "Certificado digital não informado");
            }

            // The lookup is by serial number in the LocalMachine personal store with validOnly
            // false. An expired or untrusted certificate still matches; it only has to be
            // installed on this machine.
            X509Store store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
            store.Open(OpenFlags.OpenExistingOnly);
            X509Certificate2Collection collection = (X509Certificate2Collection)store.Certificates.Find(X509FindType.FindBySerialNumber, certificadoDigital.SerialNumber, false);
            if (collection.Count == 0)
            {
                log.Info($"Nenhum certificado encontrado. {"Certificado digital inválido"}");
                throw new ValidacaoException(112, "Certificado digital inválido");
            }

            // Both checks are needed because PrivateKey is the key ObterXmlAssinadoA1 signs with.
            if (!certificadoDigital.HasPrivateKey || certificadoDigital.PrivateKey == null)
            {
                log.Info($"Certificado digital não possue chave privada");
                throw new ValidacaoException(112, "Certificado digital não possue chave privada");
            }

            store.Close();
        }

        /// <summary>
        /// Assina o xml utilizando certificado A1
        /// </summary>
        private static string ObterXmlAssinadoA1(string tagAssinatura, X509Certificate2 certificado)
        {
            try
            {
                // Signs the document loaded by ValidarEstruturaXML, so that method must run first
                // on the same thread.
                var signedXml = new SignedXml(doc);
                log.Error($"signedXml.SignedInfo.SignatureMethod{signedXml.SignedInfo.SignatureMethod}");
                signedXml.SigningKey = certificado.PrivateKey;
                signedXml.SignedInfo.SignatureMethod = "http://www.w3.org/2000/09/xmldsig#rsa-sha1";

                Reference reference = new Reference();

                // Index 0 is valid because ValidarEstruturaXML required exactly one element with
                // this tag. An Id of "NFe123" gives the reference Uri "#NFe123", and an element
                // without Id leaves the Uri unset.
                XmlAttributeCollection nodeInfNFe = doc.GetElementsByTagName(tagAssinatura)[0].Attributes;
                foreach (XmlAttribute attribute in nodeInfNFe)
                {
                    if ("Id".Equals(attribute.Name))
                    {
                        reference.Uri = $"#{attribute.InnerText}";
                    }
                }

                // The enveloped transform drops the Signature element from the digest before C14N
                // canonicalizes the rest; without it, appending the signature would change the
                // digested content.
                reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
                reference.AddTransform(new XmlDsigC14NTransform());
                reference.DigestMethod = "http://www.w3.org/2000/09/xmldsig#sha1";

                signedXml.AddReference(reference);

                KeyInfo keyInfo = new KeyInfo();
                // Embeds the certificate in KeyInfo so a verifier can take the public key from the
                // signed XML itself.
                keyInfo.AddClause(new KeyInfoX509Data(certificado));

                signedXml.KeyInfo = keyInfo;
                signedXml.ComputeSignature();
                // Descends through last children from the root until it reaches the signed
                // element, then moves to its parent. The Signature is therefore appended as the
                // next sibling, so NFe > infNFe becomes NFe > infNFe, Signature. Only the
                // last-child chain is searched.
                XmlNode nodeSignatura = doc.DocumentElement.LastChild;

                while (nodeSignatura != null && nodeSignatura.Name != tagAssinatura)
                {
                    nodeSignatura = nodeSignatura.LastChild;
                }

                nodeSignatura = nodeSignatura.ParentNode;
                nodeSignatura.AppendChild(doc.ImportNode(signedXml.GetXml(), true));

                return doc?.OuterXml;
            }
            catch (Exception ex)
            {
                // Any failure during signing is logged with its original exception and rethrown as
                // code 112.
                log.Error("Falha ao assinar xml", ex);
                throw new ValidacaoException(112, "Falha ao assinar xml");
            }
        }

        private static string ObterDadosA3(CertificadoDigital certificado, bool assinaturaXml, DadosEnvio dadosEnvio = null)
        {
            // The signing call sends the serialized DadosEnvio with command type 1. The expiry
            // call sends an empty string with type 5.
            string dadosJson = assinaturaXml ? JsonConvert.SerializeObject(dadosEnvio) : string.Empty;
            int tipo = assinaturaXml ? 1 : 5;
            int sessao = GetSessaoA3();
            return MineTra.Funcoes.GetRetornoIntegracaoA3(
                MineTra.Funcoes.GetInstanciaComandoIntegracao(tipo, certificado.serial, dadosJson, sessao, certificado.diretorioIntegracaoA3));
        }

        /// <summary>
        /// Takes the session from EmpresaService; any failure there falls back to session 1.
        /// </summary>
        private static int GetSessaoA3()
        {
            try
            {
                EmpresaService empresaService = new EmpresaService();
                return empresaService.ObterSessao();
            }
            catch (Exception)
            {
                return 1;
            }
        }

        private static DateTime ObterDataExpiracaoA3(CertificadoDigital certificado)
        {
            log.Debug($"Serial => {certificado?.serial}");
            string dadosRetorno = ObterDadosA3(certificado, false);
            // A blank reply from the integration becomes code 133.
            if(string.IsNullOrWhiteSpace(dadosRetorno))
            {
                throw new ValidacaoException(133, "Não encontrado data de expiração no certificado!");
            }
            log.Error($"DATA ==>{dadosRetorno}");
            // Parsed with pt-BR culture, so the day comes before the month; text that does not
            // parse throws from Convert rather than as ValidacaoException.
            return Convert.ToDateTime(dadosRetorno, new CultureInfo("pt-BR"));
        }

        private static string ObterXmlAssinadoA3(CertificadoDigital certificado, DadosEnvio dadosAssinatura)
        {
            log.Debug($"Serial => {certificado?.serial}");
            string xmlAssinado = ObterDadosA3(certificado, true, dadosAssinatura);
            // A blank reply from the integration is reported with the same code 112 as a failed A1
            // signature.
            if (string.IsNullOrWhiteSpace(xmlAssinado))
            {
                throw new ValidacaoException(112, "Falha ao assinar xml");
            }
            return xmlAssinado;
        }

        private static void ValidarEstruturaXML(string xml, string tagAssinatura)
        {
            try
            {
                doc = new XmlDocument();
                // With no resolver, external DTDs and entities are not fetched. With
                // PreserveWhitespace false, insignificant whitespace is dropped, so the A1 path
                // signs and returns the reformatted text from OuterXml.
                doc.XmlResolver = null;
                doc.PreserveWhitespace = false;
                doc.LoadXml(xml);
            }
            catch (Exception ex)
            {
                log.Error("XML mal formatado", ex);
                throw new ValidacaoException(112, "XML mal formatado");
            }

            // Requires exactly one element with the tag: none or several both fail with code 112.
            switch (doc.GetElementsByTagName(tagAssinatura).Count)
            {
                case 0:
                    throw new ValidacaoException(112, $"Tag de assinatura {tagAssinatura} inexistente");
                case 1:
                    break;
                default:
                    throw new ValidacaoException(112, $"Tag de assinatura {tagAssinatura} não é única");
            }
        }

        private static string ObterTagAssinatura(TAssinatura tipoAssinatura)
        {
            // CANCELAMENTO maps to infEvento and INUTILIZACAO to infInut; every other value,
            // EMISSAO included, maps to infNFe.
            switch (tipoAssinatura)
            {
                case TAssinatura.CANCELAMENTO:
                    return "infEvento";
                case TAssinatura.INUTILIZACAO:
                    return "infInut";
                default:
                    return "infNFe";
            }
        }

        public static DateTime ObterDataExpiracao()
        {
            try
            {
                // Instancia dos serviços relacionados
                ConfiguracaoServicoService configuracaoServicoService = new ConfiguracaoServicoService();

                // Busca as informações cadastradas sobre configurações de serviço
                ConfiguracaoServico configuracaoServico = configuracaoServicoService.Obter();

                // A missing certificate gives code 113. An InexistenteException from Obter gives
                // code 114, and other exceptions pass through unchanged.
                if (configuracaoServico.certificado == null)
                {
                    log.Debug($"Certificado não definido nas configurações do serviço!");
                    throw new ValidacaoException(113, $"Certificado não definido nas configurações do serviço!");
                }

                // A3 asks the integration for the date. A1 only requires an imported certificate
                // and then returns the stored dataVencimento, not a value read from the
                // certificate.
                if (configuracaoServico.certificado.tipoA3)
                {
                    return ObterDataExpiracaoA3(configuracaoServico.certificado);
                }
                else if (configuracaoServico.certificado.Obter() == null)
                {
                    log.Debug($"Não existe Certificado Digital importado, por favor acesse o SelneVex para importar o arquivo!");
                    throw new ValidacaoException(120, $"Não existe Certificado Digital importado, por favor acesse o SelneVex para importar o arquivo!");
                }

                return configuracaoServico.certificado.dataVencimento;
            }
            catch (InexistenteException)
            {
                log.Debug($"Configurações do serviço NFCe não definida!");
                throw new ValidacaoException(114, $"Configurações do serviço NFCe não definida!");
            }
        }

        /// <summary>
        /// Realiza a assinatura do XML informado utilizando o certificado digital do cliente
        /// </summary>
        /// <param name="xml">XML a ser assinado</param>
        /// <param name="tipoAssinatura">Tipo da assinatura: CANCELAMENTO, INUTILIZACAO ou EMISSAO</param>
        /// <returns>XML assinado ou dispara exceção com a mensagem do erro</returns>
        public static string RealizarAssinatura(CertificadoDigital certificado, string xml,
            TAssinatura tipoAssinatura)
        {
            // Valida se o XML foi informado
            if (string.IsNullOrWhiteSpace(xml))
            {
                log.Debug($"XML não informado");
                throw new ValidacaoException(112, "XML não informado");
            }

            // Obtém a tag de acordo com o tipo de assinatura
            string tagAssinatura = ObterTagAssinatura(tipoAssinatura);
            // Runs for both certificate kinds, so the A3 path also gets the parsing and single-tag
            // checks.
            ValidarEstruturaXML(xml, tagAssinatura);

            // Realiza a assinatura
            if (!certificado.tipoA3)
            {
                X509Certificate2 certificadoDigital = certificado.Obter();
                ValidarCeritificadoA1(certificadoDigital);
                log.Debug($"ObterXmlAssinadoA1 - Tipo => {tipoAssinatura.ToString()}");
                return ObterXmlAssinadoA1(tagAssinatura, certificadoDigital);
            }
            else
            {
                log.Debug($"ObterXmlAssinadoA3 - Tipo => {tipoAssinatura.ToString()}");
                // The A3 path receives the original XML string and tag name, not the reparsed doc.
                return ObterXmlAssinadoA3(certificado, new DadosEnvio(xml, tagAssinatura));
            }
        }
    }
}
