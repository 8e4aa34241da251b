/*
 * Creates a new DaoAdquirente for each call and forwards to it: save one Adquirente, or list all
 * of them.
 */
using DradaRen.Entidades;
using DradaRen.Persistencia.Daos;
using System.Collections.Generic;

namespace DradaRen.Persistencia.Servicos
{
    public class AdquirenteService
    {
        public void Salvar(Adquirente adquirente)
        {
            new DaoAdquirente().Salvar(adquirente);
        }

        public List<Adquirente> Listar()
        {
            return new DaoAdquirente().Listar();
        }
    }
}
