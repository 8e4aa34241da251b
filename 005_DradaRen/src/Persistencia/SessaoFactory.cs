/*
 * Holds one static NHibernate ISessionFactory for the process, built with Fluent NHibernate
 * against PostgreSQL. Mappings come from the assembly that contains AliquotaMap. CriarSessao may
 * be called first with real connection settings; otherwise GetSessao builds the factory on first
 * use. A failed build is logged and leaves the field null, so every later GetSessao tries again,
 * and AbrirSessao raises ValidacaoException while it stays null.
 */
using DradaRen.Mapeamentos;
using DradaRen.Objetos;
using MineTra.Excecoes;
using log4net;
using log4net.Util;
using NHibernate;
using System;
using System.Reflection;
using static FluentNHibernate.Cfg.Db.PostgreSQLConfiguration;

namespace DradaRen.Persistencia
{
    public class SessaoFactory
    {
        /// <summary>
        /// Shared by all callers; it is null until a build succeeds, and null again after a failed
        /// build.
        /// </summary>
        private static ISessionFactory sessao;

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static ISessionFactory GetSessao()
        {
            if (sessao == null)
                CriarSessao(new Configuracao(""));
            
            return sessao;
        }

        /// <summary>
        /// Replaces any existing factory on success. On any exception it clears the field instead
        /// of keeping the old factory.
        /// </summary>
        public static void CriarSessao(Configuracao configuracao)
        {
            try
            {
                sessao = FluentNHibernate.Cfg.Fluently.Configure()
                    .Database(GetConfiguracaoBd(configuracao))
                    .Mappings(p => p.FluentMappings.AddFromAssemblyOf<AliquotaMap>())
                    .BuildSessionFactory();

            }
            catch (Exception e)
            {
                log.Error(e.InnerException ?? e);
                sessao = null;
            }
        }

        /// <summary>
        /// The host, user, password and port come from configuracao, while the database name is
        /// fixed. bancoPorta is text converted with Convert.ToInt32.
        /// </summary>
        public static FluentNHibernate.Cfg.Db.IPersistenceConfigurer GetConfiguracaoBd(Configuracao configuracao)
        {
            return FluentNHibernate.Cfg.Db.PostgreSQLConfiguration.PostgreSQL82
                  .ConnectionString(c => c
                    .Host(configuracao.bancoIp)
                    .Database("BDEvleVia")
                    .Username(configuracao.bancoUsuario)
                    .Port(Convert.ToInt32(configuracao.bancoPorta))
                    .Password(configuracao.bancoSenha)
                  );
        }

        /// <summary>
        /// Calls GetSessao twice. The first call may trigger a build; the second returns the same
        /// cached factory.
        /// </summary>
        public static ISession AbrirSessao()
        {
            if (GetSessao() == null)
                throw new ValidacaoException(-1, "Falha na criação da sessão!");
            return GetSessao().OpenSession();
        }
    }
}
