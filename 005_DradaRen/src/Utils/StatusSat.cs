/*
 * Holds one process-wide busy flag: IniciarProcessamento sets it, FinalizarProcessamento clears
 * it, and EmProcessamento reads it.
 */
namespace DradaRen.Utils
{
    public static class StatusSat
    {
        private static bool ocupado = false;

        public static void IniciarProcessamento()
        {
            ocupado = true;
        }

        public static void FinalizarProcessamento()
        {
            ocupado = false;
        }

        public static bool EmProcessamento()
        {
            return ocupado;
        }
    }
}
