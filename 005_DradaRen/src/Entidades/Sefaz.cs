/*
 * Links a state, document model and service version to a SEFAZ URL entry, so each combination
 * resolves to its endpoint.
 */
using IDNfe.Classes.Enums;
using IDNfe.Classes.Informacoes.Identificacao.Tipos;
using IDNfe.Classes.Servicos.Tipos;

namespace DradaRen.Entidades
{
    public class Sefaz
    {
        public virtual int id { get; set; }
        public virtual Estado uf { get; set; }
        public virtual ModeloDocumento modelo { get; set; }
        public virtual VersaoServico versao { get; set; }
        public virtual SefazUrl sefazUrl { get; set; }

        public Sefaz()
        { }
    }
}
