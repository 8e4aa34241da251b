/*
 * Gives access to payment methods through a new DaoFormaPagamento per call. It looks them up by
 * id, by type, or by type plus the accreditor's CNPJ, and it also lists, saves and finds the
 * change ("troco") method.
 */
using DradaRen.Entidades;
using DradaRen.Persistencia.Daos;
using System.Collections.Generic;

namespace DradaRen.Persistencia.Servicos
{
    public class FormaPagamentoService
    {
        public FormaPagamento Obter(int id)
        {
            return new DaoFormaPagamento().Obter(id);
        }

        public FormaPagamento ObterPrimeiroRegistroPorTipo(TipoFormaPagamento tipoFormaPagamento)
        {
            return new DaoFormaPagamento().ObterPrimeiroRegistroPorTipo(tipoFormaPagamento);
        }

        /// <summary>
        /// This overload calls the DAO's ObterPrimeiroRegistro rather than
        /// ObterPrimeiroRegistroPorTipo, adding the CNPJ as a second filter.
        /// </summary>
        public FormaPagamento ObterPrimeiroRegistroPorTipo(TipoFormaPagamento tipoFormaPagamento, string cnpjCredenciadora)
        {
            return new DaoFormaPagamento().ObterPrimeiroRegistro(tipoFormaPagamento, cnpjCredenciadora);
        }

        public List<FormaPagamento> Listar()
        {
            return new DaoFormaPagamento().Listar("id");
        }

        public void Salvar(FormaPagamento formaPagamento)
        {
            // A negative id is cleared before saving, so -1 reaches the DAO as null; a null
            // formaPagamento is passed to the DAO as-is.
            if (formaPagamento != null && formaPagamento.id < 0) formaPagamento.id = null;
            new DaoFormaPagamento().Salvar(formaPagamento);
        }

        public FormaPagamento ObterFormaPagamentoTroco()
        {
            return new DaoFormaPagamento().ObterTroco();
        }

        /// <summary>
        /// Returns 0 both when no change method exists (InexistenteException) and when its id is
        /// null; any other exception propagates.
        /// </summary>
        public int ObterTrocoId()
        {
            try
            {
                return this.ObterFormaPagamentoTroco().id ?? 0;
            }
            catch (Excecoes.InexistenteException)
            {
                return 0;
            }
        }
    }
}
