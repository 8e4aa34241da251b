/*
 * Calls a shell32 function to resolve a special Windows folder path.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace SelneVex.Utils
{
    public static class FuncoesNativas
    {
        [DllImport("shell32.dll")]
        public static extern bool SHGetSpecialFolderPath(IntPtr hwndOwner, [Out] StringBuilder lpszPath, int nFolder, bool fCreate);

        /// <summary>
        /// Retorna o diretório do System (exemplo -> C:\Windows\System32). 
        /// </summary>        
        public static string ObterSystemDiretorio()
        {
            // 260 is MAX_PATH, the buffer size the shell function expects for its output; the
            // function writes the path into this buffer.
            StringBuilder valor = new StringBuilder(260);
            //41 - CSIDL_SYSTEM
            SHGetSpecialFolderPath(IntPtr.Zero, valor, 0x29, false);

            return valor.ToString();
        }

    }
}
