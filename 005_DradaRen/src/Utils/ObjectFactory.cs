/*
 * Assembles the settings the NFe library needs to reach SEFAZ. GetConfiguracaoServicoNfe reads the
 * stored service configuration, the company's state and the environment, and fills the object
 * returned by ConfiguracaoServicoNfe.GetInstancia(). It attaches the endpoint list from
 * GetListaEnderecos, which loads URLs from the database and replaces them for AM NFCe homologation
 * when the developer flag is set. GetSServicosNfe then turns that configuration into an A3 or A1
 * service object, and a small cached list of emission forms backs GetFormaEmissao.
 */
using System;
using System.Collections.Generic;
using IDNfe.Classes.Enums;
using IDNfe.Classes.Informacoes.Identificacao.Tipos;
using IDNfe.Classes.Servicos.Tipos;
using IDNfe.Servicos;
using IDNfe.Utils;
using System.Security.Cryptography.X509Certificates;
using MineTra;
using DradaRen.Objetos;
using DradaRen.Objetos.Enums;
using DradaRen.Objetos.Vos;
using DradaRen.Persistencia.Servicos;
using DradaRen.Entidades;
using System.Security;
using System.Security.Cryptography;
using System.ServiceModel;

namespace DradaRen.Utils
{
    public class ObjectFactory
    {
        /// <summary>
        /// Built on the first GetFormasEmissao call; after that the same instance goes to every
        /// caller, so a change one caller makes to the list is seen by all.
        /// </summary>
        private static List<FormaEmissao> formasEmissao;

        public static List<FormaEmissao> GetFormasEmissao()
        {
            if (formasEmissao == null)
            {
                formasEmissao = new List<FormaEmissao>();
                formasEmissao.Add(new FormaEmissao((int)TipoEmissao.Normal, "Normal"));
                formasEmissao.Add(new FormaEmissao((int)TipoEmissao.ContingenciaOffLine, "Contingência off-line da NFCe"));
            }

            return formasEmissao;
        }

        /// <summary>
        /// Linear search over the cached entries by codigo. A code that matches neither entry falls
        /// back to index 0, the Normal entry, so the method never returns null.
        /// </summary>
        public static FormaEmissao GetFormaEmissao(int codigoFormaEmissao)
        {
            foreach (FormaEmissao formaEmissao in GetFormasEmissao())
            {
                if (formaEmissao.codigo.Equals(codigoFormaEmissao))
                    return formaEmissao;
            }
            return GetFormasEmissao()[0];
        }

        /// <summary>
        /// Endpoints are loaded from the database for the given state, environment, model and
        /// versions, and each row is copied into an EnderecoServico. The developer override applies
        /// only when homologacaoDesenvolvedor is true and the combination is AM, Homologacao and
        /// NFCe; every other combination keeps the database URLs even with the flag set.
        /// </summary>
        public static List<EnderecoServico> GetListaEnderecos(Estado uf, TipoAmbiente ambiente, ModeloDocumento modelo, VersaoesServicosSefaz versoes, bool homologacaoDesenvolvedor)
        {
            List<Entidades.Sefaz> enderecosBanco = new SefazVersaoModeloService().Listar(uf, ambiente, modelo, versoes);

            List<EnderecoServico> enderecos = new List<EnderecoServico>();

            foreach (var endereco in enderecosBanco)
            {
                enderecos.Add(new EnderecoServico(endereco.sefazUrl.servico, endereco.versao, endereco.sefazUrl.ambiente,
                                                endereco.uf, endereco.modelo, endereco.sefazUrl.url));
            }

            if (homologacaoDesenvolvedor)
            {
                if (Estado.AM.Equals(uf) && TipoAmbiente.Homologacao.Equals(ambiente) &&ModeloDocumento.NFCe.Equals(modelo))
                {
                    AtualizarUrlsHomologacaoDesenvolvedor(enderecos);
                }
            }

            return enderecos;
        }

        /// <summary>
        /// Rewrites the URL in place for authorization, inutilization, event reception and status.
        /// Entries for any other service fall through the switch and keep their database URL.
        /// </summary>
        private static void AtualizarUrlsHomologacaoDesenvolvedor(List<EnderecoServico> enderecos)
        {
            foreach (EnderecoServico endereco in enderecos)
            {
                switch (endereco.servicoNFe)
                {
                    case ServicoNFe.NfeAutorizacao:
                        endereco.url = "https://homnfce.sefaz.am.gov.br/nfce-services-nac/services/NfeAutorizacao";
                        break;
                    case ServicoNFe.NfeInutilizacao:
                        endereco.url = "https://homnfce.sefaz.am.gov.br/nfce-services-nac/services/NfeInutilizacao2";
                        break;
                    case ServicoNFe.RecepcaoEvento:
                        endereco.url = "https://homnfce.sefaz.am.gov.br/nfce-services-nac/services/RecepcaoEvento";
                        break;
                    case ServicoNFe.NfeStatusServico:
                        endereco.url = "https://homnfce.sefaz.am.gov.br/nfce-services-nac/services/NfeStatusServico2";
                        break;
                }
            }
        }

