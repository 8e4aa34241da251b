/*
 * Stores an invalidation record: two XML strings, a key and its emission date.
 */
using System;

namespace DradaRen.Entidades
{
    public class Inutilizacao
    {
        public virtual int id { get; set; }
        public virtual string xml { get; set; }
        public virtual string xmlEnvio { get; set; }
        public virtual string chave { get; set; }
        public virtual DateTime dataEmissao { get; set; }

        public Inutilizacao()
        { }
    }
}
