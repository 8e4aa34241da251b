/*
 * Carries what is needed to print a linked document or report: issue time, counters and title,
 * then payment form, amount and installments, and a reprint flag. The content comes both as
 * RegistroImpressaoVO records and as plain lines.
 */
using System;
using System.Collections.Generic;
using DradaRen.Objetos.Vos;

namespace DradaRen.Objetos {
    
    public class DocumentoVinculado {
        public DateTime emissao { get; set; }
        public int cer { get; set; }
        public int coo { get; set; }
        public int grg { get; set; }
        public int gnf { get; set; }
        public string tituloRelatorio { get; set; }
        /// <summary>
        /// Neither this list nor conteudoImpressao is created here, so both start as null.
        /// </summary>
        public List<RegistroImpressaoVO> registros { get; set; }
        public string formaPagamento { get; set; }
        public decimal valorPagamento { get; set; }
        public int quantidadeParcelas { get; set; }
        public bool reimpressao { get; set; }
        public int cdc { get; set; }
        public List<string> conteudoImpressao { get; set; }
    }
}
