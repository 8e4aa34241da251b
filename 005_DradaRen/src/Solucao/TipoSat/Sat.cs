/*
 * Exposes SAT fiscal-device operations through one abstract base class and two vendor-specific
 * subclasses. Each public method builds a new InfoSat from the stored activation code and its own
 * arguments, and passes it to a protected abstract hook. It then wraps the raw response string in
 * a typed result object. Both subclasses implement every hook the same way: they call a same-named
 * native export from their own DLL through stdcall P/Invoke and turn the returned pointer into a
 * managed string. The only per-instance state is the activation code fixed in the constructor. The
 * payment-related virtual members return fixed defaults unless a subclass overrides them.
 */
using DradaRen.Entidades;
using DradaRen.Objetos;
using DradaRen.Objetos.Retornos;
using DradaRen.Objetos.Retornos.Mfe;
using MineTra;
using MineTra.Objetos;
using log4net;
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace DradaRen.Solucao.TipoSat
{
    public abstract class Sat : ISat
    {
        #region Atributos

        /// <summary>
        /// The logger is a private static field of Sat, so its declaring type is always Sat, and
        /// calls made through SatBematech or SatNitere log under the base class name.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Copied into every InfoSat these methods build. TrocarCodigoAtivacao does not update it,
        /// so after a code exchange this instance keeps sending the code it was constructed with.
        /// </summary>
        protected string codigoAtivacao;

        /// <summary>
        /// These library names feed the DllImport attributes in the subclasses. The runtime loads a
        /// DLL on the first call to one of its imports, so a missing DLL shows up as an exception
        /// at that call, not when the object is constructed.
        /// </summary>
        protected const string DLL_BEMATECH_SAT = "BemaSAT.dll";

        protected const string DLL_DARUMA_SAT = "DARUMA_SAT.dll";

        protected const string DLL_DIMEP_SAT = "DIMEP_SAT.dll";

        protected const string DLL_ELGIN_SAT = "ELGIN_SAT.dll";

        protected const string DLL_EPSON_SAT = "EPSON_SAT.dll";

        protected const string DLL_GERTEC_SAT = "GERSAT.dll";

        protected const string DLL_KRYPTUS_SAT = "KRYPTUS_SAT.dll";

        protected const string DLL_MFE = "Integrador.dll";

        protected const string DLL_NITERE_SAT = "NITERE_SAT.dll";

        protected const string DLL_SWEDA_SAT = "SWEDA_SAT.dll";

        protected const string DLL_TANCA_SAT = "TANCA_SAT.dll";

        protected const string DLL_URANO_SAT = "URANO_SAT.dll";

        #endregion Atributos

        /// <summary>
        /// The code is stored as given, with no check for null or empty.
        /// </summary>
        public Sat(string codigoAtivacao)
        {
            this.codigoAtivacao = codigoAtivacao;
        }

        #region Metodos SAT

        /// <summary>
        /// Each hook receives a fully populated InfoSat and returns the device's raw response text.
        /// Parsing is left to the public wrapper that called it, so implementations only move data
        /// across the native boundary.
        /// </summary>
        protected abstract string AssociarAssinatura(InfoSat infoSat);

        protected abstract string AtivarSat(InfoSat infoSat);

        protected abstract string AtualizarSoftwareSAT(InfoSat infoSat);

        protected abstract string BloquearSAT(InfoSat infoSat);

        protected abstract string CancelarVenda(InfoSat infoSat);

        protected abstract string ConfigurarInterfaceRede(InfoSat infoSat);

        protected abstract string ConsultarSat(InfoSat infoSat);

        protected abstract string ConsultarStatusOperacionalSat(InfoSat infoSat);

        protected abstract string DesbloquearSAT(InfoSat infoSat);

        protected abstract string EnviarDadosVenda(InfoSat infoSat);

        protected abstract string ExtrairLogs(InfoSat infoSat);

        protected abstract string TrocarCodigoAtivacao(InfoSat infoSat);

        #endregion Metodos SAT

        #region Interface

        /// <summary>
        /// The InfoSat constructor sets the activation code, and the object initializer then fills
        /// only the two CNPJ fields this operation needs.
        /// </summary>
        public RetornoSatComun AssociarAssinatura(string concatenacaoCnpjs, string assinaturaCnpjs)
        {
            var infoSat = new InfoSat(codigoAtivacao)
            {
                concatenacaoCnpjs = concatenacaoCnpjs,
                assinaturaCnpjs = assinaturaCnpjs
            };

            return new RetornoSatComun(AssociarAssinatura(infoSat), TipoRetornoSat.ASSOCIAR_ASSINATURA);
        }

        /// <summary>
        /// The state abbreviation is turned into a numeric code by Funcoes.GetCodigoUf before it
        /// reaches InfoSat, because the native activation call takes codigoUf as an int.
        /// </summary>
        public RetornoAtivacao Ativar(int tipoCertificado, string cnpj, string uf)
        {
            var infoSat = new InfoSat(codigoAtivacao)
            {
                cnpj = cnpj,
                codigoUf = Funcoes.GetCodigoUf(uf),
                tipoCertificado = tipoCertificado
            };

            return new RetornoAtivacao(AtivarSat(infoSat));
        }

        public RetornoSatComun AtualizarSoftware()
        {
            return new RetornoSatComun(AtualizarSoftwareSAT(new InfoSat(codigoAtivacao)), TipoRetornoSat.ATUALIZACAO);
        }

        public RetornoSatComun Bloquear()
        {
            return new RetornoSatComun(BloquearSAT(new InfoSat(codigoAtivacao)), TipoRetornoSat.BLOQUEIO);
        }

        /// <summary>
        /// The three-argument InfoSat constructor takes the xml before the chaveCfe, the opposite
        /// of this method's parameter order. Passing true to RetornoVenda is the only thing that
        /// separates this wrapping from EnviarDadosVenda, which passes false.
        /// </summary>
        public RetornoVenda CancelarVenda(string chaveCfe, string xml)
        {
            string retorno = CancelarVenda(new InfoSat(codigoAtivacao, xml, chaveCfe));

            // The raw response is logged before RetornoVenda parses it, so the text is already in
            // the debug log even if that parse throws.
            log.Debug($"Retorno => {retorno}");

            return new RetornoVenda(retorno, true);
        }

        /// <summary>
        /// The configuration XML travels in InfoSat's xml slot through the two-argument
        /// constructor, the same slot the sale and cancel operations use for their XML.
        /// </summary>
        public RetornoSatComun ConfigurarInterfaceRede(string xmlConfiguracao)
        {
            return new RetornoSatComun(ConfigurarInterfaceRede(new InfoSat(codigoAtivacao, xmlConfiguracao)), TipoRetornoSat.CONFIGURAR_INTERFACE_REDE);
        }

        public RetornoSatComun Consultar()
        {
            return new RetornoSatComun(ConsultarSat(new InfoSat(codigoAtivacao)), TipoRetornoSat.CONSULTA_ESTADO);
        }

        /// <summary>
        /// Like the sale methods, this one logs the untouched response before building the typed
        /// result.
        /// </summary>
        public RetornoConsultaStatusOperacional ConsultarStatusOperacional()
        {
            string retorno = ConsultarStatusOperacionalSat(new InfoSat(codigoAtivacao));

            log.Debug($"Retorno => {retorno}");

            return new RetornoConsultaStatusOperacional(retorno);
        }

        public RetornoSatComun DesbloquearSat()
        {
            return new RetornoSatComun(DesbloquearSAT(new InfoSat(codigoAtivacao)), TipoRetornoSat.DESBLOQUEIO);
        }

        /// <summary>
        /// The sale XML goes into the two-argument InfoSat constructor's xml slot. The false flag
        /// marks the response as a sale rather than a cancellation.
        /// </summary>
        public RetornoVenda EnviarDadosVenda(string xml)
        {
            string retorno = EnviarDadosVenda(new InfoSat(codigoAtivacao, xml));

            log.Debug($"Retorno => {retorno}");

            return new RetornoVenda(retorno, false);
        }

        public RetornoExtracaoLogs ExtrairLogs()
        {
            return new RetornoExtracaoLogs(ExtrairLogs(new InfoSat(codigoAtivacao)));
        }

        /// <summary>
        /// This virtual member and the next four are defaults for payment and fiscal-response
        /// operations. Here they return an empty string, an empty RespostaMfe, a RetornoPagamento
        /// built from false and an empty string, and a Retorno built from 1, unless a subclass
        /// overrides them.
        /// </summary>
        public virtual string ObterRespostaFiscal(int numeroPdv, long numeroDocumento, string chaveAcesso, VendaFinanceiro financeiro)
        {
            return string.Empty;
        }

        public virtual RespostaMfe ObterDadosPagamento(Pagamento pagamento)
        {
            return new RespostaMfe();
        }

        public virtual RetornoPagamento ObterFilaIdPos(int numeroPdv, PagamentoCartao dadosPagamento)
        {
            return new RetornoPagamento(false, "");
        }

        public virtual Retorno EnviarDadosPagamentoTef(int numeroPdv, PagamentoCartao dadosPagamento, DadosCartao dadosCartao)
        {
            return new Retorno(1);
        }

        public virtual string ObterRespostaFiscalId()
        {
            return string.Empty;
        }

        /// <summary>
        /// The current activation code comes from the field, while the new code and its
        /// confirmation are passed through unchanged. Nothing here compares them, so any check is
        /// left to the device.
        /// </summary>
        public RetornoSatComun TrocarCodigoAtivacao(int tipoCodigoAtivacao, string novoCodigo, string confirmacaoNovoCodigo)
        {
            var infoSat = new InfoSat(codigoAtivacao)
            {
                tipoCodigoAtivacao = tipoCodigoAtivacao,
                novoCodigo = novoCodigo,
                confirmacaoNovoCodigo = confirmacaoNovoCodigo
            };

            return new RetornoSatComun(TrocarCodigoAtivacao(infoSat), TipoRetornoSat.TROCA_CODIGO_ATIVACAO);
        }

        #endregion Interface
    }

    /// <summary>
    /// Binds every SAT hook to the exports of DLL_BEMATECH_SAT.
    /// </summary>
    public class SatBematech : Sat
    {
        #region Importacao Funcoes

        /// <summary>
        /// Each static extern shares its name with a protected hook but has a different parameter
        /// list. So inside an override such as AssociarAssinatura(InfoSat), the call resolves to
        /// the native overload rather than recursing. String parameters use DllImport's default
        /// ANSI marshaling.
        /// </summary>
        [DllImport(DLL_BEMATECH_SAT, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr AssociarAssinatura(int numeroSessao, string codigoAtivacao, string concatenacaoCnpjs, string assinaturaCnpjs);

        [DllImport(DLL_BEMATECH_SAT, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr AtivarSat(int numeroSessao, int tipoCertificado, string codigoAtivacao, string cnpj, int codigoUf);

        [DllImport(DLL_BEMATECH_SAT, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr AtualizarSoftwareSAT(int numeroSessao, string codigoAtivacao);

        [DllImport(DLL_BEMATECH_SAT, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr BloquearSAT(int numeroSessao, string codigoAtivacao);

        /// <summary>
        /// The base class's CancelarVenda hook is backed by the export named CancelarUltimaVenda.
        /// </summary>
        [DllImport(DLL_BEMATECH_SAT, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr CancelarUltimaVenda(int numeroSessao, string codigoAtivacao, string chaveCfe, string xmlCancelamento);

        /// <summary>
        /// Unlike the other exports, this one takes only the session number and receives no
        /// activation code.
        /// </summary>
        [DllImport(DLL_BEMATECH_SAT, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr ConsultarSAT(int numeroSessao);

        [DllImport(DLL_BEMATECH_SAT, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr ConsultarStatusOperacional(int numeroSessao, string codigoAtivacao);

        /// <summary>
        /// Exported as ConfigurarInterfaceDeRede. The hook is named ConfigurarInterfaceRede, so the
        /// override has to call this name explicitly.
        /// </summary>
        [DllImport(DLL_BEMATECH_SAT, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr ConfigurarInterfaceDeRede(int numeroSessao, string codigoAtivacao, string xmlConfiguracao);

        [DllImport(DLL_BEMATECH_SAT, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr DesbloquearSAT(int numeroSessao, string codigoAtivacao);

        [DllImport(DLL_BEMATECH_SAT, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr EnviarDadosVenda(int numeroSessao, string codigoAtivacao, string xmlVenda);

        [DllImport(DLL_BEMATECH_SAT, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr ExtrairLogs(int numeroSessao, string codigoAtivacao);

        /// <summary>
        /// Exported as TrocarCodigoDeAtivacao, which differs from the hook name
        /// TrocarCodigoAtivacao. Its int argument is the activation-code type.
        /// </summary>
        [DllImport(DLL_BEMATECH_SAT, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr TrocarCodigoDeAtivacao(int numeroSessao, string codigoAtivacao, int tipoCodigoCodigoAtivacao, string novoCodigo, string confirmacaoNovoCodigo);

        #endregion Importacao Funcoes

        public SatBematech(string codigoAtivacao) : base(codigoAtivacao)
        {
        }

        #region Funcoes

        /// <summary>
        /// PtrToStringAnsi reads a null-terminated ANSI string from the pointer, and that text is
        /// handed to Funcoes.UTF8Decode, whose result is returned. For IntPtr.Zero, PtrToStringAnsi
        /// returns null, so the ToString call throws NullReferenceException.
        /// </summary>
        private string ConverterPonteiroString(IntPtr ponteiro)
        {
            return Funcoes.UTF8Decode(Marshal.PtrToStringAnsi(ponteiro).ToString());
        }

        #endregion Funcoes

        #region Metodos SAT

        protected override string AssociarAssinatura(InfoSat infoSat)
        {
            // The InfoSat fields are passed in the exact order the native signature declares:
            // session, activation code, CNPJ concatenation, signature.
            return ConverterPonteiroString(AssociarAssinatura(infoSat.numeroSessao, infoSat.codigoAtivacao, infoSat.concatenacaoCnpjs, infoSat.assinaturaCnpjs));
        }

        protected override string AtivarSat(InfoSat infoSat)
        {
            // The certificate type is the second argument here, before the activation code, unlike
            // most exports where the code follows the session number.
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
            // The chave goes before the xml in the native call, matching the export's chaveCfe,
            // xmlCancelamento order.
            return ConverterPonteiroString(CancelarUltimaVenda(infoSat.numeroSessao, infoSat.codigoAtivacao, infoSat.chaveCfe, infoSat.xml));
        }

        protected override string ConfigurarInterfaceRede(InfoSat infoSat)
        {
            // infoSat.xml holds the configuration XML set by the public ConfigurarInterfaceRede
            // wrapper.
            return ConverterPonteiroString(ConfigurarInterfaceDeRede(infoSat.numeroSessao, infoSat.codigoAtivacao, infoSat.xml));
        }

        protected override string ConsultarSat(InfoSat infoSat)
        {
            // Only numeroSessao is read from infoSat. Its activation code is built but never sent
            // for this query.
            return ConverterPonteiroString(ConsultarSAT(infoSat.numeroSessao));
        }

        protected override string ConsultarStatusOperacionalSat(InfoSat infoSat)
        {
            // Every response passes through ConverterPonteiroString, so a null pointer from any
            // export ends in the same NullReferenceException.
            return ConverterPonteiroString(ConsultarStatusOperacional(infoSat.numeroSessao, infoSat.codigoAtivacao));
        }

        protected override string DesbloquearSAT(InfoSat infoSat)
        {
            return ConverterPonteiroString(DesbloquearSAT(infoSat.numeroSessao, infoSat.codigoAtivacao));
        }

        protected override string EnviarDadosVenda(InfoSat infoSat)
        {
            // infoSat.xml holds the sale XML placed there by the public EnviarDadosVenda wrapper.
            return ConverterPonteiroString(EnviarDadosVenda(infoSat.numeroSessao, infoSat.codigoAtivacao, infoSat.xml));
        }

        protected override string ExtrairLogs(InfoSat infoSat)
        {
            // The raw text returned here is what RetornoExtracaoLogs parses in the base class.
            return ConverterPonteiroString(ExtrairLogs(infoSat.numeroSessao, infoSat.codigoAtivacao));
        }

        protected override string TrocarCodigoAtivacao(InfoSat infoSat)
        {
            // tipoCodigoAtivacao, novoCodigo and confirmacaoNovoCodigo come from the object
            // initializer in the base TrocarCodigoAtivacao wrapper.
            return ConverterPonteiroString(TrocarCodigoDeAtivacao(infoSat.numeroSessao, infoSat.codigoAtivacao, infoSat.tipoCodigoAtivacao, infoSat.novoCodigo, infoSat.confirmacaoNovoCodigo));
        }

        #endregion Metodos SAT
    }

    /// <summary>
    /// Matches SatBematech in every import and override. The only difference is the library,
    /// DLL_NITERE_SAT, so a change to one class's marshaling or argument order usually has to be
    /// repeated in the other.
    /// </summary>
    public class SatNitere : Sat
    {
        #region Importacao Funcoes

        /// <summary>
        /// The same overload-by-parameter-list pattern applies: the overrides below reach these
        /// externs, not themselves.
        /// </summary>
        [DllImport(DLL_NITERE_SAT, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr AssociarAssinatura(int numeroSessao, string codigoAtivacao, string concatenacaoCnpjs, string assinaturaCnpjs);

        [DllImport(DLL_NITERE_SAT, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr AtivarSat(int numeroSessao, int tipoCertificado, string codigoAtivacao, string cnpj, int codigoUf);

        [DllImport(DLL_NITERE_SAT, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr AtualizarSoftwareSAT(int numeroSessao, string codigoAtivacao);

        [DllImport(DLL_NITERE_SAT, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr BloquearSAT(int numeroSessao, string codigoAtivacao);

        [DllImport(DLL_NITERE_SAT, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr CancelarUltimaVenda(int numeroSessao, string codigoAtivacao, string chaveCfe, string xmlCancelamento);

        [DllImport(DLL_NITERE_SAT, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr ConsultarSAT(int numeroSessao);

        [DllImport(DLL_NITERE_SAT, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr ConsultarStatusOperacional(int numeroSessao, string codigoAtivacao);

        [DllImport(DLL_NITERE_SAT, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr ConfigurarInterfaceDeRede(int numeroSessao, string codigoAtivacao, string xmlConfiguracao);

        [DllImport(DLL_NITERE_SAT, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr DesbloquearSAT(int numeroSessao, string codigoAtivacao);

        [DllImport(DLL_NITERE_SAT, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr EnviarDadosVenda(int numeroSessao, string codigoAtivacao, string xmlVenda);

        [DllImport(DLL_NITERE_SAT, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr ExtrairLogs(int numeroSessao, string codigoAtivacao);

        [DllImport(DLL_NITERE_SAT, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr TrocarCodigoDeAtivacao(int numeroSessao, string codigoAtivacao, int tipoCodigoCodigoAtivacao, string novoCodigo, string confirmacaoNovoCodigo);

        #endregion Importacao Funcoes

        public SatNitere(string codigoAtivacao) : base(codigoAtivacao)
        {
        }

        #region Funcoes

        /// <summary>
        /// A separate private copy of the pointer conversion with the same null-pointer behavior,
        /// because the method is private in each subclass rather than shared from Sat.
        /// </summary>
        private string ConverterPonteiroString(IntPtr ponteiro)
        {
            return Funcoes.UTF8Decode(Marshal.PtrToStringAnsi(ponteiro).ToString());
        }

        #endregion Funcoes

        #region Metodos SAT

        protected override string AssociarAssinatura(InfoSat infoSat)
        {
            return ConverterPonteiroString(AssociarAssinatura(infoSat.numeroSessao, infoSat.codigoAtivacao, infoSat.concatenacaoCnpjs, infoSat.assinaturaCnpjs));
        }

        protected override string AtivarSat(InfoSat infoSat)
        {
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
            // The export is again CancelarUltimaVenda, taking chaveCfe before the cancellation
            // XML.
            return ConverterPonteiroString(CancelarUltimaVenda(infoSat.numeroSessao, infoSat.codigoAtivacao, infoSat.chaveCfe, infoSat.xml));
        }

        protected override string ConfigurarInterfaceRede(InfoSat infoSat)
        {
            return ConverterPonteiroString(ConfigurarInterfaceDeRede(infoSat.numeroSessao, infoSat.codigoAtivacao, infoSat.xml));
        }

        protected override string ConsultarSat(InfoSat infoSat)
        {
            // As in the other subclass, only the session number is forwarded and the activation
            // code is not used.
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
            // The sale XML is passed as the export's xmlVenda argument.
            return ConverterPonteiroString(EnviarDadosVenda(infoSat.numeroSessao, infoSat.codigoAtivacao, infoSat.xml));
        }

        protected override string ExtrairLogs(InfoSat infoSat)
        {
            return ConverterPonteiroString(ExtrairLogs(infoSat.numeroSessao, infoSat.codigoAtivacao));
        }

        protected override string TrocarCodigoAtivacao(InfoSat infoSat)
        {
            // The argument order matches the Bematech import: session, current code, code type,
            // new code, confirmation.
            return ConverterPonteiroString(TrocarCodigoDeAtivacao(infoSat.numeroSessao, infoSat.codigoAtivacao, infoSat.tipoCodigoAtivacao, infoSat.novoCodigo, infoSat.confirmacaoNovoCodigo));
        }

        #endregion Metodos SAT
    }
}
