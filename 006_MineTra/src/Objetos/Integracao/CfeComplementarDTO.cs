/*
 * Flat record for one complementary CF-e entry. It holds the order, dates, status, authorized and
 * canceled numbers and keys, the document, ICMS, PIS, COFINS and other amounts, notes and items.
 * RetornoCfeComplementar carries it.
 */
using System.Collections.Generic;

namespace MineTra.Objetos.Integracao
{
    public class CfeComplementarDTO
    {
        public int ordem { get; set; }

        public string dataEmissao { get; set; }

        public string dataEmissaoCancelamento { get; set; }

        public string status { get; set; }

        public virtual long numeroCfeAutorizado { get; set; }

        public virtual long numeroCfeCancelado { get; set; }

        public string chaveAutorizacao { get; set; }

        public string chaveCancelamento { get; set; }

        public virtual decimal valorDocumento { get; set; }

        public virtual decimal valorIcms { get; set; }

        public virtual decimal valorOutros { get; set; }

        public virtual decimal valorPis { get; set; }

        public virtual decimal valorCofins { get; set; }

        public string observacoes { get; set; }

        /// <summary>
        /// Not created by the constructor, so it stays null until assigned.
        /// </summary>
        public List<CfeComplementarItemDTO> itens { get; set; }

        public CfeComplementarDTO()
        {
        }
    }
}
