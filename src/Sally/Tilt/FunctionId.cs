/*
 * Byte function identifiers numbered 1 to 4 by implicit increment.
 */
namespace Brimeto.Sally.Tilt
{

    internal enum FunctionId : byte
    {
        StartDataOutput = 1,
        StopDataOutput,
        StoreTemperatureCompensationCoefficients,
        GetTemperatureCompensationCoefficients,
    }
}
