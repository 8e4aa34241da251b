/*
 * Stores and finds management reports. A PostgreSQL unique violation on save becomes
 * UnicidadeException, and reports are looked up by description without regard to case.
 */
using DradaRen.Entidades;
using DradaRen.Excecoes;
using DradaRen.Objetos;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DradaRen.Persistencia.Daos
{
    public class DaoRelatorioGerencial : CrudDao<RelatorioGerencial>
    {
        public void Salvar(RelatorioGerencial relatorio)
        {
            try
            {
                base.Salvar(relatorio);
            }
            catch (NHibernate.Exceptions.GenericADOException e)
            {
                // SQLSTATE 23505 is PostgreSQL's unique-violation code; any other database error
                // is rethrown unchanged.
                if ("23505".Equals((e.InnerException as PostgresException)?.SqlState))
                {
                    throw new UnicidadeException(
                        String.Format("Relatório gerencial {0} já cadastrado",
                            relatorio.descricao));
                }
                throw e;
            }
        }

        public RelatorioGerencial Obter(String descricao)
        {
            using (var session = SessaoFactory.AbrirSessao())
            {
                // The input is trimmed and both sides are uppercased, so " caixa " finds a stored
                // "Caixa". A null descricao fails here before any query, and when several reports
                // match, the first is returned.
                descricao = descricao.Trim().ToUpper();

                var lista = session.QueryOver<RelatorioGerencial>()
                    .Where(a => a.descricao.ToUpper() == descricao).List();
                if (lista?.Count == 0)
                {
                    throw new InexistenteException("Registro não encontrado");
                }
                return lista[0];
            }
        }
    }
}
