/*
 * Color theme identified by its code, with equality and hashing based on codigo only.
 */
namespace Configurador.Classes
{
    public class Skin
    {
        public int codigo { get; set; }
        public string descricao { get; set; }

        public Skin(int codigo, string descricao)
        {
            this.codigo = codigo;
            this.descricao = descricao;
        }

        /// <summary>
        /// Two skins with code 2 but different descriptions are equal, so a list lookup by Skin
        /// matches on the code alone.
        /// </summary>
        public override bool Equals(object obj)
        {
            var config = obj as Skin;
            return ((config != null) && (config.codigo == codigo));
        }

        public override int GetHashCode()
        {
            return codigo.GetHashCode();
        }

        public override string ToString()
        {
            // Code 2 with "Escuro" gives "2 - Escuro".
            return string.Format("{0} - {1}", codigo, descricao);
        }
    }
}
