using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("CashFlowManager")]
[assembly: AssemblyVersion("2.79.2013.709")]
[assembly: InternalsVisibleTo("Tests")]
