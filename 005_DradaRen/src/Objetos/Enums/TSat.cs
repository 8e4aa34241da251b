namespace DradaRen.Objetos.Enums
{
    public enum TSat
    {
        /// <summary>
        /// Values 0 to 16 by declaration order; adding a member anywhere but the end renumbers the
        /// rest.
        /// </summary>
        BEMATECH, DARUMA, DIMEP, ELGIN, EPSON, GERTEC, EVLEVIA, KRYPTUS, MFE, NITERE, SWEDA, TANCA, URANO, CURA, DIEBOLD, STONE, WEBSAT
    }
}
