/*
 * Describes a card POS terminal with its acquirer. Identity is the database id.
 */
namespace DradaRen.Entidades
{
    public class Pos
    {
        public virtual int id { get; set; }
        public virtual string descricao { get; set; }
        public virtual string serial{ get; set; }
        public virtual Adquirente adquirente { get; set; }

        /// <summary>
        /// adquirente starts as a new object, so it is non-null unless replaced.
        /// </summary>
        public Pos()
        {
            adquirente = new Adquirente();
        }

        /// <summary>
        /// Valid only when serial is not blank and adquirente is set.
        /// </summary>
        public virtual bool RegistroValido()
        {
            return !string.IsNullOrWhiteSpace(serial) && adquirente != null;
        }        

        public override bool Equals(object obj)
        {
            Pos Pos = obj as Pos;

            return Pos != null && Pos.id == id;
        }

        public override int GetHashCode()
        {
            return id.GetHashCode();
        }

        /// <summary>
        /// Returns an empty string while id is 0.
        /// </summary>
        public override string ToString()
        {
            return (!id.Equals(0)) ? $"{id} - {descricao}" : string.Empty;
        }
    }
}
