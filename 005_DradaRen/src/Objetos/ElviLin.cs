/*
 * Pairs an EmitenteDTO with a DocumentoDTO from the MineTra integration types.
 */
namespace DradaRen.Objetos {

    public class ElviLin {
        public MineTra.Objetos.Integracao.EmitenteDTO emitente { get; set; }
        public MineTra.Objetos.Integracao.DocumentoDTO documento { get; set; }
    }
}
