/*
 * Flags enum where Any, 3, is the bitwise OR of Client 1 and Server 2, and None is zero.
 */
using System;

namespace Brimeto.Types
{
    [Flags]
    internal enum CalrivoOriginSource
    {
        None = 0,
        Client = 1,
        Server = 2,
        Any = 3,
    }
}
