/*
 * Feature flags for the license, from utilizaDav to permiteImpressaoNaoFiscal, plus tipoTef. Any
 * non-blank tipoTef value makes Licenca.UtilizaTef return true.
 */
namespace DradaRen.Objetos
{
    public class Modulos
    {
        public bool utilizaDav { get; set; }
        public bool utilizaPreVenda { get; set; }
        public bool utilizaWsopaf { get; set; }
        public bool utilizaGestao { get; set; }
        public bool utilizaModuloNFe { get; set; }
        public bool tipoRestaurante { get; set; }
        public bool tipoOficina { get; set; }
        public bool permiteImpressaoNaoFiscal { get; set; }
        public string tipoTef { get; set; }
    }
}
