/*
 * Callback that receives an access level and a uint seed and returns a uint.
 */
using Brimeto.Core.CommonTypes;

namespace Brimeto.Xnp.Wrapper
{
    internal delegate uint AccessLevelCallback(InstrumentAccessLevel accessLevel, uint seed);
}