        /// <summary>
        /// Loads configuracaoServico when none is passed, but ambiente and homologacaoDesenvolvedor
        /// always come from a second, freshly loaded configuration, not from the argument. Any
        /// exception along the way makes the method return null, so callers must check for null
        /// before calling GetSServicosNfe, which dereferences its argument.
        /// </summary>
        public static ConfiguracaoServicoNfe GetConfiguracaoServicoNfe(Entidades.ConfiguracaoServico configuracaoServico = null)
        {
            try
            {
                if (configuracaoServico == null)
                {
                    configuracaoServico = new ConfiguracaoServicoService().Obter();
                }

                // The state comes from the company's city uf, with Estado.PR passed as the
                // fallback argument. The model comes from a Configuracao set to NFCE, with
                // ModeloDocumento.NFCe as the fallback.
                Estado estadoEmitente = MineTra.Funcoes.ConverterStringEnum(new EmpresaService().Obter().cidade.uf, Estado.PR);

                Entidades.ConfiguracaoServico configSefaz = new ConfiguracaoServicoService().Obter();

                TipoAmbiente tipoAmbiente = MineTra.Funcoes.ConverterStringEnum(configSefaz.ambiente.ToString(), TipoAmbiente.Homologacao);

                ModeloDocumento modeloEmitente = MineTra.Funcoes.ConverterStringEnum(new Configuracao("") { tipoSolucao = TSolucao.NFCE }.GetModeloNota().ToString(), ModeloDocumento.NFCe);

                // Schemas are expected in a Schema folder under the application base directory;
                // the base path goes through ValidarContraBarraDiretorio by ref before that folder
                // name is appended to it.
                string diretorioSchemas = AppDomain.CurrentDomain.BaseDirectory;
                MineTra.Funcoes.ValidarContraBarraDiretorio(ref diretorioSchemas);

                // The versions are gathered in one object because GetListaEnderecos uses them to
                // select endpoint rows, and the same values are copied onto the configuration so
                // the two agree.
                VersaoesServicosSefaz versaoesServicosSefaz = new VersaoesServicosSefaz();
                versaoesServicosSefaz.autorizacao = configuracaoServico.versaoAutorizacao;
                versaoesServicosSefaz.inutilizacao = configuracaoServico.versaoInutilizacao;
                versaoesServicosSefaz.recepcaoEvento = configuracaoServico.versaoRecepcaoEvento;
                versaoesServicosSefaz.statusServico = configuracaoServico.versaoStatusServico;
                versaoesServicosSefaz.consultaProtocolo = configuracaoServico.versaoConsultaProtocolo;

                ConfiguracaoServicoNfe configuracao = ConfiguracaoServicoNfe.GetInstancia();
                configuracao.certificadoTipoA3 = configuracaoServico.certificado.tipoA3;
                configuracao.diretorioIntegracaoCertificadoA3 = configuracaoServico.certificado.diretorioIntegracaoA3;
                configuracao.uf = estadoEmitente;
                configuracao.modeloDocumento = modeloEmitente;
                configuracao.tipoAmbiente = tipoAmbiente;
                configuracao.diretorioSchemas = string.Format("{0}Schema\\", diretorioSchemas);
                configuracao.tipoEmissao = MineTra.Funcoes.ConverterStringEnum(configuracaoServico.formaEmissao.ToString(), TipoEmissao.Normal);
                configuracao.certificadoNumeroSerie = configuracaoServico.certificado.serial;
                // The stored timeout is multiplied by 1000, so a stored 30 becomes 30000.
                configuracao.timeOut = configuracaoServico.timeOutConexao * 1000;
                configuracao.versaoNFeAutorizacao = versaoesServicosSefaz.autorizacao;
                configuracao.versaoNfeInutilizacao = versaoesServicosSefaz.inutilizacao;
                configuracao.versaoRecepcaoEvento = versaoesServicosSefaz.recepcaoEvento;
                configuracao.versaoNfeStatusServico = versaoesServicosSefaz.statusServico;
                configuracao.versaoNfeConsultaProtocolo = versaoesServicosSefaz.consultaProtocolo;
                configuracao.enderecosSefaz = GetListaEnderecos(estadoEmitente, tipoAmbiente, modeloEmitente, versaoesServicosSefaz, configSefaz.homologacaoDesenvolvedor);
                return configuracao;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// For A3 certificates, the session number from EmpresaService is written onto the passed
        /// configuration before ServicosA3 is built from it, so the caller's object changes;
        /// otherwise ServicosA1 is returned.
        /// </summary>
        public static ServicosNfe GetSServicosNfe(ConfiguracaoServicoNfe configuracaoServico)
        {
            if(configuracaoServico.certificadoTipoA3 == true)
            {
                configuracaoServico.numeroSessaoProcessamentoCertificadoA3 = new EmpresaService().ObterSessao();
                return new ServicosA3(configuracaoServico);
            }

            return new ServicosA1(configuracaoServico);
        }
    }
}
