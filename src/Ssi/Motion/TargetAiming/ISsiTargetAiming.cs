using System.Collections.Generic;

namespace Brimeto.Ssi.Interfaces.TotalStation.TargetAiming
{
    /// <summary>
    /// Settings of how the instrument aims at and follows a locked target.
    /// </summary>
    public interface ISsiTargetAiming : ISsiInterface
    {
        /// <summary>
        /// Lists the parameter types the instrument supports.
        /// </summary>
        IEnumerable<TargetAimingParameterType> ListSupportedParameterTypes();

        /// <summary>
        /// Creates a parameter of a supported type with the instrument's limits.
        /// </summary>
        ITargetAimingParameter CreateParameter(TargetAimingParameterType parameterType);

        /// <summary>
        /// Writes the parameter to the instrument.
        /// </summary>
        void SetTargetAimingParameter(ITargetAimingParameter parameter);

        /// <summary>
        /// Reads the parameter of the given type from the instrument.
        /// </summary>
        ITargetAimingParameter GetTargetAimingParameter(TargetAimingParameterType parameter);
    }

    /// <summary>
    /// Kinds of target aiming parameter.
    /// </summary>
    public enum TargetAimingParameterType
    {
        /// <summary>How long a lost target keeps being followed (<see cref="ITargetAimingParameterLostTargetFollowTime"/>).</summary>
        LostTargetFollowTime = 0,
    }

    /// <summary>
    /// A target aiming parameter; the concrete kind is given by <see cref="Type"/>.
    /// </summary>
    public interface ITargetAimingParameter
    {
        /// <summary>
        /// The kind of parameter, which tells the interface it implements.
        /// </summary>
        TargetAimingParameterType Type { get; }
    }

    /// <summary>
    /// How long the instrument keeps following the predicted path of a lost target.
    /// </summary>
    public interface ITargetAimingParameterLostTargetFollowTime : ITargetAimingParameter
    {
        /// <summary>
        /// The follow time in seconds, from <see cref="Minimum"/> to <see cref="Maximum"/>.
        /// </summary>
        double LostTargetFollowTime { get; set; }

        /// <summary>
        /// The shortest follow time in seconds.
        /// </summary>
        double Minimum { get; }

        /// <summary>
        /// The longest follow time in seconds.
        /// </summary>
        double Maximum { get; }
    }
}
