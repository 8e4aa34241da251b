/*
 * Forwards gerencial report lookups by description, full listings and saves to
 * DaoRelatorioGerencial, building a new DAO for each call so that no state is shared between
 * calls.
 */
using System.Collections.Generic;
using DradaRen.Entidades;
using DradaRen.Persistencia.Daos;

namespace DradaRen.Persistencia.Servicos
{
    public class RelatorioGerencialService
    {
        public RelatorioGerencial Obter(string descricao)
        {
            return new DaoRelatorioGerencial().Obter(descricao);
        }

        public List<RelatorioGerencial> Listar()
        {
            DradaRen.Persistencia.Daos.DaoRelatorioGerencial daoRelatorioGerencial = new Daos.DaoRelatorioGerencial();
            return daoRelatorioGerencial.Listar("id");
        }

        public void Salvar(RelatorioGerencial relatorio)
        {
            new DaoRelatorioGerencial().Salvar(relatorio);
        }
    }
}
