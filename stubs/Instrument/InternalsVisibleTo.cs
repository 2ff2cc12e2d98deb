using System.Runtime.CompilerServices;

// The tests start the stand-in in their own process.
[assembly: InternalsVisibleTo("Brimeto.Tests")]
