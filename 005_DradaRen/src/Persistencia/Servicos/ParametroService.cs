/*
 * Reads and saves numbered parameters through DaoParametro. Optionally, it replaces a missing
 * parameter with an empty in-memory one that is never saved. On top of this, it checks the stored
 * application version against the running one and exposes parameters 6 to 9 as print-on-event
 * flags read against "S".
 */
using MineTra;
using MineTra.Excecoes;
using MineTra.Objetos;
using DradaRen.Entidades;
using DradaRen.Persistencia.Daos;
using DradaRen.Utils;
using log4net;
using System;
using System.Reflection;

namespace DradaRen.Persistencia.Servicos
{
    public class ParametroService
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// With ignorarInexistencia, a missing code gives a new Parametro with an empty value that
        /// is not persisted; otherwise the InexistenteException is thrown again.
        /// </summary>
        public Parametro Obter(int codigo, bool ignorarInexistencia = false)
        {
            try
            {
                return new DaoParametro().Obter(codigo);
            }
            catch (Excecoes.InexistenteException ex)
            {
                if (ignorarInexistencia)
                {
                    return new Parametro(codigo, "");
                }
                throw ex;
            }
        }

        /// <summary>
        /// Never fails on a missing parameter; valorPadrao is handed to GetValorString on the empty
        /// placeholder or on the stored parameter.
        /// </summary>
        public string ObterValor(int codigo, string valorPadrao = "")
        {
            return Obter(codigo, true).GetValorString(valorPadrao);
        }

        public void Salvar(Parametro parametro)
        {
            new DaoParametro().Salvar(parametro);
        }

        /// <summary>
        /// Parameter 5 must be non-blank (error 124) and must match the simplified running version
        /// (error 125). Both failures and any other exception are logged and returned in the
        /// result, which keeps its initial code 1 on success.
        /// </summary>
        public Retorno ValidarVersaoAplicacao()
        {
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                Parametro parametro = this.Obter(5, true);
                if (string.IsNullOrWhiteSpace(parametro.valor))
                {
                    throw new ValidacaoException(124, "Versão da aplicação não definida no banco de dados!");
                }

                string versaoAplicacaoSimplificada = MineTra.Funcoes.GetVersaoSimplificada(Utils.Funcoes.ObterVersaoAplicativo());
                if (!parametro.GetValorBooleano(versaoAplicacaoSimplificada))
                {
                    throw new ValidacaoException(125, $"Versão da aplicação {versaoAplicacaoSimplificada} diverge da versão {parametro.valor} definida no banco de dados!");
                }
            }
            catch (ValidacaoException ex)
            {
                log.Error(ex);
                retorno.AtualizarRetornoValidacaoException(ex);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }
            return retorno;
        }

        /// <summary>
        /// The four flags below each read their parameter with missing ones tolerated, so an absent
        /// parameter does not throw.
        /// </summary>
        public bool RealizarImpressaoFechamentoDia()
        {
            return Obter(6, true).GetValorBooleano("S");
        }

        public bool RealizarImpressaoSaidaOperador()
        {
            return Obter(7, true).GetValorBooleano("S");
        }

        public bool RealizarImpressaoSangria()
        {
            return Obter(8, true).GetValorBooleano("S");
        }

        public bool RealizarImpressaoSuprimento()
        {
            return Obter(9, true).GetValorBooleano("S");
        }
    }
}
