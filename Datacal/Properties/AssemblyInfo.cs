using System.Reflection;

[assembly: AssemblyTitle("Datacal")]
[assembly: AssemblyProduct("Datacal")]
// Les fichiers .dcc et .dcb portent cette version ; le format courant (avec NumIdent) est celui des versions 2 et suivantes
[assembly: AssemblyVersion("2.0.0.0")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Datacal.Tests")]
