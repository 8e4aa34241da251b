/*
 * Represents one payment line of a sale: its method, amount, change flag and card data. Both
 * constructors create a DadosCartao, and the update methods, the checks in Venda and
 * ValidarIgualdadePagamento then use it without a null check. Only
 * AtualizarDadosCartao(RespostaMfe) recreates it when missing. Card data is filled from a
 * RespostaMfe, from another DadosCartao or from a Pos record, and GerarDadosPos builds a Pos back
 * from the stored values. Identity is the pair of ordem and the owning sale's id.
 */
using DradaRen.Objetos;
using DradaRen.Objetos.Retornos.Mfe;
using MineTra;
using Newtonsoft.Json;

namespace DradaRen.Entidades
{
    public class VendaFinanceiro
    {
        /// <summary>
        /// Back reference to the owning sale, kept out of JSON. ToString and Equals read its id
        /// with null-conditional access.
        /// </summary>
        [JsonIgnoreAttribute]
        public virtual Venda venda { get; set; }
        public virtual int ordem { get; set; }
        public virtual FormaPagamento formaPagamento { get; set; }
        public virtual decimal valor { get; set; }
        public virtual bool troco { get; set; }
        public virtual string cartaoRespostaFiscalId { get; set; }
        public virtual DadosCartao dadosCartao { get; set; }

        /// <summary>
        /// Null when formaPagamento or its tipo is null.
        /// </summary>
        public virtual string descricaoFormaPagamento { get { return this.formaPagamento?.tipo?.descricao; } }

        public VendaFinanceiro()
        {
            this.dadosCartao = new DadosCartao();
        }

        /// <summary>
        /// formaPagamento and its integracao must be non-null. The trimmed text of integracao picks
        /// the integration code passed to DadosCartao: "TEF" gives "1", "POS" gives "2", and
        /// anything else gives an empty string.
        /// </summary>
        public VendaFinanceiro(Venda venda, FormaPagamento formaPagamento, decimal valorPagamento, bool formaTroco = false, string autorizacaoCartao = "")
        {
            this.venda = venda;
            this.formaPagamento = formaPagamento;
            this.valor = valorPagamento;
            this.troco = formaTroco;
            this.dadosCartao = new DadosCartao(this.ObterIntegracaoCartao(formaPagamento.integracao.ToString().Trim()));
        }

        public virtual Pos GerarDadosPos()
        {
            var pos = new Pos();            
            // Copies the request key, serial and both establishment codes out of dadosCartao.
            // AtualizarDadosPos copies them in the other direction.
            pos.adquirente.chaveRequisicao = this.dadosCartao.chaveRequisicao;
            pos.serial = this.dadosCartao.serial;

            pos.adquirente.codigoEstabelecimento = this.dadosCartao.codigoEstabelecimento;
            pos.adquirente.codigoEstabelecimentoIntegracao = this.dadosCartao.codigoEstabelecimentoIntegracao;

            return pos;
        }

        public virtual void AtualizarDadosCartao(RespostaMfe respostaMfe)
        {
            // Recreates the card data only when it is null, with the same integration mapping as
            // the constructor. It then overwrites fields from the response, e.g. bin goes to
            // digitosIniciais, codigoPagamento to nsu and idFila to integradorFilaId.
            this.dadosCartao = this.dadosCartao ?? new DadosCartao(this.ObterIntegracaoCartao(formaPagamento.integracao.ToString().Trim()));
            this.dadosCartao.codigoAutorizacao = respostaMfe.codigoAutorizacao;
            this.dadosCartao.digitosIniciais = respostaMfe.bin;
            this.dadosCartao.proprietario = respostaMfe.donoCartao;
            this.dadosCartao.vencimento = respostaMfe.dataExpiracao;
            this.dadosCartao.instituicaoFinanceiraDescricao = respostaMfe.instituicaoFinanceira;
            this.dadosCartao.numeroParcelas = respostaMfe.parcelas;
            this.dadosCartao.digitosFinais = respostaMfe.ultimosQuatroDigitos;
            this.dadosCartao.nsu = respostaMfe.codigoPagamento;
            this.dadosCartao.bandeira = respostaMfe.tipo;
            this.dadosCartao.integradorFilaId = respostaMfe.idFila;
        }

