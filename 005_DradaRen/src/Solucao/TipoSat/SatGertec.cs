/*
 * Runs the Sat operations through a native library by platform invoke. Every protected override
 * unpacks InfoSat into the argument list of the same-named static extern. It then converts the
 * returned string pointer through ConverterPonteiroString. The instance keeps nothing of its own,
 * so operations can be called in any order from this side. Each call carries its session number
 * and activation code in the InfoSat it receives.
 */
using DradaRen.Objetos;
using System.Runtime.InteropServices;
using System;

namespace DradaRen.Solucao.TipoSat
{
    public class SatGertec : Sat
    {
        /// <summary>
        /// All externs use StdCall with the default ANSI string marshalling, and each hands back a
        /// pointer to a null-terminated result string.
        /// </summary>
        [DllImport("GERSAT.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr AssociarAssinatura(int numeroSessao, string codigoAtivacao, string concatenacaoCnpjs, string assinaturaCnpjs);

        [DllImport("GERSAT.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr AtivarSat(int numeroSessao, int tipoCertificado, string codigoAtivacao, string cnpj, int codigoUf);

        [DllImport("GERSAT.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr AtualizarSoftwareSAT(int numeroSessao, string codigoAtivacao);

        [DllImport("GERSAT.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr BloquearSAT(int numeroSessao, string codigoAtivacao);

        [DllImport("GERSAT.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr CancelarUltimaVenda(int numeroSessao, string codigoAtivacao, string chaveCfe, string xmlCancelamento);

        [DllImport("GERSAT.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr ConsultarSAT(int numeroSessao);

        [DllImport("GERSAT.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr ConsultarStatusOperacional(int numeroSessao, string codigoAtivacao);

        [DllImport("GERSAT.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr ConfigurarInterfaceDeRede(int numeroSessao, string codigoAtivacao, string xmlConfiguracao);

        [DllImport("GERSAT.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr DesbloquearSAT(int numeroSessao, string codigoAtivacao);

        [DllImport("GERSAT.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr EnviarDadosVenda(int numeroSessao, string codigoAtivacao, string xmlVenda);

        [DllImport("GERSAT.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr ExtrairLogs(int numeroSessao, string codigoAtivacao);

        [DllImport("GERSAT.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr TrocarCodigoDeAtivacao(int numeroSessao, string codigoAtivacao, int tipoCodigoCodigoAtivacao, string novoCodigo, string confirmacaoNovoCodigo);

        /// <summary>
        /// Stores nothing itself; the activation code goes to the base. The native library is
        /// loaded lazily on the first extern call, not at construction.
        /// </summary>
        public SatGertec(string codigoAtivacao) : base(codigoAtivacao) { }

        /// <summary>
        /// The pointer is read as ANSI text, and that text is then run through UTF8Decode. A zero
        /// pointer makes PtrToStringAnsi return null, and the following ToString throws
        /// NullReferenceException.
        /// </summary>
        private string ConverterPonteiroString(IntPtr ponteiro) { return MineTra.Funcoes.UTF8Decode(Marshal.PtrToStringAnsi(ponteiro).ToString()); }
        /// <summary>
        /// The call binds to the static extern, not back to this override, because its arguments
        /// are the individual fields rather than an InfoSat.
        /// </summary>
        protected override string AssociarAssinatura(InfoSat infoSat) { return ConverterPonteiroString(AssociarAssinatura(infoSat.numeroSessao, infoSat.codigoAtivacao, infoSat.concatenacaoCnpjs, infoSat.assinaturaCnpjs)); }
        protected override string AtivarSat(InfoSat infoSat) { return ConverterPonteiroString(AtivarSat(infoSat.numeroSessao, infoSat.tipoCertificado, infoSat.codigoAtivacao, infoSat.cnpj, infoSat.codigoUf)); }
        protected override string AtualizarSoftwareSAT(InfoSat infoSat) { return ConverterPonteiroString(AtualizarSoftwareSAT(infoSat.numeroSessao, infoSat.codigoAtivacao)); }
        protected override string BloquearSAT(InfoSat infoSat) { return ConverterPonteiroString(BloquearSAT(infoSat.numeroSessao, infoSat.codigoAtivacao)); }
        /// <summary>
        /// CancelarVenda is served by the library's CancelarUltimaVenda, with infoSat.chaveCfe as
        /// the key and infoSat.xml as the cancellation XML.
        /// </summary>
        protected override string CancelarVenda(InfoSat infoSat) { return ConverterPonteiroString(CancelarUltimaVenda(infoSat.numeroSessao, infoSat.codigoAtivacao, infoSat.chaveCfe, infoSat.xml)); }
        protected override string ConfigurarInterfaceRede(InfoSat infoSat) { return ConverterPonteiroString(ConfigurarInterfaceDeRede(infoSat.numeroSessao, infoSat.codigoAtivacao, infoSat.xml)); }
        /// <summary>
        /// This query sends just the session number; codigoAtivacao is not passed.
        /// </summary>
        protected override string ConsultarSat(InfoSat infoSat) { return ConverterPonteiroString(ConsultarSAT(infoSat.numeroSessao)); }
        protected override string ConsultarStatusOperacionalSat(InfoSat infoSat) { return ConverterPonteiroString(ConsultarStatusOperacional(infoSat.numeroSessao, infoSat.codigoAtivacao)); }
        protected override string DesbloquearSAT(InfoSat infoSat) { return ConverterPonteiroString(DesbloquearSAT(infoSat.numeroSessao, infoSat.codigoAtivacao)); }
        /// <summary>
        /// infoSat.xml is the same field used for cancellation and network configuration. Its
        /// meaning depends only on which override is called.
        /// </summary>
        protected override string EnviarDadosVenda(InfoSat infoSat) { return ConverterPonteiroString(EnviarDadosVenda(infoSat.numeroSessao, infoSat.codigoAtivacao, infoSat.xml)); }
        protected override string ExtrairLogs(InfoSat infoSat) { return ConverterPonteiroString(ExtrairLogs(infoSat.numeroSessao, infoSat.codigoAtivacao)); }
        /// <summary>
        /// infoSat.tipoCodigoAtivacao feeds the extern's tipoCodigoCodigoAtivacao. No check is made
        /// here that novoCodigo matches confirmacaoNovoCodigo; both go to the library as given.
        /// </summary>
        protected override string TrocarCodigoAtivacao(InfoSat infoSat) { return ConverterPonteiroString(TrocarCodigoDeAtivacao(infoSat.numeroSessao, infoSat.codigoAtivacao, infoSat.tipoCodigoAtivacao, infoSat.novoCodigo, infoSat.confirmacaoNovoCodigo)); }
    }
}
