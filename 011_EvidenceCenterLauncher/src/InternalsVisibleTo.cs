using System.Runtime.CompilerServices;

// Security.csproj lists these InternalsVisibleTo items, but with GenerateAssemblyInfo off the SDK
// writes no attributes for them; the launcher program and the tests use the library's internals.
[assembly: InternalsVisibleTo("Security.Tests")]
[assembly: InternalsVisibleTo("Fennetor.Triage.App")]
[assembly: InternalsVisibleTo("EvidenceCenterLauncher")]
