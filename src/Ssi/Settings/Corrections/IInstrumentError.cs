namespace Brimeto.Ssi.Interfaces.Corrections
{
    /// <summary>
    /// An instrument error (correction value) that the sensor stores and applies to its
    /// observations, for example the tilt sensor offset.
    /// </summary>
    public interface IInstrumentError
    {
    }
}
