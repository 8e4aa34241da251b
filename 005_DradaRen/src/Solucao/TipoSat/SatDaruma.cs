/*
 * Maps each operation of the abstract Sat base onto the export of the same or similar name in one
 * native DLL, which is named in every DllImport attribute below. Each override takes the fields it
 * needs from an InfoSat, calls the extern function and turns the returned pointer into a managed
 * string through ConverterPonteiroString. No state is held here beyond what the constructor passes
 * to the base class, so the operations can be called in any order the base class allows.
 */
using System;
using DradaRen.Objetos;
using log4net;
using System.Runtime.InteropServices;
using MineTra;

namespace DradaRen.Solucao.TipoSat
{
    public class SatDaruma : Sat
    {
        #region Declaração funções da DLL
        /// <summary>
        /// Every extern uses StdCall. Because no CharSet is given, the string parameters are
        /// marshaled as ANSI. The DLL is loaded only on the first call, so a missing file shows up
        /// then as DllNotFoundException rather than when the object is constructed.
        /// </summary>
        [DllImport("DARUMA_SAT.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr AssociarAssinatura(int numeroSessao, string codigoAtivacao, string concatenacaoCnpjs, string assinaturaCnpjs);

        [DllImport("DARUMA_SAT.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr AtivarSat(int numeroSessao, int tipoCertificado, string codigoAtivacao, string cnpj, int codigoUf);

        [DllImport("DARUMA_SAT.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr AtualizarSoftwareSAT(int numeroSessao, string codigoAtivacao);

        [DllImport("DARUMA_SAT.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr BloquearSAT(int numeroSessao, string codigoAtivacao);

        [DllImport("DARUMA_SAT.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr CancelarUltimaVenda(int numeroSessao, string codigoAtivacao, string chaveCfe, string xmlCancelamento);


        [DllImport("DARUMA_SAT.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr ConsultarSAT(int numeroSessao);

        [DllImport("DARUMA_SAT.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr ConsultarStatusOperacional(int numeroSessao, string codigoAtivacao);

        [DllImport("DARUMA_SAT.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr ConfigurarInterfaceDeRede(int numeroSessao, string codigoAtivacao, string xmlConfiguracao);

        [DllImport("DARUMA_SAT.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr DesbloquearSAT(int numeroSessao, string codigoAtivacao);

        [DllImport("DARUMA_SAT.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr EnviarDadosVenda(int numeroSessao, string codigoAtivacao, string xmlVenda);

        [DllImport("DARUMA_SAT.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr ExtrairLogs(int numeroSessao, string codigoAtivacao);

        [DllImport("DARUMA_SAT.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr TrocarCodigoDeAtivacao(int numeroSessao, string codigoAtivacao, int tipoCodigoCodigoAtivacao, string novoCodigo, string confirmacaoNovoCodigo);
        #endregion

        /// <summary>
        /// Only forwards the activation code to the base constructor; each operation below reads
        /// the activation code it sends from the InfoSat it receives.
        /// </summary>
        public SatDaruma(string codigoAtivacao) : base(codigoAtivacao) { }

        /// <summary>
        /// Reads the native result as a null-terminated ANSI string and passes it to
        /// Funcoes.UTF8Decode. If the DLL returns a null pointer, PtrToStringAnsi gives null and
        /// the ToString call throws NullReferenceException.
        /// </summary>
        private string ConverterPonteiroString(IntPtr ponteiro)
        {
            return Funcoes.UTF8Decode(Marshal.PtrToStringAnsi(ponteiro).ToString());
        }

        protected override string AssociarAssinatura(InfoSat infoSat)
        {
            // Four arguments select the static extern overload rather than this one-parameter
            // override, so the call does not recurse.
            return ConverterPonteiroString(AssociarAssinatura(infoSat.numeroSessao, infoSat.codigoAtivacao, infoSat.concatenacaoCnpjs, infoSat.assinaturaCnpjs));
        }

        protected override string AtivarSat(InfoSat infoSat)
        {
            // tipoCertificado and codigoUf go across as ints. Apart from the code change, this is
            // the only call that sends integer fields other than the session number.
            return ConverterPonteiroString(AtivarSat(infoSat.numeroSessao, infoSat.tipoCertificado, infoSat.codigoAtivacao, infoSat.cnpj, infoSat.codigoUf));
        }

        protected override string AtualizarSoftwareSAT(InfoSat infoSat)
        {
            return ConverterPonteiroString(AtualizarSoftwareSAT(infoSat.numeroSessao, infoSat.codigoAtivacao));
        }

        protected override string BloquearSAT(InfoSat infoSat)
        {
            return ConverterPonteiroString(BloquearSAT(infoSat.numeroSessao, infoSat.codigoAtivacao));
        }

        protected override string CancelarVenda(InfoSat infoSat)
        {
            // Maps to CancelarUltimaVenda. Here infoSat.xml holds the cancellation XML; the same
            // field carries the sale XML and the network configuration XML in the other
            // operations.
            return ConverterPonteiroString(CancelarUltimaVenda(infoSat.numeroSessao, infoSat.codigoAtivacao, infoSat.chaveCfe, infoSat.xml));
        }

        protected override string ConfigurarInterfaceRede(InfoSat infoSat)
        {
            return ConverterPonteiroString(ConfigurarInterfaceDeRede(infoSat.numeroSessao, infoSat.codigoAtivacao, infoSat.xml));
        }

        protected override string ConsultarSat(InfoSat infoSat)
        {
            // Only the session number is sent; this is the one call that passes no activation
            // code.
            return ConverterPonteiroString(ConsultarSAT(infoSat.numeroSessao));
        }

        protected override string ConsultarStatusOperacionalSat(InfoSat infoSat)
        {
            return ConverterPonteiroString(ConsultarStatusOperacional(infoSat.numeroSessao, infoSat.codigoAtivacao));
        }

        protected override string DesbloquearSAT(InfoSat infoSat)
        {
            return ConverterPonteiroString(DesbloquearSAT(infoSat.numeroSessao, infoSat.codigoAtivacao));
        }

        protected override string EnviarDadosVenda(InfoSat infoSat)
        {
            return ConverterPonteiroString(EnviarDadosVenda(infoSat.numeroSessao, infoSat.codigoAtivacao, infoSat.xml));
        }

        protected override string ExtrairLogs(InfoSat infoSat)
        {
            return ConverterPonteiroString(ExtrairLogs(infoSat.numeroSessao, infoSat.codigoAtivacao));
        }

        protected override string TrocarCodigoAtivacao(InfoSat infoSat)
        {
            // infoSat.tipoCodigoAtivacao fills the DLL parameter named tipoCodigoCodigoAtivacao,
            // and the new code and its confirmation are sent as two separate strings.
            return ConverterPonteiroString(TrocarCodigoDeAtivacao(infoSat.numeroSessao, infoSat.codigoAtivacao, infoSat.tipoCodigoAtivacao, infoSat.novoCodigo, infoSat.confirmacaoNovoCodigo));
        }
    }
}
