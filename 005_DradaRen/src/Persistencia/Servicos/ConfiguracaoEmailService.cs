/*
 * Reads, saves and deletes the email configuration through a new DaoConfiguracaoEmail for each
 * call; Obter takes no key, so the DAO decides which single record comes back.
 */
using DradaRen.Entidades;
using DradaRen.Persistencia.Daos;

namespace DradaRen.Persistencia.Servicos
{
    public class ConfiguracaoEmailService
    {
        public ConfiguracaoEmail Obter()
        {
            return new DaoConfiguracaoEmail().Obter();
        }

        public void Salvar(ConfiguracaoEmail email)
        {
            new DaoConfiguracaoEmail().Salvar(email);
        }

        public void Excluir(ConfiguracaoEmail email)
        {
            new DaoConfiguracaoEmail().Excluir(email);
        }
    }
}
