using System.Reflection;

[assembly: AssemblyVersion("1.0.0.0")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("WindowsApp1.Tests")]
