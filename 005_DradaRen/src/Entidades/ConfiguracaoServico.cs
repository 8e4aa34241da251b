/*
 * Holds the NF-e service settings and small predicates that read its integer codes. These settings
 * cover environment, emission form, contingency data, tokens, certificate and one layout version
 * per SEFAZ service. AtualizarVersoesServicosSefaz replaces all five per-service versions at once.
 */
using System;
using DradaRen.Objetos;
using Newtonsoft.Json;

namespace DradaRen.Entidades
{
    public class ConfiguracaoServico
    {
        public virtual int id { get; set; }
        public virtual int ambiente { get; set; }
        public virtual int formaEmissao { get; set; }
        public virtual bool contingenciaManual { get; set; }
        public virtual string justificativaContingencia { get; set; }
        public virtual DateTime? entradaContingencia { get; set; }
        public virtual string naturezaOperacao { get; set; }
        public virtual string token { get; set; }
        public virtual string csc { get; set; }
        public virtual bool utilizaLayout4 { get; set; }
        public virtual bool homologacaoDesenvolvedor { get; set; }
        /// <summary>
        /// The certificate is excluded from JSON serialization.
        /// </summary>
        [JsonIgnore]
        public virtual CertificadoDigital certificado { get; set; }
        public virtual int timeOutConexao { get; set; }
        public virtual IDNfe.Classes.Servicos.Tipos.VersaoServico versaoRecepcaoEvento { get; set; }
        public virtual IDNfe.Classes.Servicos.Tipos.VersaoServico versaoInutilizacao { get; set; }
        public virtual IDNfe.Classes.Servicos.Tipos.VersaoServico versaoStatusServico { get; set; }
        public virtual IDNfe.Classes.Servicos.Tipos.VersaoServico versaoAutorizacao { get; set; }
        public virtual IDNfe.Classes.Servicos.Tipos.VersaoServico versaoConsultaProtocolo { get; set; }
        public virtual DadosResponsavelTecnico codigoSegurancaResponsavelTecnico { get; set; }

        /// <summary>
        /// True only when formaEmissao is exactly 9. This and ModoEmissaoNormal are not opposites,
        /// because any other value makes both false.
        /// </summary>
        public virtual bool ModoContingenciaAutomatica()
        {
            return formaEmissao.Equals(9);
        }

        public virtual bool ModoEmissaoNormal()
        {
            return formaEmissao.Equals(1);
        }

        /// <summary>
        /// True only when ambiente equals 2.
        /// </summary>
        public virtual bool AmbienteHomologacao()
        {
            return ambiente.Equals(2);
        }

        /// <summary>
        /// Returns Versao400 when utilizaLayout4 is set and Versao310 otherwise. It ignores the
        /// per-service version fields.
        /// </summary>
        public virtual IDNfe.Classes.Servicos.Tipos.VersaoServico ObterVersaoLayout()
        {
            return utilizaLayout4 ? IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao400 : IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310;
        }

        /// <summary>
        /// Copies all five service versions from versoes, which must be non-null. utilizaLayout4 is
        /// left unchanged.
        /// </summary>
        public virtual void AtualizarVersoesServicosSefaz(VersoesServicosSefaz versoes)
        {
            versaoRecepcaoEvento = versoes.versaoRecepcaoEvento;
            versaoInutilizacao = versoes.versaoInutilizacao;
            versaoStatusServico = versoes.versaoStatusServico;
            versaoAutorizacao = versoes.versaoAutorizacao;
            versaoConsultaProtocolo = versoes.versaoConsultaProtocolo;
        }
    }
}
