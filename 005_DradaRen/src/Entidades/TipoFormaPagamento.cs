namespace DradaRen.Entidades
{
    public class TipoFormaPagamento
    {
        #region Propriedades

        public virtual string id { get; set; }

        public virtual string descricao { get; set; }

        #endregion

        #region Métodos

        /// <summary>
        /// Verifica se o tipo de finalidade de pagamento permite edição.
        /// </summary>
        /// <returns>True caso seja permitido editar, false caso não seja.</returns>
        public virtual bool PermiteEdicao()
        {
            // Only the ids "00" and "01" are locked. Every other id, including null, may be
            // edited.
            switch (id)
            {
                case "01":
                    return false;
                case "00":
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Verifica se a forma de pagamento é do tipo TEF, cartão crédito ou cartão débito
        /// </summary>
        public virtual bool TipoTef()
        {
            // The match is exact and ordinal, so "3" or " 03" is not a card type. A null id gives
            // false.
            return "03".Equals(id) || "04".Equals(id);
        }

        public override string ToString()
        {
            // An id of "04" with descricao "abc" gives "04-abc". A null field formats as empty
            // text.
            return string.Format("{0}-{1}", id, descricao);
        }

        /// <summary>
        /// Equality and the hash use the id only, so descricao is ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            TipoFormaPagamento formaPagamento;

            formaPagamento = obj as TipoFormaPagamento;

            if (formaPagamento == null)
                return false;
            else
                return string.Equals(formaPagamento.id, id);
        }

        public override int GetHashCode()
        {
            return id == null ? 0 : id.GetHashCode();
        }

        #endregion
    }
}
