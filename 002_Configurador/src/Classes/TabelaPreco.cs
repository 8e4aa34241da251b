/*
 * Price table identified by its description, with padrao marking the default. ToString returns the
 * description, which is the text used when the list is saved joined by semicolons.
 */
namespace Configurador.Classes
{
    public class TabelaPreco
    {
        public bool padrao { get; set; }
        public string descricao { get; set; }

        public TabelaPreco()
        {

        }

        public TabelaPreco(bool padrao, string descricao)
        {
            this.padrao = padrao;
            this.descricao = descricao;
        }

        public override bool Equals(object obj)
        {
            var config = obj as TabelaPreco;
            // The comparison is case-sensitive, so "Varejo" and "varejo" are different tables.
            return ((config != null) && (config.descricao.Equals(descricao)));
        }

        public override int GetHashCode()
        {
            return descricao.GetHashCode();
        }

        public override string ToString()
        {
            return descricao;
        }
    }
}
