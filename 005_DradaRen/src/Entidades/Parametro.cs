/*
 * Stores a parameter as an id and a raw string, and reads it back as an integer, a boolean or a
 * string with a fallback.
 */
using System;

namespace DradaRen.Entidades
{
    public class Parametro
    {
        public virtual int id { get; set; }
        public virtual string valor { get; set; }

        public Parametro()
        {
        }

        public Parametro(int id, string valor = "")
        {
            this.id = id;
            this.valor = valor;
        }

        /// <summary>
        /// "12" gives 12, while "abc", null or empty give valorDefault.
        /// </summary>
        public virtual int GetValorInteiro(int valorDefault = 0)
        {
            int conversao = 0;

            return !int.TryParse(this.valor, out conversao) ? valorDefault : conversao;
        }

        /// <summary>
        /// The comparison is exact and case-sensitive: with the default, "s" or null give false.
        /// </summary>
        public virtual bool GetValorBooleano(string valorComparacao = "S")
        {
            return valorComparacao.Equals(this.valor);
        }

        /// <summary>
        /// A null, empty or whitespace value returns valorPadrao.
        /// </summary>
        public virtual string GetValorString(string valorPadrao = "")
        {
            return !String.IsNullOrWhiteSpace(this.valor) ? this.valor : valorPadrao;
        }
    }
}
