/*
 * Retrieves one printer by id, lists printers passing "id" to the DAO, and saves or deletes a
 * printer, using a new DaoImpressora for each call.
 */
using DradaRen.Entidades;
using DradaRen.Persistencia.Daos;
using System.Collections.Generic;

namespace DradaRen.Persistencia.Servicos
{
    public class ImpressoraService
    {
        public Impressora Obter(int id)
        {
            return new DaoImpressora().Obter(id);
        }

        public List<Impressora> Listar()
        {
            return new DaoImpressora().Listar("id");
        }

        public void Salvar(Impressora impressora)
        {
            new DaoImpressora().Salvar(impressora);
        }

        public void Excluir(Impressora impressora)
        {
            new DaoImpressora().Excluir(impressora);
        }
    }
}
