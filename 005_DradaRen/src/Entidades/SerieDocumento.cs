/*
 * Holds a document model, series and current number, with equality and hashing based on id alone,
 * so two instances sharing an id compare equal whatever their series or number.
 */
using System;
using log4net;

namespace DradaRen.Entidades
{
    /// <summary>
    /// Armazena a numeração de cada série.
    /// </summary>
    [Serializable]
    public class SerieDocumento
    {
        #region Campos

        public virtual int id { get; set; }

        public virtual int modelo { get; set; }

        public virtual int serie { get; set; }

        public virtual long numero { get; set; }

        #endregion

        #region Construtor

        public SerieDocumento() { }

        public SerieDocumento(int serie)
        {
            this.serie = serie;
        }

        #endregion

        #region Metodos Sobrescritos
        public override string ToString()
        {
            // An instance with id zero or below shows as empty text: id 0 with series 5 gives an
            // empty string, while id 3 with series 5 gives "5".
            if (id <= 0)
            {
                return String.Empty; 
            }

            return serie.ToString(); 
        }

        public override bool Equals(object obj)
        {
            SerieDocumento outro = obj as SerieDocumento;

            if (outro != null)
            {
                return (id.Equals(outro.id));
            }

            return false;
        }

        public override int GetHashCode()
        {
            return id.GetHashCode();
        }
        #endregion
    }

}
