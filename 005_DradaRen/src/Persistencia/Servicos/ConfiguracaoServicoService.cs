/*
 * Loads and saves the service configuration, keeping the responsible-technician fields in
 * parameters 16, 17 and 18 instead of in the main record. For A3 certificates, it also rewrites
 * settings in an external .config XML file before the database save. ValidarConexaoServico asks
 * the NF-e status service for its status and reports the outcome as a Retorno. When manual
 * contingency is enabled and that check fails, it persists a contingency state through
 * SalvarConfiguracao. ValidarCertificado throws once the certificate expiry date has passed.
 */
using IDNfe.Servicos.Retorno;
using MineTra.Excecoes;
using MineTra.Objetos;
using DradaRen.Entidades;
using DradaRen.Objetos;
using DradaRen.Persistencia.Daos;
using DradaRen.Utils;
using log4net;
using System;
using System.Reflection;
using System.Xml.Linq;

namespace DradaRen.Persistencia.Servicos
{
    public class ConfiguracaoServicoService
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The DAO record is completed with the technician data, which is read from parameters
        /// rather than from the configuration table.
        /// </summary>
        public ConfiguracaoServico Obter()
        {
            ConfiguracaoServico configuracaoServico = new DaoConfiguracaoServico().Obter();
            configuracaoServico.codigoSegurancaResponsavelTecnico = ObterDadosResponsavelTecnico();
            return configuracaoServico;
        }

        /// <summary>
        /// Each parameter is read without failing when it is absent, so a missing 17 or 18 becomes
        /// an empty value. The flag in 16 is read against "S", which matches the "S"/"N" encoding
        /// written by SalvarResponsavelTecnico.
        /// </summary>
        private DadosResponsavelTecnico ObterDadosResponsavelTecnico()
        {
            ParametroService parametroService = new ParametroService();
            return new DadosResponsavelTecnico
            {
                realizarEnvio = parametroService.Obter(16, true).GetValorBooleano("S"),
                codigo = parametroService.ObterValor(17),
                identificador = parametroService.ObterValor(18)
            };
        }

        /// <summary>
        /// The configuration record is written first and the three parameters afterwards, each
        /// through its own save call. The technician data therefore round-trips with Obter.
        /// </summary>
        public void Salvar(ConfiguracaoServico configuracaoServico)
        {
            new DaoConfiguracaoServico().Salvar(configuracaoServico);
            SalvarResponsavelTecnico(configuracaoServico.codigoSegurancaResponsavelTecnico);
        }

        /// <summary>
        /// Stores the flag as "S" or "N" and the two text fields exactly as given; a null csrt
        /// throws on the first property access.
        /// </summary>
        private void SalvarResponsavelTecnico(DadosResponsavelTecnico csrt)
        {
            ParametroService parametroService = new ParametroService();
            parametroService.Salvar(new Parametro(16, csrt.realizarEnvio ? "S" : "N"));
            parametroService.Salvar(new Parametro(17, csrt.codigo));
            parametroService.Salvar(new Parametro(18, csrt.identificador));
        }

        /// <summary>
        /// For an A3 certificate, the external config file is rewritten first. If loading or saving
        /// that XML throws, the database save below never runs.
        /// </summary>
        public void SalvarConfiguracao(ConfiguracaoServico configuracaoServico)
        {
            if (configuracaoServico.certificado != null && configuracaoServico.certificado.tipoA3)
            {
                ConfigurarDadosCertificadoA3(configuracaoServico.certificado);
            }
            this.Salvar(configuracaoServico);
        }

