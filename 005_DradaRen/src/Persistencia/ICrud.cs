/*
 * Internal generic persistence contract: save, delete, fetch by id, filter by field, and list with
 * ordering.
 */
using DradaRen.Entidades;
using System.Collections.Generic;

namespace DradaRen.Persistencia
{
    internal interface ICrud<T>
    {
        void Salvar(T entidade);

        void Excluir(T entidade);

        T Obter(object id);

        /// <summary>
        /// Fields are passed by name as strings, so the compiler does not catch a renamed property.
        /// </summary>
        List<T> Filtrar(string campo, object valor, bool valorExato = false);

        List<T> Listar(string campoOrdenacao = "id");
    }
}