        /// <summary>
        /// Copies into the existing DadosCartao instead of replacing it, so unlisted values such as
        /// chaveRequisicao, serial and integradorFilaId are kept.
        /// </summary>
        public virtual void AtualizarDadosCartao(DadosCartao dadosCartao)
        {
            this.dadosCartao.proprietario = dadosCartao.proprietario;
            this.dadosCartao.vencimento = dadosCartao.vencimento;
            this.dadosCartao.codigoAutorizacao = dadosCartao.codigoAutorizacao;
            this.dadosCartao.codigoControle = dadosCartao.codigoControle;
            this.dadosCartao.nsu = dadosCartao.nsu;
            this.dadosCartao.instituicaoFinanceiraCodigo = dadosCartao.instituicaoFinanceiraCodigo;
            this.dadosCartao.instituicaoFinanceiraNome = dadosCartao.instituicaoFinanceiraNome;
            this.dadosCartao.instituicaoFinanceiraDescricao = dadosCartao.instituicaoFinanceiraDescricao;
            this.dadosCartao.codigoBandeira = dadosCartao.codigoBandeira;
            this.dadosCartao.bandeira = dadosCartao.bandeira;
            this.dadosCartao.digitosIniciais = dadosCartao.digitosIniciais;
            this.dadosCartao.digitosFinais = dadosCartao.digitosFinais;
            this.dadosCartao.numeroParcelas = dadosCartao.numeroParcelas;
        }

        public virtual void AtualizarDadosPos(Pos pos)
        {
            // A null Pos, or one that RegistroValido rejects, changes nothing. codigoCredenciadora
            // is stored as instituicaoFinanceiraCodigo.
            if (pos != null && pos.RegistroValido())
            {
                this.dadosCartao.chaveRequisicao = pos.adquirente.chaveRequisicao;

                this.dadosCartao.codigoEstabelecimento = pos.adquirente.codigoEstabelecimento;
                this.dadosCartao.instituicaoFinanceiraCodigo = pos.adquirente.codigoCredenciadora;
                this.dadosCartao.codigoEstabelecimentoIntegracao = pos.adquirente.codigoEstabelecimentoIntegracao;
                this.dadosCartao.serial = pos.serial;
            }
        }

        public virtual void AtualizarProcessamentoId(string idProcessamentoIntegrador)
        {
            // Blank ids are stored as null. The payment is marked as not manual in every case.
            this.dadosCartao.integradorFilaId = string.IsNullOrWhiteSpace(idProcessamentoIntegrador) ? null : idProcessamentoIntegrador;
            this.dadosCartao.lancamentoManual = false;
        }

        public virtual void AtualizarRespostaFiscal(string respostaFiscalId)
        {
            // Only an id that Funcoes.StringNumerica accepts sets the confirmation and is stored.
            // Any other input changes nothing, so a confirmation is never cleared here.
            if (Funcoes.StringNumerica(respostaFiscalId, false))
            {
                this.dadosCartao.pagamentoConfirmado = true;
                this.cartaoRespostaFiscalId = respostaFiscalId;
            }
        }

        public virtual bool ValidarIgualdadePagamento(DadosCartao dadosCartao)
        {
            // Checks the payment method id first, then ordemParcela against ordem, then the
            // amount. Any mismatch gives false.
            if (dadosCartao.codigoFormaPagamento.Equals(this.formaPagamento.id))
            {
                if (dadosCartao.ordemParcela.Equals(this.ordem))
                {
                    return dadosCartao.valorPagamento.Equals(this.valor);
                }
            }

            return false;
        }

        #region Métodos privados

        private string ObterIntegracaoCartao(string integracao)
        {
            // The match is exact and case-sensitive, so "tef" maps to an empty string.
            switch (integracao)
            {
                case "TEF":
                    return "1";
                case "POS":
                    return "2";
                default:
                    return string.Empty;
            }
        }

        #endregion

        #region Sobrescrita

        public override string ToString()
        {
            var flTroco = this.troco ? "1" : "0";
            // Writes sale id, ordem, payment method id, value (formatted by
            // Funcoes.FormatarDecimalBD) and "1" or "0" for troco, separated by semicolons. A
            // missing sale leaves the first field empty.
            return $"{this.venda?.id};{this.ordem};{this.formaPagamento.id};{Funcoes.FormatarDecimalBD(this.valor)};{flTroco}";
        }

        public override bool Equals(object obj)
        {
            var vendaFinanceiro = obj as VendaFinanceiro;
            if (vendaFinanceiro != null)
            {
                // Two payments with no sale are equal when ordem matches, because the lifted
                // comparison treats two nulls as equal.
                return vendaFinanceiro.ordem.Equals(this.ordem) && vendaFinanceiro.venda?.id == this.venda?.id;
            }

            return false;
        }

        public override int GetHashCode()
        {
            // Uses ordem only, so any two payments that are equal always get the same hash.
            return (this.ordem * 27).GetHashCode();
        }

        #endregion
    }
}
