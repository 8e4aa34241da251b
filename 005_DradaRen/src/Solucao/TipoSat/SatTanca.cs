/*
 * Binds the session-based SAT command set to the exports of TANCA_SAT.dll and adapts them to the
 * overrides declared by Sat. Each override takes what it needs from an InfoSat, calls the matching
 * export in its parameter order and decodes the returned pointer into text through
 * ConverterPonteiroString. The class holds no state of its own, and the activation code from the
 * constructor is passed to the base class. The session number comes from each InfoSat instead.
 */
using DradaRen.Objetos;
using System;

namespace DradaRen.Solucao.TipoSat
{
	public class SatTanca : Sat
	{
		/// <summary>
		/// Every import here declares StdCall. Changing the convention without matching the library
		/// corrupts the stack on 32-bit processes, and string arguments are marshaled as ANSI by
		/// default.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("TANCA_SAT.dll", EntryPoint = "AssociarAssinatura", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
		public static extern IntPtr AssociarAssinatura(Int32 numeroSessao, String codigoAtivacao,
		String concatenacaoCnpjs, String assinaturaCnpjs);

		[System.Runtime.InteropServices.DllImport("TANCA_SAT.dll", EntryPoint = "AtivarSat", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
		public static extern IntPtr AtivarSat(Int32 numeroSessao, Int32 tipoCertificado,
			string codigoAtivacao, string cnpj, Int32 codigoUf);

		[System.Runtime.InteropServices.DllImport("TANCA_SAT.dll", EntryPoint = "AtualizarSoftwareSAT", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
		public static extern IntPtr AtualizarSoftwareSAT(Int32 numeroSessao, string codigoAtivacao);

		[System.Runtime.InteropServices.DllImport("TANCA_SAT.dll", EntryPoint = "BloquearSAT", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
		public static extern IntPtr BloquearSAT(Int32 numeroSessao, String codigoAtivacao);

		/// <summary>
		/// The managed name CancelarUltimaVenda is bound to the export by EntryPoint, so renaming
		/// the method does not change which native symbol is called.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("TANCA_SAT.dll", EntryPoint = "CancelarUltimaVenda", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
		public static extern IntPtr CancelarUltimaVenda(Int32 numeroSessao, String codigoAtivacao,
			String chaveCfe, string xmlCancelamento);

		[System.Runtime.InteropServices.DllImport("TANCA_SAT.dll", EntryPoint = "ConsultarSAT", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
		public static extern IntPtr ConsultarSAT(Int32 numeroSessao);

		[System.Runtime.InteropServices.DllImport("TANCA_SAT.dll", EntryPoint = "ConsultarStatusOperacional", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
		public static extern IntPtr ConsultarStatusOperacional(Int32 numeroSessao, String codigoAtivacao);

		[System.Runtime.InteropServices.DllImport("TANCA_SAT.dll", EntryPoint = "ConfigurarInterfaceDeRede", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
		public static extern IntPtr ConfigurarInterfaceDeRede(Int32 numeroSessao,
			String codigoAtivacao, String xmlConfiguracao);

		[System.Runtime.InteropServices.DllImport("TANCA_SAT.dll", EntryPoint = "DesbloquearSAT", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
		public static extern IntPtr DesbloquearSAT(Int32 numeroSessao, String codigoAtivacao);

		[System.Runtime.InteropServices.DllImport("TANCA_SAT.dll", EntryPoint = "EnviarDadosVenda", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
		public static extern IntPtr EnviarDadosVenda(Int32 numeroSessao, String codigoAtivacao,
		String xmlVenda);

		[System.Runtime.InteropServices.DllImport("TANCA_SAT.dll", EntryPoint = "ExtrairLogs", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
		public static extern IntPtr ExtrairLogs(Int32 numeroSessao, String codigoAtivacao);

		/// <summary>
		/// Five arguments go to the export: session, current code, an Int32 code type, the new code
		/// and its confirmation.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("TANCA_SAT.dll", EntryPoint = "TrocarCodigoDeAtivacao", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
		public static extern IntPtr TrocarCodigoDeAtivacao(Int32 numeroSessao,
			String codigoAtivacao, Int32 tipoCodigoCodigoAtivacao, String novoCodigo,
			String confirmacaoNovoCodigo);

		/// <summary>
		/// Only hands the activation code to Sat. TANCA_SAT.dll is loaded by the runtime when the
		/// first import is called.
		/// </summary>
		public SatTanca(string codigoAtivacao) : base(codigoAtivacao)
		{

		}

		/// <summary>
		/// Copies the native ANSI reply into a managed string and passes it to
		/// MineTra.Funcoes.UTF8Decode. If the export returns a zero pointer, PtrToStringAnsi yields
		/// null and the ToString call throws NullReferenceException.
		/// </summary>
		private string ConverterPonteiroString(IntPtr ponteiro)
		{
			return MineTra.Funcoes.UTF8Decode(System.Runtime.InteropServices.Marshal.PtrToStringAnsi(ponteiro).ToString());
		}

		protected override string AssociarAssinatura(InfoSat infoSat)
		{
			// This call matches the four-argument extern by its parameter types, so it reaches the
			// native export and not this override.
			return ConverterPonteiroString(AssociarAssinatura(infoSat.numeroSessao, infoSat.codigoAtivacao,
			infoSat.concatenacaoCnpjs, infoSat.assinaturaCnpjs));
		}

		protected override string AtivarSat(InfoSat infoSat)
		{
			// Certificate type comes before the activation code and codigoUf last. Both are Int32,
			// so swapping them would compile and send the wrong values.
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
			// infoSat.chaveCfe and infoSat.xml fill the key and cancellation XML parameters of the
			// CancelarUltimaVenda export.
			return ConverterPonteiroString(CancelarUltimaVenda(infoSat.numeroSessao, infoSat.codigoAtivacao,
			infoSat.chaveCfe, infoSat.xml));
		}

		protected override string ConfigurarInterfaceRede(InfoSat infoSat)
		{
			// The shared infoSat.xml field must hold the configuration XML for this call.
			return ConverterPonteiroString(ConfigurarInterfaceDeRede(infoSat.numeroSessao,
			infoSat.codigoAtivacao, infoSat.xml));
		}

		protected override string ConsultarSat(InfoSat infoSat)
		{
			// Only the session number is passed to ConsultarSAT, and the activation code is left
			// out.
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
			// Sends the sale XML taken from infoSat.xml together with the session and activation
			// code.
			return ConverterPonteiroString(EnviarDadosVenda(infoSat.numeroSessao,
			infoSat.codigoAtivacao, infoSat.xml));
		}

		protected override string ExtrairLogs(InfoSat infoSat)
		{
			return ConverterPonteiroString(ExtrairLogs(infoSat.numeroSessao, infoSat.codigoAtivacao));
		}

		protected override string TrocarCodigoAtivacao(InfoSat infoSat)
		{
			// The Int32 from infoSat.tipoCodigoAtivacao sits between the current code and the
			// new-code pair, matching the extern's parameter order.
			return ConverterPonteiroString(TrocarCodigoDeAtivacao(infoSat.numeroSessao,
			infoSat.codigoAtivacao, infoSat.tipoCodigoAtivacao, infoSat.novoCodigo,
			infoSat.confirmacaoNovoCodigo));
		}
	}
}
