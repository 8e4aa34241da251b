/*
 * Holds a license decoded from JSON by RetornoLicenca. Alongside the decoded fields sit string
 * code constants grouped by prefix: model, status, billing type and a few single codes.
 */
using System;
using Configurador.Utils;

namespace Configurador.Classes
{
    public class Licenca
    {
        /// <summary>
        /// These are static readonly strings rather than const, so they can't be used as switch
        /// case labels.
        /// </summary>
        public static readonly string FMT_ESTUDANTE = "L";

        /// <summary>
        /// Model codes "1" through "4" are kept as strings, matching the string type of the modelo
        /// property.
        /// </summary>
        public static readonly string MODELO_SAT = "1";
        public static readonly string MODELO_NFE_NFCE = "2";
        public static readonly string MODELO_IDFRENTE_MEI = "3";
        public static readonly string MODELO_IDFOOD = "4";

        /// <summary>
        /// Status codes as text, matching the string type of the status property.
        /// </summary>
        public static readonly string STATUS_BLOQUEADA = "0";
        public static readonly string STATUS_ATIVA = "1";
        public static readonly string STATUS_DEMO = "2";

        public static readonly string TIPO_MENSALIDADE = "M";
        public static readonly string TIPO_LICENCA_UNICA = "U";
        public static readonly string TIPO_PARCELAMENTO = "P";

        public static readonly string CONCENTRADOR_SAT_LIVRE = "C";
        public static readonly string MODALIDADE_VENDA = "V";

        /// <summary>
        /// The property names are the JSON keys that Newtonsoft matches when RetornoLicenca
        /// deserializes, and its default matching ignores case.
        /// </summary>
        public string cnpj { get; set; }
        public DateTime dataHora { get; set; }
        public DateTime expiracao { get; set; }
        public bool flagCFe { get; set; }
        public bool flagCupomFiscalElegivel { get; set; }
        public string tipoEquipamenteImpressoEspecifico { get; set; }
        public bool flagEGestao { get; set; }
        public bool flagMonitoramento { get; set; }
        public bool flagNFCe { get; set; }
        public bool flagNFe { get; set; }
        public bool flagTEF { get; set; }
        /// <summary>
        /// LicencaService writes numeroSerie and versaoLayout as parameters through the int
        /// constructor of Parametro, and it formats and encrypts expiracao before saving it.
        /// </summary>
        public int numeroSerie { get; set; }
        public string numeroSerieECF { get; set; }
        public int quantidadeSAT { get; set; }
        public string siglaIdentificadora { get; set; }
        public string signaturePlugNotas { get; set; }
        public string status { get; set; }
        public string convenioPaf { get; set; }
        public int versaoLayout { get; set; }
        public string versaoLayoutMax { get; set; }
        public string versaoLayoutMin { get; set; }
        public string codeSignature { get; set; }
        public string formatacao { get; set; }
        public string modelo { get; set; }
        public string tipo { get; set; }

    }
}
