/*
 * Adapts NFC-e generation to layout 3. The ICMS totals lose their FCP and returned-IPI fields, and
 * the XML to send goes out unchanged. The payment indicator is fixed at 0, and no SEFAZ URL is
 * supplied. CriarGrupoPagamento passes the sale's financial entries into a RegistroPagamento and
 * routes type "00" entries to change. It then validates the change and adds one group per listed
 * payment through AdicionarPagamento.
 */
using DradaRen.Entidades;
using DradaRen.Objetos;
using DradaRen.Objetos.Xmls.XmlNfe;
using System.Collections.Generic;

namespace DradaRen.Solucao.Gerenciadores
{
    public class GerenciadorNfceLayout3 : GerenciadorNfce
    {
        private const int PAGAMENTO_VISTA = 0;

        protected override void AtualizarGrupoTotaisIcms(GrupoTotaisIcms grupoTotaisIcms)
        {
            // The layout-4 manager fills these four totals from the sale; here all four are
            // cleared to null.
            grupoTotaisIcms.vFCP = null;
            grupoTotaisIcms.vFCPST = null;
            grupoTotaisIcms.vFCPSTRet = null;
            grupoTotaisIcms.vIPIDevol = null;
        }

        protected override void AdicionarPagamento(List<GrupoPagamentoBase> listaPagamento, GrupoPagamentoBase pagamento)
        {
            // Each payment becomes its own element in the list, rather than being nested in one
            // shared group.
            listaPagamento.Add(pagamento);
        }

        public override string GetXmlEnvioFormatado(string xml)
        {
            return xml;
        }

        protected override TributosProduto AdicionarICMS500(TributosProduto impostoItem, VendaItem item)
        {
            impostoItem.AdicionarIcms500(item);
            return impostoItem;
        }

        protected override TributosProduto AdicionarICMS60(TributosProduto impostoItem, VendaItem item)
        {
            impostoItem.AdicionarIcms60(item);
            return impostoItem;
        }

        protected override List<GrupoPagamentoBase> CriarGrupoPagamento()
        {
            var controlePgto = new RegistroPagamento();
            // Entries are handled in the order of venda.financeiro, with no sorting.
            foreach (var financeiro in venda.financeiro)
            {
                //troco não pode ser enviado como <tPag>, por isso é removida a forma de pagamento dinheiro ao enviar o <det>
                //https://www.nfe.fazenda.gov.br/portal/informe.aspx?ambiente=1W/vAtHLzISaWPrHvPY3vw==&tipoConteudo=6UmBcOjL74o%3d
                if ("00".Equals(financeiro.formaPagamento.tipo.id))
                {
                    controlePgto.AdicionarTroco(financeiro.valor);
                    continue;
                }

                controlePgto.AdicionarPagamento(financeiro);
            }

            // Called only after the loop, once every type "00" value has been added as change.
            controlePgto.ValidarTroco();

            var listaGrupo = new List<GrupoPagamentoBase>();
            // One group is built per payment RegistroPagamento returns, so an empty register
            // yields an empty list.
            foreach (var item in controlePgto.ObterListaPagamentos())
            {
                AdicionarPagamento(listaGrupo, controlePgto.CriaFormaPagamento(item));
            }

            return listaGrupo;
        }

        protected override int? GetIndPag()
        {
            return PAGAMENTO_VISTA;
        }

        protected override string GetUrlSefaz()
        {
            return null;
        }
    }
}
