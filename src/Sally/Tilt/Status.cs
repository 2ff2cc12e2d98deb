/*
 * Byte tilt status codes where zero is Ok and 1 to 5 name other conditions.
 */
namespace Brimeto.Sally.Tilt
{

    internal enum Status : byte
    {
        Ok = 0,
        PendulumOutOfRange = 1,
        RegulationOutOfRange = 2,
        MeasCountOutOfRange = 3,
        DeviationToLarge = 4,
        MeasOnDefault = 5,
    }
}
