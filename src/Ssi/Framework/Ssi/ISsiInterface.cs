namespace Brimeto.Ssi
{
    /// <summary>
    /// Common base of every SSI interface a sensor offers (ISsiServo, ISsiVision …). A sensor
    /// lists its interfaces by InterfaceType and hands them out through GetInterface.
    /// </summary>
    public interface ISsiInterface
    {
        /// <summary>
        /// Identifies the interface; one of the statics of InterfaceTypeCommon,
        /// InterfaceTypeTotalStation, InterfaceTypeVision or InterfaceTypeScanner.
        /// </summary>
        InterfaceType InterfaceType { get; }
    }
}
