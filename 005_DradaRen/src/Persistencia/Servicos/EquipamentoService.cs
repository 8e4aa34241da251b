/*
 * Wraps DaoEquipamento, creating a new DAO per call, to fetch one piece of equipment by id, list
 * equipment filtered by the tipoMfe flag, and save or delete records.
 */
using DradaRen.Entidades;
using DradaRen.Persistencia.Daos;
using System.Collections.Generic;

namespace DradaRen.Persistencia.Servicos
{
    public class EquipamentoService
    {
        public Equipamento Obter(int id)
        {
            return new DaoEquipamento().Obter(id);
        }

        public List<Equipamento> Listar(bool tipoMfe)
        {
            return new DaoEquipamento().listar(tipoMfe);
        }

        public void Salvar(Equipamento equipamento)
        {
            new DaoEquipamento().Salvar(equipamento);
        }

        public void Excluir(Equipamento equipamento)
        {
            new DaoEquipamento().Excluir(equipamento);
        }
    }
}
