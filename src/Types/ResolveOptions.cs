/*
 * Flags enum of single-bit options 1, 2 and 4 that combine with bitwise OR; None is zero.
 */
using System;

namespace Brimeto.Types
{
    [Flags]
    internal enum ResolveOptions
    {
        None = 0,
        SkipProtocol = 1,
        ValidationTypeOnly = 2,
        SkipTopNamespaces = 4,
    }
}
