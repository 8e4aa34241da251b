/*
 * Forwards tax-rate lookup, saving and listing to a new DaoAliquota created for each call; Obter
 * passes a value and a service flag, and Listar passes "id" to the DAO's Listar.
 */
using DradaRen.Entidades;
using DradaRen.Persistencia.Daos;
using System.Collections.Generic;

namespace DradaRen.Persistencia.Servicos
{
    public class AliquotaService
    {
        public Aliquota Obter(decimal valor, bool tipoServico)
        {
            return new DaoAliquota().Obter(valor, tipoServico);
        }

        public void Salvar(Aliquota aliquota)
        {
            new DaoAliquota().Salvar(aliquota);
        }

        public List<Aliquota> Listar()
        {
            return new DaoAliquota().Listar("id");
        }
    }
}
