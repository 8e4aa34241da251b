/*
 * Maps ConfiguracaoEmail, the outgoing mail settings, to table "email".
 */
using FluentNHibernate.Mapping;
using DradaRen.Entidades;

namespace DradaRen.Mapeamentos
{
    public class ConfiguracaoEmailMap:ClassMap<ConfiguracaoEmail>
    {
        public ConfiguracaoEmailMap()
        {
            this.Table("email");
            // An id of 0 means not yet saved, so saving inserts with the next value of seq_email.
            this.Id(x => x.id).GeneratedBy.Sequence("seq_email").UnsavedValue(0);
            // Properties mapped without Column() use the property name itself as the column name
            // under the default convention.
            this.Map(x => x.servidor);
            this.Map(x => x.requerAutenticacao).Column("requer_autenticacao");
            this.Map(x => x.usuario);
            this.Map(x => x.senha);
            this.Map(x => x.porta);
            this.Map(x => x.remetenteNome).Column("remetente_nome");
            this.Map(x => x.cc);
            this.Map(x => x.emailCopia).Column("email_copia");
            this.Map(x => x.assunto);
            this.Map(x => x.mensagem);
            this.Map(x => x.segundosTimeout).Column("segundos_timeout");

        }
    }
}
