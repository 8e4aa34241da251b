/*
 * Stores the endpoint URL for one NF-e service in one environment, either production or
 * homologation.
 */
using IDNfe.Classes.Informacoes.Identificacao.Tipos;
using IDNfe.Classes.Servicos.Tipos;

namespace DradaRen.Entidades
{
    public class SefazUrl
    {
        public virtual int id { get; set; }
        public virtual TipoAmbiente ambiente { get; set; }
        public virtual ServicoNFe servico { get; set; }
        public virtual string url { get; set; }

        public SefazUrl()
        { }
    }
}
