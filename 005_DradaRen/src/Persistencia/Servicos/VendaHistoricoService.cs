/*
 * Saves, deletes and queries sale history entries through a new DaoVendaHistorico on each call.
 */
using System.Collections.Generic;
using DradaRen.Entidades;
using DradaRen.Persistencia.Daos;

namespace DradaRen.Persistencia.Servicos
{
    public class VendaHistoricoService
    {
        public void Salvar(VendaHistorico historico)
        {
            new DaoVendaHistorico().Salvar(historico);
        }

        public void Excluir(VendaHistorico historico)
        {
            new DaoVendaHistorico().Excluir(historico);
        }

        /// <summary>
        /// Returns the history entries for one document, identified by its document number, series
        /// and PDV number taken together.
        /// </summary>
        public List<VendaHistorico> ObterHistorico(long numeroDocumento, int serie, int numeroPdv)
        {
            return new DaoVendaHistorico().ListarHistoricoVenda(numeroDocumento, serie, numeroPdv);
        }
    }
}
