/*
 * Handles number voiding ("inutilização") records. It stores each record in the database and
 * writes its sent and returned XML to disk. It marks the voided sales, moves the document series
 * number forward, and lists records by emission date through an NHibernate criteria query with its
 * own session.
 */
using MineTra;
using DradaRen.Entidades;
using DradaRen.Persistencia.Daos;
using System;
using System.Reflection;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using log4net;

namespace DradaRen.Persistencia.Servicos
{
    public class InutilizacaoService
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The database save happens before the disk write, so if a file write fails the record
        /// stays saved.
        /// </summary>
        public void GravarXmlInutilizacao(Inutilizacao inutilizacao)
        {
            new DaoInutilizacao().Salvar(inutilizacao);
            SalvarXmlEmDisco(inutilizacao);
        }

        /// <summary>
        /// The storage directory is joined without a separator, so it must end with one. For
        /// example, "D:\xml\" with chave 123 gives "D:\xml\XML_ENVIO\123_env-inut.xml" for xmlEnvio
        /// and "D:\xml\XML_DESTINATARIO\123-inut.xml" for xml.
        /// </summary>
        private void SalvarXmlEmDisco(Inutilizacao inutilizacao)
        {
            string diretorioArmazenamento = new EmpresaService().GetDiretorioArmazenamentoXml();
            string arquivoRetorno = $"{diretorioArmazenamento}XML_ENVIO\\{inutilizacao.chave}_env-inut.xml";
            string arquivoXml = $"{diretorioArmazenamento}XML_DESTINATARIO\\{inutilizacao.chave}-inut.xml";
            Funcoes.SalvarArquivo(arquivoRetorno, inutilizacao.xmlEnvio);
            Funcoes.SalvarArquivo(arquivoXml, inutilizacao.xml);
        }

        public void AtualizaStatusVendas(int modelo, int serie, long inicial, long final, string mensagemRetorno)
        {
            new VendaService().AtualizarStatusVendasParaInutilizadas(modelo, serie, inicial, final, mensagemRetorno);
        }

        /// <summary>
        /// Only moves the series number forward. With a current number of 100, a final of 150 saves
        /// 150, while a final of 90 leaves 100 and saves nothing.
        /// </summary>
        public void AtualizaNumeroSerie(int modelo, int serie, long final)
        {
            SerieDocumentoService service = new SerieDocumentoService();
            SerieDocumento serieDocumento = service.ObterPorModeloSerie(modelo, serie);
            if (final > serieDocumento.numero)
            {
                serieDocumento.numero = final;
                service.Salvar(serieDocumento);
            }
        }

        /// <summary>
        /// The range includes both ends: dataInicial from midnight through dataFinal up to
        /// 23:59:59.999. Any failure is rethrown as its inner exception when one exists.
        /// </summary>
        public List<Inutilizacao> Listar(DateTime dataInicial, DateTime dataFinal)
        {
            using (ISession session = SessaoFactory.AbrirSessao())
            {
                try
                {
                    ICriteria criteria = session.CreateCriteria<Inutilizacao>();
                    criteria.Add(Restrictions.Ge("dataEmissao", dataInicial.Date));
                    criteria.Add(Restrictions.Le("dataEmissao", FormatarDataHoraFinalDia(dataFinal)));
                    return (List<Inutilizacao>)criteria.List<Inutilizacao>();
                }
                catch (Exception e)
                {
                    throw e.InnerException ?? e;
                }
            }
        }

        /// <summary>
        /// Moves any time to the last millisecond of the same day, so 14:30 becomes 23:59:59.999.
        /// </summary>
        public static DateTime FormatarDataHoraFinalDia(DateTime dataHora)
        {
            dataHora = dataHora.Date;
            dataHora = dataHora.AddHours(23);
            dataHora = dataHora.AddMinutes(59);
            dataHora = dataHora.AddSeconds(59);
            dataHora = dataHora.AddMilliseconds(999);
            return dataHora;
        }
    }
}
