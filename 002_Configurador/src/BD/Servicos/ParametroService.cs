/*
 * Wraps DaoParametro so that a missing id returns a new Parametro holding the given default
 * instead of throwing. Salvar updates or inserts.
 */
using Configurador.BD.Daos;
using Configurador.Classes;
using Configurador.Excecoes;

namespace Configurador.BD.Servicos
{
    public class ParametroService
    {
        public Parametro Obter(int id, string valorDefault = "")
        {
            try
            {
                DaoParametro dao = new DaoParametro();
                return dao.Obter(id);
            }
            catch (InexistenteException)
            {
                // The default is not written to the database; only the returned object carries it.
                return new Parametro(id, valorDefault);
            }
        }

        public void Salvar(Parametro parametro)
        {
            DaoParametro dao = new DaoParametro();
            dao.Salvar(parametro);
        }
    }
}
