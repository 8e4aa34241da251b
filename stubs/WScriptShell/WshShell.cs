// Stand-in for the Windows Script Host COM object "WScript.Shell" (IWshRuntimeLibrary.WshShell) that
// 007's Funcoes.CriarAtalhoAreaTrabalho uses. CreateShortcut gives an IWshShortcut (the interface as 007
// declares it); Save writes, at the path asked, a small desktop-entry text file with the target and working
// folder in place of the binary Windows .lnk. Compiled into 007 (InstaladorSolucaoFiscal.csproj), where
// IWshShortcut is declared.
using System.IO;

namespace IWshRuntimeLibrary
{
    public class WshShell
    {
        public object CreateShortcut(string PathLink)
        {
            return new WshShortcut(PathLink);
        }
    }

    internal class WshShortcut : IWshShortcut
    {
        public WshShortcut(string caminho)
        {
            FullName = caminho;
        }

        public string FullName { get; private set; }
        public string Description { get; set; }
        public string TargetPath { get; set; }
        public string WorkingDirectory { get; set; }

        public void Save()
        {
            File.WriteAllLines(FullName, new[]
            {
                "[Desktop Entry]",
                "Type=Application",
                "Name=" + Path.GetFileNameWithoutExtension(FullName),
                "Comment=" + Description,
                "Exec=" + TargetPath,
                "Path=" + WorkingDirectory
            });
        }
    }
}
