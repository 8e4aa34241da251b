/*
 * Records one emission for a PDV: its type, date and time, linked COO, value, payment method,
 * client and whether it was finalized.
 */
using System;
using IDNfe.Classes.Informacoes.Identificacao.Tipos;
using DradaRen.Entidades;
using DradaRen.Objetos.Enums;
using DradaRen.Objetos;

namespace DradaRen.Entidades
{
    public class Emissao
    {
        public virtual long id { get; set; }
        public virtual TEmissao tipo { get; set; }
        public virtual DateTime dataHoraEmissao { get; set; }
        public virtual int cooDocumentoVinculado { get; set; }
        public virtual decimal valor { get; set; }
        public virtual string observacao { get; set; }
        public virtual bool finalizada { get; set; }
        public virtual Pdv pdv { get; set; }
        public virtual FormaPagamento formaPagamento { get; set; }
        public virtual VendaCliente cliente { get; set; }
        
        /// <summary>
        /// Leaves every field at its default, so dataHoraEmissao stays at DateTime.MinValue.
        /// </summary>
        public Emissao() { }

        /// <summary>
        /// Stamps the current local time. finalizada defaults to true unless the caller passes
        /// false.
        /// </summary>
        public Emissao(TEmissao tipoEmissao, bool finalizada = true)
        {
            this.dataHoraEmissao = DateTime.Now;
            this.tipo = tipoEmissao;
            this.finalizada = finalizada;
        }
    }
}
