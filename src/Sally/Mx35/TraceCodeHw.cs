/*
 * Hardware trace codes in one consecutive block from 0x800 to 0x805.
 */
namespace Brimeto.Sally.Mx35
{
    internal enum TraceCodeHw : uint
    {
        Missing = 0x800,
        MemoryTestFail = 0x801,
        Ccd = 0x802,
        Fpga = 0x803,
        OneWire = 0x804,
        Error = 0x805,
    }
}
