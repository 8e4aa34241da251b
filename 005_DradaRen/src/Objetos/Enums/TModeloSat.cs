/*
 * Lists 21 SAT and MFE device models, valued 0 to 20 by declaration order. Each member except
 * GENERICO is named brand first, then model. The Description attribute holds the model's display
 * text, so inserting a member anywhere but the end shifts the numbers of every member after it.
 */
using System.ComponentModel;

namespace DradaRen.Objetos.Enums
{
    public enum TModeloSat
    {
        [Description("RB-1000 FI")]
        BEMATECH_RB_1000_FI,

        [Description("RB-2000")]
        BEMATECH_RB_2000,

        [Description("DS-100i")]
        DARUMA_DS_100I,

        [Description("D-SAT")]
        DIMEP_D_SAT,

        [Description("LINKER SAT")]
        ELGIN_LINKER_SAT,

        [Description("GERSAT")]
        GERTEC_GER_SAT,

        [Description("SERVICE")]
        EVLEVIA_SERVICE,

        [Description("Easy SAT")]
        KRYPTUS_EASY_SAT,

        [Description("SAT A 10 EPSON")]
        EPSON_A10_SAT,

        [Description("MFE-CEARÁ")]
        MFE_CEARA,

        /// <summary>
        /// NITERE_NSAT_4200 and SWEDA_SS_1000 share the same Description text, so a reverse lookup
        /// from description to member cannot tell them apart.
        /// </summary>
        [Description("SS-1000")]
        NITERE_NSAT_4200,

        [Description("SS-1000")]
        SWEDA_SS_1000,

        [Description("SS-2000")]
        SWEDA_SS_2000,

        [Description("SDK-1000")]
        TANCA_SDK_1000,

        [Description("U-S@T")]
        URANO_U_SAT,

        [Description("CURA")]
        CURA_MFE,

        [Description("DIEBOLD")]
        DIEBOLD_MFE,

        [Description("STONE")]
        STONE_MFE,

        [Description("WEBSAT DARUMA")]
        WEBSAT_DARUMA,

        [Description("SS-836")]
        SWEDA_SS_836,

        [Description("GENÉRICO")]
        GENERICO
    }
}
