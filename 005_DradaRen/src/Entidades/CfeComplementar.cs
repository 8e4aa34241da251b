/*
 * Records a complementary CF-e issued for a sale, with its authorization and cancellation data,
 * tax totals and a list of items that carry original and corrected ICMS plus PIS and COFINS. The
 * document total comes from each item's corrected ICMS base, and an item can push that same base
 * into its PIS and COFINS objects. Document and item identity depend on their position numbers and
 * the parent sale's id, not on object references.
 */
using DradaRen.Objetos.Tributacoes;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace DradaRen.Entidades
{
    public class CfeComplementar
    {
        [JsonIgnore]
        public virtual Venda venda { get; set; }
        public virtual int ordem { get; set; }
        public virtual DateTime dataEmissao { get; set; }
        public virtual DateTime? dataEmissaoCancelamento { get; set; }
        public virtual string status { get; set; }
        public virtual string chaveAutorizacao { get; set; }
        public virtual string chaveCancelamento { get; set; }
        public virtual string xmlAutorizacao { get; set; }
        public virtual string xmlCancelamento { get; set; }
        public virtual long numeroCfeAutorizado { get; set; }
        public virtual long numeroCfeCancelado { get; set; }
        public virtual decimal valorDocumento { get; set; }
        public virtual decimal valorOutros { get; set; }
        public virtual decimal valorIcms { get; set; }
        public virtual decimal valorPis { get; set; }
        public virtual decimal valorCofins { get; set; }
        public virtual string observacoes { get; set; }
        public virtual IList<CfeComplementarItem> itens { get; set; }

        /// <summary>
        /// A new document starts with status "A", the current local time as emission date and an
        /// empty item list, so GetTotal works before any item is added.
        /// </summary>
        public CfeComplementar()
        {
            dataEmissao = DateTime.Now;
            status = "A";
            itens = new List<CfeComplementarItem>();
        }

        /// <summary>
        /// The comparison is exact and case-sensitive: only "C" counts as cancelled, and a null or
        /// lowercase status returns false.
        /// </summary>
        public virtual bool StatusCancelado()
        {
            return "C".Equals(status);
        }

        /// <summary>
        /// Adds up icmsCorrecao.baseCalculo over the items. For example, bases 10.00 and 5.50 give
        /// 15.50. A null list or an empty list gives zero. Each item must have icmsCorrecao set.
        /// </summary>
        public virtual decimal GetTotal()
        {
            if (itens is null)
            {
                return decimal.Zero;
            }

            decimal total = default;
            foreach(CfeComplementarItem item in itens)
            {
                total += item.icmsCorrecao.baseCalculo;
            }

            return total;
        }

        /// <summary>
        /// Two documents are equal when their ordem matches and their sales have the same id. When
        /// both sales are null, both ids are null and compare as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            CfeComplementar cfeComplementar = obj as CfeComplementar;

            return cfeComplementar != null 
                && cfeComplementar.ordem == ordem 
                && cfeComplementar.venda?.id == venda?.id;
        }

        /// <summary>
        /// The hash uses only ordem. Equal documents share an ordem, so they also share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return (this.ordem * 78).GetHashCode();
        }
    }

    public class CfeComplementarItem
    {
        [JsonIgnore]
        public virtual CfeComplementar cfeComplementar { get; set; }
        public virtual int ordem { get; set; }
        public virtual string codigo { get; set; }
        public virtual string descricao { get; set; }
        public virtual string unidade { get; set; }
        public virtual string gtin { get; set; }
        public virtual string ncm { get; set; }
        public virtual string cest { get; set; }
        public virtual int cfop { get; set; }
        public virtual int origem { get; set; }
        public virtual Imposto icmsOriginal { get; set; }
        public virtual Imposto icmsCorrecao { get; set; }
        public virtual Pis pis { get; set; }
        public virtual Cofins cofins { get; set; }

        /// <summary>
        /// Call this after icmsCorrecao.baseCalculo changes so that PIS and COFINS use the
        /// corrected base. icmsCorrecao, pis and cofins must all be non-null.
        /// </summary>
        public virtual void AtualizarBaseCalculoPisCofins()
        {
            pis.CalcularBaseDeCalculoPis(icmsCorrecao.baseCalculo);
            cofins.CalcularBaseDeCalculoCofins(icmsCorrecao.baseCalculo);
        }

        /// <summary>
        /// Items are equal when their own ordem, their document's ordem and that document's sale id
        /// all match. Null parents on both sides compare as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            CfeComplementarItem cfeComplementarItem = obj as CfeComplementarItem;

            return cfeComplementarItem != null 
                && cfeComplementarItem.ordem == ordem 
                && cfeComplementarItem.cfeComplementar?.ordem == cfeComplementar?.ordem
                && cfeComplementarItem.cfeComplementar?.venda?.id == cfeComplementar?.venda?.id;
        }

        /// <summary>
        /// The hash uses only the item ordem, which fits Equals because equal items always share
        /// it.
        /// </summary>
        public override int GetHashCode()
        {
            return (this.ordem * 47).GetHashCode();
        }
    }
}
