/*
 * Tracks one PDV's daily movement. Opening captures the PDV's COO and grand total, and closing
 * copies the final counters and derives the gross sale. A cooReducaoZ greater than zero marks the
 * day as closed, and the status predicates combine that flag with the opening date.
 */
using DradaRen.Objetos;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace DradaRen.Entidades
{
    public class MovimentoDiario
    {
        [JsonIgnore]
        public virtual int id { get; set; }
        [JsonIgnore]
        public virtual Pdv pdv { get; set; }
        public virtual DateTime dataAbertura { get; set; }
        public virtual DateTime? dataFechamento { get; set; }
        public virtual DateTime dataEmissao { get; set; }
        public virtual decimal gtInicial { get; set; }
        public virtual decimal gtFinal { get; set; }
        public virtual decimal vendaBruta { get; set; }
        public virtual Contadores contadores { get; set; }
        public virtual TotaisImposto icms { get; set; }
        public virtual TotaisImposto iss { get; set; }
        public virtual decimal TotalVendaCancelado { get; set; }
        public virtual List<AliquotaMovimentoDiario> aliquotas { get; set; }

        /// <summary>
        /// Leaves pdv null, so AtualizarDadosFechamento cannot be used until pdv is assigned.
        /// </summary>
        public MovimentoDiario()
        {
            Iniciar();
        }

        /// <summary>
        /// pdv must be non-null. Its current coo and gt become the day's starting values.
        /// </summary>
        public MovimentoDiario(Pdv pdv)
        {
            Iniciar();

            this.pdv = pdv;
            contadores.cooNaoFiscalInicial = pdv.coo;
            gtInicial = pdv.gt;
        }

        /// <summary>
        /// dataAbertura keeps only the date, at midnight, which the day comparisons rely on.
        /// </summary>
        private void Iniciar()
        {
            dataAbertura = DateTime.Now.Date;
            contadores = new Contadores();
            icms = new TotaisImposto();
            iss = new TotaisImposto();
            aliquotas = new List<AliquotaMovimentoDiario>();
        }

        /// <summary>
        /// Refreshes the counters from the PDV, then derives vendaBruta. For example, gtInicial
        /// 1000.00 and gtFinal 1500.00 give 500.00.
        /// </summary>
        public virtual void AtualizarDadosFechamento()
        {
            contadores.Atualizar(pdv);
            dataFechamento = DateTime.Now;
            gtFinal = pdv.gt;
            vendaBruta = gtFinal - gtInicial;
        }

        /// <summary>
        /// True while cooReducaoZ is zero or negative, meaning no Z reduction has been recorded.
        /// </summary>
        public virtual bool PermiteEmissaoReducao()
        {
            return !(contadores.cooReducaoZ > 0);
        }

        public virtual bool RealizadoAberturaDiaAtual()
        {
            return DateTime.Now.Date.Equals(this.dataAbertura.Date);
        }

        public virtual bool RealizadoFechamento()
        {
            return (contadores.cooReducaoZ > 0);
        }

        public virtual bool RealizadoFechamentoDiaAtual()
        {
            return RealizadoAberturaDiaAtual() && contadores.cooReducaoZ > 0;
        }

        /// <summary>
        /// Combines "no reduction yet" with Funcoes.ValidarDataMenor(dataAbertura, now).
        /// </summary>
        public virtual bool VerificarReducaoPendente()
        {
            return PermiteEmissaoReducao() && MineTra.Funcoes.ValidarDataMenor(dataAbertura, DateTime.Now);
        }

        /// <summary>
        /// True only when the movement was opened today and no reduction is recorded.
        /// </summary>
        public virtual bool ValidarDiaAtualAberto()
        {
            return RealizadoAberturaDiaAtual() && !RealizadoFechamento();
        }

        public override bool Equals(object obj)
        {
            MovimentoDiario md = obj as MovimentoDiario;

            return md != null && md.id == id;
        }

        public override int GetHashCode()
        {
            return id.GetHashCode();
        }
    }
}
