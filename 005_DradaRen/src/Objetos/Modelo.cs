/*
 * Wraps a document model number with a short description. Equality and hashing go by the number
 * alone.
 */
namespace DradaRen.Objetos {
    public class Modelo {
        public int valor { get; set; }
        public string descricao { get; set; }

        public Modelo() {
        }

        /// <summary>
        /// Sets the description right away. With the parameterless constructor, descricao stays
        /// null until AtualizarDescricao is called.
        /// </summary>
        public Modelo(int valor) {
            this.valor = valor;
            this.AtualizarDescricao();
        }

        /// <summary>
        /// Maps 55 to NF-E and 59 to SAT. Every other number, including 65 and 0, gets NFC-E.
        /// </summary>
        public void AtualizarDescricao() {
            switch (valor) {
                case 55:
                    descricao = "NF-E";
                    break;
                case 59:
                    descricao = "SAT";
                    break;
                default:
                    descricao = "NFC-E";
                    break;
            }
        }

        public override string ToString() {
            return string.Format("{0} - {1}", this.valor, this.descricao);
        }

        public override bool Equals(object obj) {
            Modelo modelo = obj as Modelo;
            return modelo == null ? false : valor.Equals(modelo.valor);
        }

        public override int GetHashCode() {
            return valor.GetHashCode();
        }

    }
}
