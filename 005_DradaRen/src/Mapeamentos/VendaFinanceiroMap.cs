/*
 * Maps VendaFinanceiro, one payment line of a sale, to the venda_financeiro table. Card payment
 * details are not kept in their own table. Their fields are grouped into a component stored in
 * columns of the same row.
 */
using FluentNHibernate.Mapping;
using DradaRen.Entidades;

namespace DradaRen.Mapeamentos
{
    public class VendaFinanceiroMap : ClassMap<VendaFinanceiro>
    {
        public VendaFinanceiroMap()
        {
            Table("venda_financeiro");

            // The key combines the sale reference with the ordem position, so one sale can have
            // several payment lines, each told apart by its ordem.
            CompositeId()
            .KeyReference(x => x.venda, "venda_id")
            .KeyProperty(x => x.ordem, "ordem");
            
            // Scale(2) gives the valor column two decimal places when the schema is built from
            // this mapping.
            Map(x => x.valor).Scale(2);
            Map(x => x.troco);

            // A component has no key or table of its own: every card field lands in a cartao_
            // column of this row, and NHibernate loads dadosCartao as null when all of those
            // columns are null.
            Component(x => x.dadosCartao, d =>
            {
                d.Map(x => x.tipoIntegracao).Column("cartao_tipo_integracao");
                d.Map(x => x.codigoEstabelecimento).Column("cartao_merchant_id");
                d.Map(x => x.codigoEstabelecimentoIntegracao).Column("cartao_merchant_id_integracao");
                d.Map(x => x.serial).Column("cartao_serial");
                d.Map(x => x.chaveRequisicao).Column("cartao_chave_requisicao");
                d.Map(x => x.proprietario).Column("cartao_proprietario");
                d.Map(x => x.vencimento).Column("cartao_vencimento");
                d.Map(x => x.codigoAutorizacao).Column("cartao_codigo_autorizacao");
                d.Map(x => x.codigoControle).Column("cartao_codigo_controle");
                d.Map(x => x.nsu).Column("cartao_nsu");
                d.Map(x => x.instituicaoFinanceiraCodigo).Column("cartao_instituicao_financeira_codigo");
                d.Map(x => x.instituicaoFinanceiraNome).Column("cartao_instituicao_financeira_nome");
                d.Map(x => x.instituicaoFinanceiraDescricao).Column("cartao_instituicao_financeira_descricao");
                d.Map(x => x.codigoBandeira).Column("cartao_codigo_bandeira");
                d.Map(x => x.bandeira).Column("cartao_bandeira");
                d.Map(x => x.digitosIniciais).Column("cartao_digitos_iniciais");
                d.Map(x => x.digitosFinais).Column("cartao_digitos_finais");
                d.Map(x => x.numeroParcelas).Column("cartao_numero_parcelas");
                d.Map(x => x.integradorFilaId).Column("cartao_integrador_fila_id");
                d.Map(x => x.lancamentoManual).Column("cartao_lancamento_manual");
                d.Map(x => x.pagamentoConfirmado).Column("cartao_pagamento_confirmado");
            });
            // This id sits on the payment itself, outside the card component, so it is read and
            // written even when dadosCartao is null.
            Map(x => x.cartaoRespostaFiscalId).Column("cartao_resposta_fiscal_id");
            
            // Every payment line must name a payment method, which is loaded eagerly with the
            // line.
            References(x => x.formaPagamento).Column("forma_pagamento_id").Not.Nullable().Not.LazyLoad();
        }
    }
}
