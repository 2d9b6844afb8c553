// Stand-in for the WF4 runtime assembly System.Activities: same simple name and version as the
// reference the code is compiled against, so Mono binds to it from the application directory.
using System.Reflection;

[assembly: AssemblyTitle("System.Activities (stand-in)")]
[assembly: AssemblyVersion("4.0.0.0")]
[assembly: AssemblyFileVersion("4.0.0.0")]
