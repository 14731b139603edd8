using System.Reflection;
using System.Runtime.InteropServices;

// The program's identity: its name is sent as the installer's name and its version is compared
// with the one the server publishes (frmClientSOLBELOR.checkVersion).
[assembly: AssemblyTitle("SOLBELOR.ClientApp")]
[assembly: AssemblyProduct("Cliente SOLBELOR de Hacienda")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
