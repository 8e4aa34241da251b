
/*
 * City keyed by its IBGE code, with a display form of name and state.
 */
namespace DradaRen.Entidades
{
    public class Cidade
    {
        public virtual int codigoIbge { get; set; }
        public virtual string nome { get; set; }
        public virtual string uf { get; set; }

        public Cidade() { }

        public Cidade(int codigoIbge)
        {
            this.codigoIbge = codigoIbge;
        }

        public override string ToString()
        {
            // A blank name gives an empty string even when uf is set; nome "Alfa" and uf "XY" give
            // "Alfa-XY".
            return string.IsNullOrWhiteSpace(nome) ? string.Empty : string.Format("{0}-{1}", nome, uf);

        }
    }
}
