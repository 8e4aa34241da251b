/*
 * Creates a new DaoCfeComplementar for each call and forwards to it: saving a record, or looking
 * one up by its authorization key.
 */
using DradaRen.Entidades;
using DradaRen.Persistencia.Daos;

namespace DradaRen.Persistencia.Servicos
{
    public class CfeComplementarService
    {
        public void Salvar(CfeComplementar cfe)
        {
            new DaoCfeComplementar().Salvar(cfe);
        }

        public CfeComplementar ObterPorChaveAutorizacao(string chaveAutorizacao)
        {
            return new DaoCfeComplementar().ObterPorChaveAutorizacao(chaveAutorizacao);
        }
    }
}
