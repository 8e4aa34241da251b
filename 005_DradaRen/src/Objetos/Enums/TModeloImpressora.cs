/*
 * Seven printer models, valued 0 to 6 by declaration order. Display text comes from Description
 * attributes, which code reading them must not assume are present.
 */
using System.ComponentModel;

namespace DradaRen.Objetos.Enums
{
    public enum TModeloImpressora
    {
        [Description("Bematech - MP 100S TH")]
        BEMATECH_MP_100S_TH,

        [Description("Bematech - MP 4200 TH")]
        BEMATECH_MP_4200_TH,

        [Description("Daruma - Mini")]
        DARUMA_MINI,

        [Description("Daruma - DR800")]
        DARUMA_DR800,

        [Description("Elgin - i9")]
        ELGIN_I9,

        /// <summary>
        /// Has no Description attribute, unlike every other member here.
        /// </summary>
        EPSON_TM_T20,

        [Description("")]
        NENHUM
    }
}
