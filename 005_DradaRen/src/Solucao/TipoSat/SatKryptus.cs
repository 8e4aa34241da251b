/*
 * Binds the session-based SAT command set to the exports of KRYPTUS_SAT.dll and adapts them to the
 * overrides declared by Sat. Each override takes the fields it needs from an InfoSat and passes
 * them in the order the native export takes them. It then runs the returned pointer through
 * ConverterPonteiroString, so callers of Sat get text instead of an IntPtr. No state is held here
 * apart from the activation code handed to the base constructor, and the session number travels
 * inside each InfoSat.
 */
using DradaRen.Objetos;
using System;

namespace DradaRen.Solucao.TipoSat
{
	public class SatKryptus : Sat
	{
		/// <summary>
		/// Every import in this class uses Cdecl, and the convention must match how the library
		/// exports its functions, since a mismatch unbalances the stack for 32-bit callers. String
		/// arguments use the default ANSI marshaling, which matches the ANSI read of the reply.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("KRYPTUS_SAT.dll", EntryPoint = "AssociarAssinatura", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern IntPtr AssociarAssinatura(Int32 numeroSessao, String codigoAtivacao,
		String concatenacaoCnpjs, String assinaturaCnpjs);

		[System.Runtime.InteropServices.DllImport("KRYPTUS_SAT.dll", EntryPoint = "AtivarSat", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern IntPtr AtivarSat(Int32 numeroSessao, Int32 tipoCertificado,
			string codigoAtivacao, string cnpj, Int32 codigoUf);

		[System.Runtime.InteropServices.DllImport("KRYPTUS_SAT.dll", EntryPoint = "AtualizarSoftwareSAT", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern IntPtr AtualizarSoftwareSAT(Int32 numeroSessao, string codigoAtivacao);

		[System.Runtime.InteropServices.DllImport("KRYPTUS_SAT.dll", EntryPoint = "BloquearSAT", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern IntPtr BloquearSAT(Int32 numeroSessao, String codigoAtivacao);

		[System.Runtime.InteropServices.DllImport("KRYPTUS_SAT.dll", EntryPoint = "CancelarUltimaVenda", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern IntPtr CancelarUltimaVenda(Int32 numeroSessao, String codigoAtivacao,
			String chaveCfe, string xmlCancelamento);

		[System.Runtime.InteropServices.DllImport("KRYPTUS_SAT.dll", EntryPoint = "ConsultarSAT", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern IntPtr ConsultarSAT(Int32 numeroSessao);

		[System.Runtime.InteropServices.DllImport("KRYPTUS_SAT.dll", EntryPoint = "ConsultarStatusOperacional", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern IntPtr ConsultarStatusOperacional(Int32 numeroSessao, String codigoAtivacao);

		[System.Runtime.InteropServices.DllImport("KRYPTUS_SAT.dll", EntryPoint = "ConfigurarInterfaceDeRede", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern IntPtr ConfigurarInterfaceDeRede(Int32 numeroSessao,
			String codigoAtivacao, String xmlConfiguracao);

		[System.Runtime.InteropServices.DllImport("KRYPTUS_SAT.dll", EntryPoint = "DesbloquearSAT", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern IntPtr DesbloquearSAT(Int32 numeroSessao, String codigoAtivacao);

		[System.Runtime.InteropServices.DllImport("KRYPTUS_SAT.dll", EntryPoint = "EnviarDadosVenda", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern IntPtr EnviarDadosVenda(Int32 numeroSessao, String codigoAtivacao,
		String xmlVenda);

		[System.Runtime.InteropServices.DllImport("KRYPTUS_SAT.dll", EntryPoint = "ExtrairLogs", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern IntPtr ExtrairLogs(Int32 numeroSessao, String codigoAtivacao);

		/// <summary>
		/// The type of code is an Int32, while the new code and its confirmation go in as two
		/// separate strings, unchanged.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("KRYPTUS_SAT.dll", EntryPoint = "TrocarCodigoDeAtivacao", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern IntPtr TrocarCodigoDeAtivacao(Int32 numeroSessao,
			String codigoAtivacao, Int32 tipoCodigoCodigoAtivacao, String novoCodigo,
			String confirmacaoNovoCodigo);

		/// <summary>
		/// Only forwards the activation code to Sat. The runtime loads KRYPTUS_SAT.dll on the first
		/// call to any import, not here.
		/// </summary>
		public SatKryptus(string codigoAtivacao) : base(codigoAtivacao)
		{

		}

		/// <summary>
		/// PtrToStringAnsi copies the null-terminated ANSI reply into a managed string, which then
		/// goes to MineTra.Funcoes.UTF8Decode. A zero pointer makes PtrToStringAnsi return null,
		/// and the ToString call then throws NullReferenceException.
		/// </summary>
		private string ConverterPonteiroString(IntPtr ponteiro)
		{
			return MineTra.Funcoes.UTF8Decode(System.Runtime.InteropServices.Marshal.PtrToStringAnsi(ponteiro).ToString());
		}

		protected override string AssociarAssinatura(InfoSat infoSat)
		{
			// The four arguments match the extern overload, so this call reaches the native export
			// rather than recursing into this InfoSat override of the same name.
			return ConverterPonteiroString(AssociarAssinatura(infoSat.numeroSessao, infoSat.codigoAtivacao,
			infoSat.concatenacaoCnpjs, infoSat.assinaturaCnpjs));
		}

        protected override string AtivarSat(InfoSat infoSat)
        {
			// The integer certificate type goes second, before the activation code, and codigoUf
			// goes last. Swapping the two Int32 arguments would still compile, so the order must
			// follow the extern declaration.
			return ConverterPonteiroString(AtivarSat(infoSat.numeroSessao, infoSat.tipoCertificado,
			infoSat.codigoAtivacao, infoSat.cnpj, infoSat.codigoUf));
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
            // The CancelarVenda override maps to the CancelarUltimaVenda export: infoSat.chaveCfe
            // goes in as the key and infoSat.xml as the cancellation XML.
            return ConverterPonteiroString(CancelarUltimaVenda(infoSat.numeroSessao, infoSat.codigoAtivacao,
            infoSat.chaveCfe, infoSat.xml));
        }

        protected override string ConfigurarInterfaceRede(InfoSat infoSat)
        {
			// infoSat.xml is the same field that carries the sale and cancellation payloads, so
			// for this call it must hold the network configuration XML.
			return ConverterPonteiroString(ConfigurarInterfaceDeRede(infoSat.numeroSessao, 
			infoSat.codigoAtivacao, infoSat.xml));
		}

        protected override string ConsultarSat(InfoSat infoSat)
        {
			// ConsultarSAT receives only the session number, so any activation code set in infoSat
			// is not passed on.
			return ConverterPonteiroString(ConsultarSAT(infoSat.numeroSessao));
		}

        protected override string ConsultarStatusOperacionalSat(InfoSat infoSat)
        {
			return ConverterPonteiroString(ConsultarStatusOperacional(infoSat.numeroSessao,
			infoSat.codigoAtivacao));
		}

        protected override string DesbloquearSAT(InfoSat infoSat)
        {
			return ConverterPonteiroString(DesbloquearSAT(infoSat.numeroSessao, infoSat.codigoAtivacao));
		}

        protected override string EnviarDadosVenda(InfoSat infoSat)
        {
			// The sale XML is read from the shared infoSat.xml field and passed along with the
			// session number and activation code.
			return ConverterPonteiroString(EnviarDadosVenda(infoSat.numeroSessao, 
			infoSat.codigoAtivacao, infoSat.xml));
		}

        protected override string ExtrairLogs(InfoSat infoSat)
        {
			return ConverterPonteiroString(ExtrairLogs(infoSat.numeroSessao, infoSat.codigoAtivacao));
		}

        protected override string TrocarCodigoAtivacao(InfoSat infoSat)
        {
			// infoSat.tipoCodigoAtivacao fills the extern's Int32 parameter; the current code, the
			// new code and its confirmation go in as given.
			return ConverterPonteiroString(TrocarCodigoDeAtivacao(infoSat.numeroSessao,
			infoSat.codigoAtivacao, infoSat.tipoCodigoAtivacao, infoSat.novoCodigo,
			infoSat.confirmacaoNovoCodigo));
		}        
	}
}
