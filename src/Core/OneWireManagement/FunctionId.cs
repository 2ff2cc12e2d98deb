/*
 * Byte function codes to clear and read the one-wire cache.
 */
namespace Brimeto.Core.OneWireManagement
{
    internal enum FunctionId : byte
    {
        ClearOneWireCache = 1,
        ReadOneWireCache = 2, 
    }
}
