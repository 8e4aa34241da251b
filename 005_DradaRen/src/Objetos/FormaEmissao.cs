/*
 * Holds a numbered emission form with its description. Identity, hashing and the normal check all
 * go by codigo alone.
 */
namespace DradaRen.Objetos
{
    public class FormaEmissao
    {
        public int codigo { get; set; }
        public string descricao { get; set; }

        public FormaEmissao() { }

        public FormaEmissao(int codigo, string descricao)
        {
            this.codigo = codigo;
            this.descricao = descricao;
        }

        //Este metódo verifica se a forma de emissão é Normal
        public bool EmissaoNormal()
        {
            return this.codigo.Equals(1);
        }

        public override string ToString()
        {
            // Example: code 1 with description Normal prints as "1 - Normal".
            return string.Format("{0} - {1}", this.codigo, this.descricao);
        }

        public override bool Equals(object obj)
        {
            FormaEmissao formaEmissao = obj as FormaEmissao;
            // Two instances with the same codigo but different descriptions are equal.
            return (formaEmissao == null) ? false : this.codigo == formaEmissao.codigo;
        }

        public override int GetHashCode()
        {
            return this.codigo.GetHashCode();
        }
    }
}
