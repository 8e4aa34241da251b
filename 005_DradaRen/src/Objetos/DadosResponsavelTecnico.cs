/*
 * Holds a code and an identifier with a send flag; validarDadosInformados is true only when both
 * strings are non-blank.
 */
namespace DradaRen.Objetos {

    public class DadosResponsavelTecnico {
        public bool realizarEnvio { get; set; }
        public string codigo { get; set; }
        public string identificador { get; set; }

        public bool validarDadosInformados() {
            return !string.IsNullOrWhiteSpace(this.codigo) && !string.IsNullOrWhiteSpace(this.identificador);
        }
    }

}
