/*
 * Byte error codes 0x00 to 0x05 and 0x1F. NoFrame, File and OneWire follow implicitly as 0x20 to
 * 0x22.
 */
namespace Brimeto.Sally.SallyInstrument
{

    internal enum HwErrorCode : byte
    {
        None = 0x00,
        Failed = 0x01,
        Flash = 0x02,
        Ram = 0x03,
        I2c = 0x04,
        Smsb = 0x05,
        SmsbLightIntensityLow = 0x1F,
        NoFrame,
        File,
        OneWire,
    }
}
