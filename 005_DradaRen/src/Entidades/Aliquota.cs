/*
 * Rate entity identified by id alone for equality and hashing. ToString renders it as one
 * semicolon-separated line.
 */
using System;
using System.Globalization;

namespace DradaRen.Entidades
{
    public class Aliquota
    {
        public virtual int id { get; set; }
        public virtual decimal valor { get; set; }
        public virtual bool servico { get; set; }
        public Aliquota() { }
        public Aliquota(decimal valor)
        {
            this.valor = valor;
        }

        public override string ToString()
        {
            // The value is formatted with pt-BR culture, so the decimal separator is a comma, and
            // the flag is written as 1 or 0: id 3, valor 12.5m, servico true gives "3;12,5;1".
            return string.Format("{0};{1};{2}", id, valor.ToString(CultureInfo.CreateSpecificCulture("pt-Br")), servico ? "1" : "0");
        }

        public override Boolean Equals(Object obj)
        {
            var compare = obj as Aliquota;
            if (compare == null)
                return false;

            return compare.id == id;
        }

        public override int GetHashCode()
        {
            return id.GetHashCode();
        }
    }
}
