/*
 * Holds one measurement: per-part validity flags, distance, angles, deviations, time, counter and
 * an embedded tilt offset. Flags default to false, so a default instance marks every part invalid.
 */
using System;
namespace Brimeto.Ssi.Driver.SXSeries
{
    struct SXSeriesTiltOffset
    {
        public double Sighting;
        public double Trunnion;
    }

    struct SXSeriesMeasurement
    {
        public bool TimeValid;
        public bool DistanceValid;
        public bool AnglesValid;
        public bool TiltValid;
        public bool TiltOutOfRange;
        public double Distance;
        public double Ha;
        public double Va;
        public double StdDevDistance;
        public double StdDevAcross;
        public DateTime MeasTime;
        public long Counter;
        public SXSeriesTiltOffset Tilt;
    }
}
