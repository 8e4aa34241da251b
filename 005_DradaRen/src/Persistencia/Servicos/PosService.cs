/*
 * Passes Pos reads, listings, saves and deletions straight to a new DaoPos on each call; the
 * parameters named impressora hold Pos instances.
 */
using System.Collections.Generic;
using DradaRen.Entidades;
using DradaRen.Persistencia.Daos;

namespace DradaRen.Persistencia.Servicos
{
    public class PosService
    {
        public Pos Obter(int id)
        {
            return new DaoPos().Obter(id);
        }

        public List<Pos> Listar()
        {
            return new DaoPos().Listar("id");
        }

        public void Salvar(Pos impressora)
        {
            new DaoPos().Salvar(impressora);
        }

        public void Excluir(Pos impressora)
        {
            new DaoPos().Excluir(impressora);
        }
    }
}
