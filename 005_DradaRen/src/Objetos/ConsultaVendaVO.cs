/*
 * Bundles the filters for looking up sales of one PDV. It has flags to load items and financial
 * data and to skip cancelled sales and change, plus an optional series and document number.
 */
namespace DradaRen.Objetos {

    public class ConsultaVendaVO {
        public int numeroPdv { get; set; }
        public bool carregarItens { get; set; }
        public bool ignorarCancelados { get; set; }
        public bool carregarFinanceiro { get; set; }
        public bool ignorarTroco { get; set; }
        //Propriedades número serie e número documento.
        public int serie {get; set;}
        public long numeroDocumento { get; set; }

        /// <summary>
        /// Only numeroPdv is required. A caller that omits serie gets -1 rather than 0, so a series
        /// of 0 stays distinct from no series given.
        /// </summary>
        public ConsultaVendaVO(int numeroPdv, bool carregarItens = false, bool ignorarCancelados = false,
                               bool carregarFinanceiro = false, bool ignorarTroco = false,
                               int serie = -1, long numeroDocumento = 0) {
            this.numeroPdv = numeroPdv;
            this.carregarItens = carregarItens;
            this.ignorarCancelados = ignorarCancelados;
            this.carregarFinanceiro = carregarFinanceiro;
            this.ignorarTroco = ignorarTroco;
            this.serie = serie;
            this.numeroDocumento = numeroDocumento;
        }
    }
}
