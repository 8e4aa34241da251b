/*
 * Maps Emissao onto the emissao table and takes ids from the seq_emissao sequence, with an id of 0
 * marking a row not yet saved. Customer and Pdv fields are flattened into columns of the same row,
 * and the payment form is a foreign key.
 */
using FluentNHibernate.Mapping;
using DradaRen.Entidades;
using DradaRen.Objetos;

namespace DradaRen.Mapeamentos
{
	public class EmissaoMap : ClassMap<Emissao>
	{
		public EmissaoMap()
		{
			Table("emissao");
			Id(x => x.id).GeneratedBy.Sequence("seq_emissao").UnsavedValue(0);
			Map(x => x.tipo);
			Map(x => x.dataHoraEmissao).Column("data_hora_emissao");
			Map(x => x.cooDocumentoVinculado).Column("coo_documento_vinculado");
			Map(x => x.valor).Scale(2);
			Map(x => x.observacao);
			Map(x => x.finalizada);

			Component<VendaCliente>(x => x.cliente, c =>
			{
				c.Map(x => x.cpfCnpj).Column("cpf_cnpj");
				c.Map(x => x.nomeRazao).Column("nome_razao");
				c.Map(x => x.endereco);
			}
			);

			Component<Pdv>(x => x.pdv, p =>
			{
				p.Map(x => x.id).Column("pdv_id");
				p.Map(x => x.ccf).Column("ccf");
				p.Map(x => x.cdc).Column("cdc");
				p.Map(x => x.cer).Column("cer");
				p.Map(x => x.cfc).Column("cfc");
				// Pdv's coo is stored in the coo_emissao column, not in a column named coo.
				p.Map(x => x.coo).Column("coo_emissao");
				p.Map(x => x.crz).Column("crz");
				p.Map(x => x.gnf).Column("gnf");
				p.Map(x => x.grg).Column("grg");
			}
			);

			References(x => x.formaPagamento).Column("forma_pagamento_id");


		}
	}
}
