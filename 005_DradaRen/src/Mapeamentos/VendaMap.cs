/*
 * Maps the Venda sale entity to the venda table for NHibernate, with ids from seq_venda. Scalar
 * fields become columns, and monetary ones are declared with two decimals. The document series is
 * an embedded component, and the daily movement is a required many-to-one. The customer is a
 * cascaded one-to-one, and itens, cfesComplementares and financeiro are cascaded one-to-many
 * collections keyed by venda_id and loaded eagerly. Saving or deleting a sale therefore carries
 * its customer and all three collections with it.
 */
using FluentNHibernate.Mapping;
using DradaRen.Entidades;

namespace DradaRen.Mapeamentos
{
    public class VendaMap : ClassMap<Venda>
    {
        public VendaMap()
        {
            Table("venda");

            // An id of 0 marks a sale as not yet saved, so NHibernate inserts it and takes its id
            // from seq_venda. Any other id is treated as an existing row to update.
            Id(x => x.id).GeneratedBy.Sequence("seq_venda").UnsavedValue(0);
            Map(x => x.dataHoraEmissao).Column("data_hora_emissao");
            Map(x => x.status).Column("status_venda");
            // Scale(2) declares two decimal places for this column and the other monetary columns
            // below.
            Map(x => x.valorDesconto).Column("valor_desconto").Scale(2);
            Map(x => x.totalDescontoPromocional).Column("total_desconto_promocional").Scale(2);
            Map(x => x.valorAcrescimo).Column("valor_acrescimo").Scale(2);
            Map(x => x.totalItensVenda).Column("total_itens_venda").Scale(2);
            Map(x => x.fonteTributos).Column("fonte_tributos");
            Map(x => x.chaveTributos).Column("chave_tributos");
            Map(x => x.identificacaoObservacaoFisco).Column("identificacao_observacao_fisco");
            Map(x => x.conteudoObservacaoFisco).Column("conteudo_observacao_fisco");
            Map(x => x.observacao);
            Map(x => x.chaveAutorizacao).Column("chave_autorizacao");
            Map(x => x.chaveCancelamento).Column("chave_cancelamento");
            Map(x => x.informacaoRetornoEnvio).Column("informacao_retorno_envio");
            Map(x => x.xmlEnvio).Column("xml_envio");
            Map(x => x.xmlAutorizado).Column("xml_autorizado");
            Map(x => x.xmlCancelamento).Column("xml_cancelamento");
            Map(x => x.assinaturaQrCode).Column("assinatura_qr_code");
            Map(x => x.valorTotalAutorizado).Column("valor_total_autorizado").Scale(2);
            Map(x => x.nomeOperador).Column("nome_operador");
            Map(x => x.nomeVendedor).Column("nome_vendedor");
            Map(x => x.protocoloAutorizacao).Column("protocolo_autorizacao");
            Map(x => x.protocoloCancelamento).Column("protocolo_cancelamento");
            // dataAutorizacaoXml is stored in data_autorizacao, a name without the Xml part.
            Map(x => x.dataAutorizacaoXml).Column("data_autorizacao");
            Map(x => x.valorDocumento).Column("valor_documento").Scale(2);
            Map(x => x.valorICMS).Column("valor_icms").Scale(2);
            Map(x => x.baseCalculoICMS).Column("base_calculo_icms").Scale(2);
            Map(x => x.baseCalculoST).Column("base_calculo_st").Scale(2);
            Map(x => x.valorST).Column("valor_st").Scale(2);
            Map(x => x.valorProdutos).Column("valor_produtos").Scale(2);
            Map(x => x.valorTotalDesconto).Column("valor_total_desconto").Scale(2);
            Map(x => x.valorTotalPis).Column("valor_pis").Scale(2);
            Map(x => x.valorCofins).Column("valor_cofins").Scale(2);
            Map(x => x.valorOutros).Column("valor_outros").Scale(2);
            Map(x => x.valorDesonerado).Column("valor_desonerado").Scale(2);
            // The column is spelled valor_aproximo_tributos, unlike the property, and SQL against
            // the table must use that spelling.
            Map(x => x.valorAproximadoTributos).Column("valor_aproximo_tributos").Scale(2);
            Map(x => x.informacaoComplementar).Column("informacao_complementar");
            Map(x => x.informacaoAdicionalFisco).Column("informacao_adicional_fisco");
            Map(x => x.digitValue).Column("dig_val");
            Map(x => x.token);
            Map(x => x.csc);
            Map(x => x.codigoStatus).Column("codigo_status");
            Map(x => x.mensagemDav).Column("mensagem_dav");
            Map(x => x.mensagemPv).Column("mensagem_pv");
            Map(x => x.numeroCFe).Column("numero_cfe");
            // numeroCfeCancelamento is stored in numero_cfe_cancelado.
            Map(x => x.numeroCfeCancelamento).Column("numero_cfe_cancelado");
            Map(x => x.ambienteEmissao).Column("ambiente_emissao");
            Map(x => x.formaEmissao).Column("forma_emissao");
            Map(x => x.justificativaContingencia).Column("justificativa_contingencia");
            Map(x => x.entradaContingencia).Column("entrada_contingencia");
            Map(x => x.observacaoDavPv).Column("observacao_dav_pv");
            Map(x => x.versaoApp).Column("versao_app");
            Map(x => x.xmlRetorno).Column("xml_retorno");
            Map(x => x.formaAtualizada).Column("forma_atualizada");
            Map(x => x.emailCliente).Column("email_cliente");
            Map(x => x.realizarConfirmacaoPagamento).Column("realizar_confirmacao_pagamento");
            Map(x => x.origemIntegracao).Column("origem_integracao");
            Map(x => x.valorFundoCombatePobreza).Column("valor_fundo_combate_pobreza").Scale(2);
            Map(x => x.valorFundoCombatePobrezaSt).Column("valor_fundo_combate_pobreza_st").Scale(2);
            Map(x => x.valorFundoCombatePobrezaStRetido).Column("valor_fundo_combate_pobreza_st_retido").Scale(2);
            Map(x => x.valorFrete).Column("valor_frete").Scale(2);
            Map(x => x.valorSeguro).Column("valor_seguro").Scale(2);
            Map(x => x.valorImpostoImportacao).Column("valor_imposto_importacao").Scale(2);
            Map(x => x.valorIpi).Column("valor_ipi").Scale(2);
            Map(x => x.valorIpiDevolvido).Column("valor_ipi_devolvido").Scale(2);

            // serieDocumento has no table of its own. Its modelo, serie and numero are columns of
            // venda, and numero is stored as numero_documento.
            Component(x => x.serieDocumento, s =>
            {
                s.Map(x => x.modelo).Column("modelo");
                s.Map(x => x.serie).Column("serie");
                s.Map(x => x.numero).Column("numero_documento");
            });

            // Not.Nullable makes movimento_diario_id required, so NHibernate refuses to save a
            // sale whose movimentoDiario is null.
            References(x => x.movimentoDiario).Column("movimento_diario_id").Not.Nullable();

            // With no property reference, HasOne is a primary-key one-to-one, so the cliente row
            // is matched by sharing the sale's id. Cascade.All saves and deletes it with the sale.
            HasOne(x => x.cliente).Cascade.All();
            // Cascade.All without orphan deletion means that taking an item out of the collection
            // does not delete its row through the cascade.
            HasMany(x => x.itens).KeyColumn("venda_id").Cascade.All().Not.LazyLoad();
            HasMany(x => x.cfesComplementares).KeyColumn("venda_id").Cascade.All().Not.LazyLoad();
            HasMany(x => x.financeiro).KeyColumn("venda_id").Cascade.All().Not.LazyLoad();
        }
    }
}
