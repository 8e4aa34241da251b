/*
 * Forwards Sefaz record lookups, saves and listings to DaoSefazVersaoModelo, creating a new DAO
 * for each call.
 */
using System.Collections.Generic;
using IDNfe.Classes.Enums;
using IDNfe.Classes.Informacoes.Identificacao.Tipos;
using DradaRen.Entidades;
using DradaRen.Objetos.Vos;
using DradaRen.Persistencia.Daos;

namespace DradaRen.Persistencia.Servicos
{
    public class SefazVersaoModeloService
    {
        public Sefaz Obter(int id)
        {
            return new DaoSefazVersaoModelo().Obter(id);
        }

        public void Salvar(Sefaz sefazUrl)
        {
            new DaoSefazVersaoModelo().Salvar(sefazUrl);
        }

        public List<Sefaz> Listar()
        {
            return new DaoSefazVersaoModelo().Listar("id");
        }

        /// <summary>
        /// Narrows the listing to one state, environment, document model and set of service
        /// versions; the filtering itself is done by the DAO.
        /// </summary>
        public List<Sefaz> Listar(Estado uf, TipoAmbiente tipoAmbiente, ModeloDocumento modelo, VersaoesServicosSefaz versoes)
        {
            return new DaoSefazVersaoModelo().Listar(uf, tipoAmbiente, modelo, versoes);
        }
    }
}
