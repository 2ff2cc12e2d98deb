using System;
using Brimeto.Ssi.Interfaces.Calibration;
using Brimeto.Ssi.Interfaces.TotalStation.Calibration;

namespace Brimeto.Ssi.DriverCommon.Interfaces.TotalStation.Calibration
{
    /// <summary>
    /// Value implementation of <see cref="ICalibrationRequirementSlopeDistance"/>.
    /// </summary>
    public class CalibrationRequirementSlopeDistance : ICalibrationRequirementSlopeDistance
    {
        /// <summary>
        /// Creates the requirement.
        /// </summary>
        /// <param name="slopeDistanceMin">Minimum slope distance in metres, or NaN for none.</param>
        /// <param name="slopeDistanceMax">Maximum slope distance in metres, or NaN for none.</param>
        /// <exception cref="ArgumentException">A bound is negative or infinite, or the minimum
        /// exceeds the maximum.</exception>
        public CalibrationRequirementSlopeDistance(double slopeDistanceMin, double slopeDistanceMax)
        {
            CheckBound(slopeDistanceMin, nameof(slopeDistanceMin));
            CheckBound(slopeDistanceMax, nameof(slopeDistanceMax));
            if (slopeDistanceMin > slopeDistanceMax)
            {
                throw new ArgumentException("The minimum slope distance exceeds the maximum.", nameof(slopeDistanceMin));
            }
            SlopeDistanceMin = slopeDistanceMin;
            SlopeDistanceMax = slopeDistanceMax;
        }

        /// <inheritdoc />
        public CalibrationRequirementType RequirementType
        {
            get { return CalibrationRequirementTypeTotalstation.SlopeDistance; }
        }

        /// <inheritdoc />
        public double SlopeDistanceMin { get; }

        /// <inheritdoc />
        public double SlopeDistanceMax { get; }

        private static void CheckBound(double value, string name)
        {
            if (double.IsInfinity(value) || value < 0)
            {
                throw new ArgumentException("A slope distance bound must be NaN or a finite distance of at least 0.", name);
            }
        }
    }
}
