using System.Reflection;
using System.Security;

[assembly: AllowPartiallyTrustedCallers]
[assembly: AssemblyVersion("1.3.13723.0")]
