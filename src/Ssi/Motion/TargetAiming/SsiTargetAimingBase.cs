using System;
using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.TotalStation.TargetAiming;

namespace Brimeto.Ssi.DriverCommon.Interfaces.TotalStation.TargetAiming
{
    /// <summary>
    /// Base of a driver's <see cref="ISsiTargetAiming"/>.
    /// </summary>
    public abstract class SsiTargetAimingBase : ISsiTargetAiming
    {
        /// <summary>
        /// Identifies the interface as <see cref="InterfaceTypeTotalStation.TargetAiming"/>.
        /// </summary>
        public InterfaceType InterfaceType
        {
            get { return InterfaceTypeTotalStation.TargetAiming; }
        }

        /// <inheritdoc />
        public abstract IEnumerable<TargetAimingParameterType> ListSupportedParameterTypes();

        /// <inheritdoc />
        public abstract ITargetAimingParameter CreateParameter(TargetAimingParameterType parameterType);

        /// <inheritdoc />
        public abstract void SetTargetAimingParameter(ITargetAimingParameter parameter);

        /// <inheritdoc />
        public abstract ITargetAimingParameter GetTargetAimingParameter(TargetAimingParameterType parameter);
    }

    /// <summary>
    /// How long a lost target keeps being followed, limited to a range in seconds.
    /// </summary>
    public class TargetAimingParameterLostTargetFollowTime : ITargetAimingParameterLostTargetFollowTime
    {
        private double _lostTargetFollowTime;

        /// <summary>
        /// Creates the parameter at the shortest follow time.
        /// </summary>
        /// <param name="minimum">The shortest follow time in seconds.</param>
        /// <param name="maximum">The longest follow time in seconds.</param>
        public TargetAimingParameterLostTargetFollowTime(double minimum, double maximum)
        {
            ParameterChecks.CheckRange(minimum, maximum, null, "The follow time range is invalid.");

            Minimum = minimum;
            Maximum = maximum;
            _lostTargetFollowTime = minimum;
        }

        /// <inheritdoc />
        public TargetAimingParameterType Type
        {
            get { return TargetAimingParameterType.LostTargetFollowTime; }
        }

        /// <inheritdoc />
        public double Minimum { get; private set; }

        /// <inheritdoc />
        public double Maximum { get; private set; }

        /// <inheritdoc />
        /// <exception cref="ArgumentOutOfRangeException">The time lies outside the range.</exception>
        public double LostTargetFollowTime
        {
            get { return _lostTargetFollowTime; }
            set { _lostTargetFollowTime = ParameterChecks.CheckInRange(value, Minimum, Maximum, "value", "The follow time lies outside the allowed range."); }
        }
    }
}
