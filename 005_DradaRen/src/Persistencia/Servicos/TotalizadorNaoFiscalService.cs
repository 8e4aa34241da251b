/*
 * Forwards non-fiscal totalizer lookups by description, full listings and saves to
 * DaoTotalizadorNaoFiscal, using a new instance for each call.
 */
using System.Collections.Generic;
using DradaRen.Entidades;
using DradaRen.Persistencia.Daos;

namespace DradaRen.Persistencia.Servicos
{
    public class TotalizadorNaoFiscalService
    {
        public TotalizadorNaoFiscal Obter(string descricao)
        {
            return new DaoTotalizadorNaoFiscal().Obter(descricao);
        }

        public List<TotalizadorNaoFiscal> Listar()
        {
            DradaRen.Persistencia.Daos.DaoTotalizadorNaoFiscal daoRelatorioGerencial = new Daos.DaoTotalizadorNaoFiscal();
            return daoRelatorioGerencial.Listar("id");
        }

        /// <summary>
        /// Saving is exposed under the name SalvarTotalizadorNaoFiscal rather than Salvar, so
        /// callers must use that name.
        /// </summary>
        public void SalvarTotalizadorNaoFiscal(TotalizadorNaoFiscal relatorio)
        {
            new DaoTotalizadorNaoFiscal().Salvar(relatorio);
        }
    }
}