        /// <summary>
        /// Loads IntegradorCertificado.exe.config from the application base directory and updates
        /// the value attribute of the gravarLog and diretorioIntegracao entries under appSettings,
        /// then saves the file. The boolean is lower-cased because bool.ToString gives
        /// "True"/"False" while CarregarLogA3 compares against exactly "true". A missing file or
        /// appSettings element, or an entry without a key or value attribute, throws.
        /// </summary>
        private void ConfigurarDadosCertificadoA3(CertificadoDigital certificado)
        {
            string diretorioAplicativo = string.Format("{0}IntegradorCertificado.exe.config", AppDomain.CurrentDomain.BaseDirectory);
            XElement xmlDoc = XElement.Load(diretorioAplicativo);
            foreach (XElement element in xmlDoc.Element("appSettings").Elements())
            {
                if (element.Attribute("key").Value.Equals("gravarLog"))
                {
                    element.Attribute("value").SetValue(certificado.gravarLog.ToString().ToLower());
                }
                if (element.Attribute("key").Value.Equals("diretorioIntegracao"))
                {
                    element.Attribute("value").SetValue(certificado.diretorioIntegracaoA3);
                }
            }
            xmlDoc.Save(diretorioAplicativo);
        }

        /// <summary>
        /// Reads only the gravarLog entry of the same config file and sets it on the given
        /// instance, which is also returned. Any value other than exactly "true", such as "True",
        /// yields false.
        /// </summary>
        public CertificadoDigital CarregarLogA3(CertificadoDigital certificado)
        {
            string diretorioAplicativo = string.Format("{0}IntegradorCertificado.exe.config", AppDomain.CurrentDomain.BaseDirectory);
            XElement xmlDoc = XElement.Load(diretorioAplicativo);
            foreach (XElement element in xmlDoc.Element("appSettings").Elements())
            {
                if (element.Attribute("key").Value.Equals("gravarLog"))
                {
                    certificado.gravarLog = element.Attribute("value").Value.Equals("true");
                }
            }
            return certificado;
        }

        /// <summary>
        /// Starts from a code-1 result. A status of 107 keeps code "1" with the returned reason.
        /// Any other status becomes code 69 with the raw response text. Exceptions are logged and
        /// turned into an error result rather than rethrown.
        /// </summary>
        public Retorno ValidarConexaoServico(ConfiguracaoServico configuracaoServico)
        {
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                RetornoNfeStatusServico retornoNfe = ObjectFactory
                    .GetSServicosNfe(ObjectFactory.GetConfiguracaoServicoNfe(configuracaoServico))
                    .NfeStatusServico();

                // In manual contingency, the entry time is stamped and formaEmissao is set to 9.
                // The change is saved through SalvarConfiguracao, so an A3 config rewrite can
                // happen here too.
                if (!retornoNfe.Retorno.cStat.Equals(107))
                {
                    //Ação para emissão em contingencia manual
                    if (configuracaoServico.contingenciaManual)
                    {
                        configuracaoServico.entradaContingencia = DateTime.Now;
                        configuracaoServico.formaEmissao = 9;
                        this.SalvarConfiguracao(configuracaoServico);
                    }
                          
                    log.Info($"Retorno comunicação sefaz {retornoNfe.RetornoStr}");
                    retorno.AtualizarRetorno(69, "0", $"Retorno comunicação sefaz {retornoNfe.RetornoStr}");
                }
                else retorno.AtualizarRetorno("1", retornoNfe?.Retorno?.xMotivo);
            }
            catch (Exception ex)
            {
                //Ação para emissão em contingencia manual
                if (configuracaoServico.contingenciaManual)
                {
                    configuracaoServico.entradaContingencia = DateTime.Now;
                    configuracaoServico.formaEmissao = 9;
                    this.SalvarConfiguracao(configuracaoServico);
                }

                // An exception thrown by SalvarConfiguracao inside this catch is not handled and
                // escapes the method.
                log.Error(ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }
            return retorno;
        }

        /// <summary>
        /// Throws only when the current time is strictly after the expiry date returned by
        /// CertificadoUtils; an exactly equal time still passes.
        /// </summary>
        public void ValidarCertificado()
        {
            DateTime dataExpiracao = CertificadoUtils.ObterDataExpiracao();

            if (DateTime.Now > dataExpiracao)
            {
                throw new ValidacaoException(119, "O Certificado Digital está com o prazo de validade vencido, por favor atualize o arquivo no SelneVex para continuar utilizando o sistema.");
            }
        }
    }
}
