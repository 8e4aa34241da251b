/*
 * Maps the Pdv entity to the pdv table. A row holds installation and license-check timestamps,
 * counters stored under their property names, and the licence text. It also links the Pdv to its
 * empresa and to equipment, fiscal series and printer rows.
 */
using FluentNHibernate.Mapping;
using DradaRen.Entidades;
using DradaRen.Objetos;
using System;

namespace DradaRen.Mapeamentos
{
    public class PdvMap : ClassMap<Pdv>
    {
        public PdvMap()
        {
            this.Table("pdv");
            this.Id(x => x.id).GeneratedBy.Sequence("seq_pdv").UnsavedValue(0);
            this.Map(x => x.dataHoraInstalacao).Column("data_hora_instalacao");
            this.Map(x => x.dataUltimaVerificacaoAtualizacaoLicenca).Column("data_ultima_verificacao_atualizacao_licenca");
            this.Map(x => x.identificacaoAplicativo).Column("identificacao_aplicativo");
            this.Map(x => x.ccf);
            this.Map(x => x.cdc);
            this.Map(x => x.cer);
            this.Map(x => x.cfc);
            this.Map(x => x.coo);
            this.Map(x => x.cro);
            this.Map(x => x.crz);
            this.Map(x => x.gnf);
            this.Map(x => x.grg);
            this.Map(x => x.inativo);
            this.Map(x => x.gt).Scale(2);
            this.Map(x => x.licencaCriptografada).Column("licenca");
            // Only empresa_id is declared not-null, so the references below it may be left empty.
            this.References(x => x.empresa).Column("empresa_id").Not.Nullable();
            // Not.LazyLoad loads these referenced rows together with the Pdv instead of as lazy
            // proxies, so they can still be read after the session closes.
            this.References(x => x.equipamento).Column("equipamento_id").Not.LazyLoad();
            this.References(x => x.serieNfce).Column("serie_nfce_id").Not.LazyLoad();
            this.References(x => x.serieSat).Column("serie_sat_id").Not.LazyLoad();
            this.References(x => x.serieNfe).Column("serie_nfe_id").Not.LazyLoad();
            this.References(x => x.impressora).Column("impressora_id").Not.LazyLoad();            
        }
    }
}
