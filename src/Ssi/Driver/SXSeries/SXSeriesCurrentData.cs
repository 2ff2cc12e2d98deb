/*
 * Mutable snapshot of current instrument state: flags, lock, prism correction, latest environment
 * readings, angles and precisions. By default all flags are false and PrismCorrection is Off.
 */
namespace Brimeto.Ssi.Driver.SXSeries
{
struct SXSeriesCurrentData
{
    public bool IsDROn;
    public bool IsLaserOn;
    public bool IsDistanceTrackingOn;
    public bool TargetLocked;
    public PrismCorrectionType PrismCorrection;
    public double LatestPressure;
    public double LatestTemperature;
    public double CurrentHa;
    public double CurrentVa;
    public double CurrentDistancePrecision;
    public double CurrentDirectionalPrecision;
}
}
