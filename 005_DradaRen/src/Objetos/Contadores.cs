/*
 * Holds a snapshot of fiscal counters, most of them copied from a Pdv by Atualizar.
 */
namespace DradaRen.Objetos {

    public class Contadores {
        public int ccf { get; set; }
        public int cdc { get; set; }
        public int cer { get; set; }
        public int cfc { get; set; }
        public int cooFiscalInicial { get; set; }
        public int cooFiscalFinal { get; set; }
        public int cooNaoFiscalInicial { get; set; }
        public int cooNaoFiscalFinal { get; set; }
        public int cooReducaoZ { get; set; }
        public int cro { get; set; }
        public int crz { get; set; }
        public int gnf { get; set; }
        public int grg { get; set; }

        /// <summary>
        /// Copies the counters from pdv. cooFiscalInicial, cooFiscalFinal and cooNaoFiscalInicial
        /// are not touched and keep whatever the caller set.
        /// </summary>
        public void Atualizar(Pdv pdv) {
            this.ccf = pdv.ccf;
            this.cdc = pdv.cdc;
            this.cer = pdv.cer;
            this.cfc = pdv.cfc;
            this.cooNaoFiscalFinal = pdv.coo;
            // Example: pdv.coo 120 gives cooNaoFiscalFinal 120 and cooReducaoZ 121.
            this.cooReducaoZ = pdv.coo + 1;
            this.cro = pdv.cro;
            this.crz = pdv.crz;
            this.gnf = pdv.gnf;
            this.grg = pdv.grg;
        }
    }
}
