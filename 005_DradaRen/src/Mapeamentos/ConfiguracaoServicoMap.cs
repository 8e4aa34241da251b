/*
 * Maps ConfiguracaoServico to table "configuracao_servico". This row holds the fiscal service
 * settings the monitors read and write: emission form, environment, contingency state, service
 * versions, and the embedded certificate data. Most properties map to snake_case columns, and the
 * certificate is flattened into the same row instead of getting its own table.
 */
using FluentNHibernate.Mapping;
using DradaRen.Entidades;
using DradaRen.Objetos;

namespace DradaRen.Mapeamentos
{
    public class ConfiguracaoServicoMap:ClassMap<ConfiguracaoServico>
    {
        public ConfiguracaoServicoMap()
        {
            this.Table("configuracao_servico");
            // An id of 0 is treated as unsaved, so saving it inserts using
            // seq_configuracao_servico.
            this.Id(x => x.id).GeneratedBy.Sequence("seq_configuracao_servico").UnsavedValue(0);
            this.Map(x => x.formaEmissao).Column("forma_emissao");
            this.Map(x => x.ambiente);
            this.Map(x => x.justificativaContingencia).Column("justificativa_contingencia");
            this.Map(x => x.naturezaOperacao).Column("natureza_operacao");
            this.Map(x => x.token);
            this.Map(x => x.csc);
            // The nullable contingency entry time is cleared along with the manual flag when the
            // NFC-e monitor leaves contingency.
            this.Map(x => x.entradaContingencia).Column("entrada_contingencia");
            this.Map(x => x.timeOutConexao).Column("timeout_conexao");
            this.Map(x => x.versaoRecepcaoEvento).Column("versao_recepcao_evento");
            this.Map(x => x.versaoInutilizacao).Column("versao_inutilizacao");
            this.Map(x => x.versaoStatusServico).Column("versao_status_servico");
            this.Map(x => x.versaoAutorizacao).Column("versao_autorizacao");
            this.Map(x => x.versaoConsultaProtocolo).Column("versao_consulta_protocolo");
            this.Map(x => x.homologacaoDesenvolvedor).Column("homologacao_desenvolvedor");
            this.Map(x => x.utilizaLayout4).Column("utiliza_layout_4");
            this.Map(x => x.contingenciaManual).Column("contingencia_manual");
            // Component mapping: the certificado object has no table or id of its own, and its
            // four fields are read from and written to columns of this same row.
            this.Component(x=>x.certificado, c =>
            {
                c.Map(x => x.serial).Column("certificado_serial");
                // The property dataVencimento is stored in a column named for expiration,
                // "certificado_data_expiracao".
                c.Map(x => x.dataVencimento).Column("certificado_data_expiracao");
                c.Map(x => x.tipoA3).Column("tipo_a3");
                c.Map(x => x.diretorioIntegracaoA3).Column("diretorio_integracao_certificado");
            });
        }
    }
}
