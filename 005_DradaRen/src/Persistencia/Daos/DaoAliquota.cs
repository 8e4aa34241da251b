/*
 * Saves and looks up Aliquota records. On save, a database unique-key violation becomes a readable
 * UnicidadeException. A lookup that finds nothing raises InexistenteException.
 */
using DradaRen.Entidades;
using DradaRen.Excecoes;
using Npgsql;
using System.Collections.Generic;

namespace DradaRen.Persistencia.Daos
{
    public class DaoAliquota : CrudDao<Aliquota>
    {
        public void Salvar(Aliquota aliquota)
        {
            try
            {
                base.Salvar(aliquota);
            }
            catch (NHibernate.Exceptions.GenericADOException e)
            {
                // SQLSTATE 23505 is PostgreSQL's unique_violation, and any other ADO error is
                // rethrown. For example, valor 5 with servico true gives a message naming 5 in
                // 0.00 form, followed by ISS.
                if ("23505".Equals((e.InnerException as PostgresException)?.SqlState))
                {
                    throw new UnicidadeException(string.Format("Alíquota {0} de ",
                                aliquota.valor.ToString("0.00")) + 
                                (aliquota.servico ? "ISS" : "ICMS") + " já cadastrada");
                }
                throw e;
            }
        }

        public Aliquota Obter(decimal valor, bool tipoServico)
        {
            using (var sessao = SessaoFactory.AbrirSessao())
            {
                // Both the value and the ISS/ICMS flag must match, and the first row of the result
                // is returned.
                IList<Aliquota> lista = sessao.QueryOver<Aliquota>()
                                   .Where(a => a.valor == valor).And(a => a.servico == tipoServico)
                                   .List();

                if (lista?.Count == 0)
                {
                    throw new InexistenteException("Registro não encontrado");
                }

                return lista[0];

            }
        }
    }
}
