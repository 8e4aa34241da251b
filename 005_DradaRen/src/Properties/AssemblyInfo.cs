using System.Reflection;
using System.Runtime.InteropServices;

// A versão simplificada desta versão é comparada com o parâmetro 5 do banco (ValidarVersaoAplicacao).
[assembly: AssemblyTitle("DradaRen")]
[assembly: AssemblyDescription("Serviço da solução fiscal (SAT, MF-e, NFC-e)")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
