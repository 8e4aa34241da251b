/*
 * Entity for an acquirer record whose identity is its integer id alone. Equals and GetHashCode
 * both use only id, so two instances with different names but the same id count as equal.
 */
using System;

namespace DradaRen.Entidades
{
    public class Adquirente
    {
        public virtual int id { get; set; }
        public virtual string nome { get; set; }
        public virtual string chaveRequisicao { get; set; }
        public virtual string codigoCredenciadora { get; set; }
        public virtual string codigoEstabelecimento { get; set; }
        public virtual string codigoEstabelecimentoIntegracao { get; set; }


        public override Boolean Equals(Object obj)
        {
            var compare = obj as Adquirente;
            if (compare == null)
                return false;

            return compare.id == id;
        }

        public override int GetHashCode()
        {
            return id.GetHashCode();
        }

        public override string ToString()
        {
            // An id of 0 displays as an empty string. Otherwise the result is "id - nome", e.g. id
            // 5 and nome "Alfa" give "5 - Alfa".
            return id.Equals(0) ? string.Empty : string.Format("{0} - {1}", id, nome);
        }
    }
}
