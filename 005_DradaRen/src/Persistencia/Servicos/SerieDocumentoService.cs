/*
 * Forwards document series reads, listings, saves and deletions to a new DaoSerieDocumento on each
 * call.
 */
using System.Collections.Generic;
using DradaRen.Entidades;
using DradaRen.Persistencia.Daos;

namespace DradaRen.Persistencia.Servicos
{
    public class SerieDocumentoService
    {
        public SerieDocumento Obter(int id)
        {
            return new DaoSerieDocumento().Obter(id);
        }

        public List<SerieDocumento> Listar()
        {
            return new DaoSerieDocumento().Listar("id");
        }

        /// <summary>
        /// This overload filters by document model number, delegating to
        /// ListarSerieDocumentoPorModelo.
        /// </summary>
        public List<SerieDocumento> Listar(int modelo)
        {
            return new DaoSerieDocumento().ListarSerieDocumentoPorModelo(modelo);
        }

        public void Salvar(SerieDocumento serie)
        {
            new DaoSerieDocumento().Salvar(serie);
        }

        public void Excluir(SerieDocumento serie)
        {
            new DaoSerieDocumento().Excluir(serie);
        }

        /// <summary>
        /// Looks up the series matching both the model and the series number; what happens when
        /// none matches is up to the DAO.
        /// </summary>
        public SerieDocumento ObterPorModeloSerie(int modelo, int serie)
        {
           return new DaoSerieDocumento().ObterPorModeloSerie(modelo, serie);
        }
    }
}
