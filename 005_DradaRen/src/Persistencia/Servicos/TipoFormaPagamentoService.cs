/*
 * Forwards payment-method type lookups, saves and full listings to a new DaoTipoFormaPagamento on
 * each call; lookups key on the string code rather than a numeric id.
 */
using System.Collections.Generic;
using DradaRen.Entidades;
using DradaRen.Persistencia.Daos;

namespace DradaRen.Persistencia.Servicos
{
    public class TipoFormaPagamentoService
    {
        public TipoFormaPagamento Obter(string codigo)
        {
            return new DaoTipoFormaPagamento().Obter(codigo);
        }

        public void Salvar(TipoFormaPagamento tipoFormaPagamento)
        {
            new DaoTipoFormaPagamento().Salvar(tipoFormaPagamento);
        }

        public List<TipoFormaPagamento> Listar()
        {
            return new DaoTipoFormaPagamento().Listar("id");
        }
    }
}
