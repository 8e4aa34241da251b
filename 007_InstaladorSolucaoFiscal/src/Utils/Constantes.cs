/*
 * Shared string constants, kept in one place so other code refers to them by name.
 */
namespace InstaladorSolucaoFiscal.Utils
{
    public static class Constantes
    {
        public const string SERVICO_PRINTER = "DrabeTo";

        public const string SERVICO_MANAGER = "SelneVex";

        public const string BEMASAT_XML = "bemasat.xml";

        public const string BEMASAT_DLL = "BemaSAT.dll";
    }
}
