using System.Runtime.CompilerServices;

// The tests and the instrument stand-in use the protocol classes, which are internal.
[assembly: InternalsVisibleTo("Brimeto.Tests")]
[assembly: InternalsVisibleTo("Instrument")]
