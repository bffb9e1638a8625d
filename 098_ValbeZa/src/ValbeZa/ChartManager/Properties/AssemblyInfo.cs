using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("ValbeZa.Tests")]
