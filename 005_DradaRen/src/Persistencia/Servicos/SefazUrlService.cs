/*
 * Forwards SefazUrl lookups by id, saves and full listings to a new DaoSefazUrl on each call, with
 * no logic of its own.
 */
using System.Collections.Generic;
using DradaRen.Entidades;
using DradaRen.Persistencia.Daos;

namespace DradaRen.Persistencia.Servicos
{
    public class SefazUrlService
    {
        public SefazUrl Obter(int id)
        {
            return new DaoSefazUrl().Obter(id);
        }

        public void Salvar(SefazUrl sefazUrl)
        {
            new DaoSefazUrl().Salvar(sefazUrl);
        }

        public List<SefazUrl> Listar()
        {
            return new DaoSefazUrl().Listar("id");
        }
    }
}
