/*
 * Adapts NFC-e generation to layout 4. The ICMS totals take their FCP and returned-IPI values from
 * the sale. All payments sit as detPag entries inside a single GrupoPagamentoLayout4 at index 0,
 * and the payment tags are renamed in the XML to send. CriarGrupoPagamento registers the non-"00"
 * entries sorted by ordem and passes the summed "00" value as change. It then builds the group and
 * either writes vTroco or clears it. GetIndPag gives null, and the SEFAZ URL is urlConsulta's with
 * a trailing "/" removed.
 */
using DradaRen.Entidades;
using DradaRen.Objetos;
using DradaRen.Objetos.Xmls.XmlNfe;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DradaRen.Solucao.Gerenciadores
{
    public class GerenciadorNfceLayout4 : GerenciadorNfce
    {
        protected override void AtualizarGrupoTotaisIcms(GrupoTotaisIcms grupoTotaisIcms)
        {
            grupoTotaisIcms.vFCP = venda.valorFundoCombatePobreza;
            grupoTotaisIcms.vFCPST = venda.valorFundoCombatePobrezaSt;
            grupoTotaisIcms.vFCPSTRet = venda.valorFundoCombatePobrezaStRetido;
            grupoTotaisIcms.vIPIDevol = venda.valorIpiDevolvido;
        }

        protected override void AdicionarPagamento(List<GrupoPagamentoBase> listaPagamento, GrupoPagamentoBase pagamento)
        {
            // The first call creates the container group, and later calls reuse index 0, so the
            // list holds at most one element.
            if (MineTra.Funcoes.IsEmptyOrNullList(listaPagamento))
            {
                listaPagamento.Add(new GrupoPagamentoLayout4());
            }

            var grupoPagamentoLayout4 = listaPagamento[0] as GrupoPagamentoLayout4;
            // Payments are appended in call order, so detPag follows the order CriarGrupoPagamento
            // passes them in.
            grupoPagamentoLayout4.detPag.Add(pagamento as GrupoPagamento);
            listaPagamento[0] = grupoPagamentoLayout4;
        }

        protected override List<GrupoPagamentoBase> CriarGrupoPagamento()
        {
            var controlePgto = new RegistroPagamento();

            //troco não pode ser enviado como <tPag>, por isso é removida a forma de pagamento dinheiro ao enviar o <det>
            //https://www.nfe.fazenda.gov.br/portal/informe.aspx?ambiente=1W/vAtHLzISaWPrHvPY3vw==&tipoConteudo=6UmBcOjL74o%3d
            var financeirosSemDinheiro = this.venda.financeiro.Where(f => !f.formaPagamento.tipo.id.Equals("00")).OrderBy(f => f.ordem).ToList();
            // Sorting by ordem makes the detPag order follow that field rather than the list order
            // of venda.financeiro.
            foreach (var financeiro in financeirosSemDinheiro)
            {
                controlePgto.AdicionarPagamento(new ItemGrupoFinanceiro(financeiro));
            }

            // All type "00" entries are summed into one change amount; for example, entries of
            // 10.00 and 5.00 give 15.00, passed once.
            decimal valorEmDinheiro = this.venda.financeiro.Where(f => f.formaPagamento.tipo.id.Equals("00")).Sum(f => f.valor);
            // With no "00" value, AdicionarTroco is never called.
            if (valorEmDinheiro > 0)
            {
                controlePgto.AdicionarTroco(valorEmDinheiro);
            }

            var listaGrupo = new List<GrupoPagamentoBase>();
            foreach (var item in controlePgto.ObterListaPagamentos())
            {
                AdicionarPagamento(listaGrupo, controlePgto.CriaFormaPagamento(item));
            }

            // valorTroco is read back from the register after all payments are in, so it reflects
            // whatever RegistroPagamento keeps from the added change.
            if (controlePgto.valorTroco > 0)
            {
                AtribuirTroco(listaGrupo, controlePgto.valorTroco);
            }
            else
            {
                // With no positive change, vTroco is explicitly set to null on the single group.
                var grupoPagamentoLayout4 = listaGrupo[0] as GrupoPagamentoLayout4;
                grupoPagamentoLayout4.vTroco = null;
                listaGrupo[0] = grupoPagamentoLayout4;
            }

            return listaGrupo;
        }

        protected override TributosProduto AdicionarICMS500(TributosProduto impostoItem, VendaItem item)
        {
            impostoItem.AdicionarIcms500Layout4(item);
            return impostoItem;
        }

        protected override TributosProduto AdicionarICMS60(TributosProduto impostoItem, VendaItem item)
        {
            impostoItem.AdicionarIcms60Layout4(item);
            return impostoItem;
        }

        public override string GetXmlEnvioFormatado(string xml)
        {
            // Renames only the payment element tags, so text that holds "pag" stays as it is.
            xml = xml.Replace("<pag>", "<pagLayout4>").Replace("</pag>", "</pagLayout4>");
            return xml;
        }

        protected override int? GetIndPag()
        {
            // Null here, where layout 3 returns 0.
            return null;
        }

        protected override string GetUrlSefaz()
        {
            // The null-conditional passes null to RemoverUltimoCaracter when urlConsulta is null.
            return MineTra.Funcoes.RemoverUltimoCaracter(this.urlConsulta?.urlSefaz, "/");
        }

        private void AtribuirTroco(List<GrupoPagamentoBase> listaPagamento, decimal valor)
        {
            GrupoPagamentoLayout4 grupoPagamentoLayout4 = listaPagamento[0] as GrupoPagamentoLayout4;
            // vTroco holds a string from FormatarDecimalEua with 2 as the decimal-places argument,
            // not the decimal itself.
            grupoPagamentoLayout4.vTroco = MineTra.Funcoes.FormatarDecimalEua(valor, 2);
            listaPagamento[0] = grupoPagamentoLayout4;
        }
    }
}
