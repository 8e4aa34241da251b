/*
 * Records fiscal emission events: day opening, management report, cash withdrawal, cash supply and
 * reduction. Each public method maps to one TEmissao and goes through Emitir. Emitir attaches the
 * PDV fetched with its COO counter and copies any payment data. Salvar checks the string
 * attributes before the DAO writes the record. Read methods return the last reduction and the
 * withdrawal/supply totals for a PDV.
 */
using MineTra;
using DradaRen.Entidades;
using DradaRen.Objetos;
using DradaRen.Objetos.Enums;
using DradaRen.Objetos.Vos;
using DradaRen.Persistencia.Daos;
using System;

namespace DradaRen.Persistencia.Servicos
{
    public class EmissaoService
    {
        public void Salvar(Emissao emissao)
        {
            // String attributes are checked before anything reaches the DAO, so a failing check
            // stops the save.
            Funcoes.ValidarAtributosString(emissao);
            new DaoEmissao().Salvar(emissao);
        }

        /// <summary>
        /// A null payment leaves observacao, valor and formaPagamento unset. A payment with id 0 or
        /// below copies observacao and valor but does not look up a payment method.
        /// </summary>
        private void Emitir(int numeroPdv, global::DradaRen.Objetos.Enums.TEmissao tipoEmissao, Pagamento pagamento)
        {
            Emissao emissao = new Emissao(tipoEmissao, true)
            {
                pdv = new PdvService().ObterComContadorAtualizado(numeroPdv, global::DradaRen.Objetos.Enums.TContador.COO)
            };
            if (pagamento != null)
            {
                emissao.observacao = pagamento.observacao;
                emissao.valor = pagamento.valor;
                if (pagamento.id > 0)
                    emissao.formaPagamento = new FormaPagamentoService()
                        .Obter(pagamento.id);
            }

            this.Salvar(emissao);
        }

        public void AberturaDia(int numeroPdv, Pagamento pagamento)
        {
            this.Emitir(numeroPdv, global::DradaRen.Objetos.Enums.TEmissao.ABERTURA_DIA, pagamento);
        }

        public void LeituraX(int numeroPdv)
        {
            this.Emitir(numeroPdv, global::DradaRen.Objetos.Enums.TEmissao.RELATORIO_GERENCIAL, null);
        }

        public void Sangria(int numeroPdv, Pagamento pagamento)
        {
            this.Emitir(numeroPdv, global::DradaRen.Objetos.Enums.TEmissao.SANGRIA, pagamento);
        }

        public void Suprimento(int numeroPdv, Pagamento pagamento)
        {
            this.Emitir(numeroPdv, global::DradaRen.Objetos.Enums.TEmissao.SUPRIMENTO, pagamento);
        }

        public void EmitirReducao(MovimentoDiario movimentoDiario)
        {
            // The PDV id of the movement is used as the PDV number, the same value that
            // ObterComContadorAtualizado receives in Emitir.
            this.Emitir(movimentoDiario.pdv.id, global::DradaRen.Objetos.Enums.TEmissao.REDUCAO, null);
        }

        public Emissao ObterUltimaReducao(int numeroPdv)
        {
            return new DaoEmissao().ObterUltima(numeroPdv, global::DradaRen.Objetos.Enums.TEmissao.REDUCAO);
        }

        public TotalSangriaSuprimentoVO GetTotalSangriaSuprimento(int numeroPdv, DateTime data)
        {
            return new DaoEmissao().ObterTotalSangriaSuprimento(numeroPdv, data);
        }
    }
}
