/*
 * Part of the stand-in for the instrument (see Program.cs): lets the tests
 * reach its internal types.
 */
using System.Runtime.CompilerServices;

// The tests start the stand-in in their own process.
[assembly: InternalsVisibleTo("Brimeto.Tests")]
