using System.Collections.Generic;

namespace Brimeto.Ssi.Interfaces.TotalStation.ServoFocusAdvanced
{
    /// <summary>
    /// Focuses the telescope by mode, by distance or by focus motor position.
    /// </summary>
    public interface ISsiServoFocusAdvanced : ISsiInterface
    {
        /// <summary>
        /// Whether the focus motor is moving.
        /// </summary>
        ServoFocusState ServoFocusState { get; }

        /// <summary>
        /// Lists the parameter types the instrument supports.
        /// </summary>
        IEnumerable<ServoFocusParameterType> ListSupportedParameterTypes();

        /// <summary>
        /// Creates a parameter of a supported type with the instrument's limits.
        /// </summary>
        IServoFocusAdvancedParameter CreateParameter(ServoFocusParameterType parameterType);

        /// <summary>
        /// Applies the parameter: sets the focus mode, or focuses to the distance or motor position.
        /// </summary>
        void SetParameter(IServoFocusAdvancedParameter parameter);

        /// <summary>
        /// Reads the current value of the given parameter type.
        /// </summary>
        IServoFocusAdvancedParameter GetParameter(ServoFocusParameterType servoFocusParameterType);
    }

    /// <summary>
    /// State of the focus motor.
    /// </summary>
    public enum ServoFocusState
    {
        /// <summary>The focus motor is at rest.</summary>
        Idle = 0,

        /// <summary>The focus motor is moving.</summary>
        Busy = 1,
    }

    /// <summary>
    /// Focus modes of the telescope focus.
    /// </summary>
    public enum FocusMode
    {
        /// <summary>The focus stays where it is set.</summary>
        Manual = 0,

        /// <summary>The instrument focuses automatically.</summary>
        Auto = 1,
    }

    /// <summary>
    /// Kinds of servo focus parameter.
    /// </summary>
    public enum ServoFocusParameterType
    {
        /// <summary>The focus mode (<see cref="IServoFocusAdvancedParameterFocusMode"/>).</summary>
        FocusMode = 0,

        /// <summary>Focus to a distance in metres (<see cref="IServoFocusAdvancedParameterDistanceMeters"/>).</summary>
        DistanceMeters = 1,

        /// <summary>Focus to a focus motor position (<see cref="IServoFocusAdvancedParameterPositionSteps"/>).</summary>
        PositionSteps = 2,
    }

    /// <summary>
    /// A servo focus parameter; the concrete kind is given by <see cref="Type"/>.
    /// </summary>
    public interface IServoFocusAdvancedParameter
    {
        /// <summary>
        /// The kind of parameter, which tells the interface it implements.
        /// </summary>
        ServoFocusParameterType Type { get; }
    }

    /// <summary>
    /// The focus mode.
    /// </summary>
    public interface IServoFocusAdvancedParameterFocusMode : IServoFocusAdvancedParameter
    {
        /// <summary>
        /// The modes the instrument offers.
        /// </summary>
        IEnumerable<FocusMode> SupportedModes { get; }

        /// <summary>
        /// The focus mode; one of <see cref="SupportedModes"/>.
        /// </summary>
        FocusMode Mode { get; set; }
    }

    /// <summary>
    /// Focus to a distance.
    /// </summary>
    public interface IServoFocusAdvancedParameterDistanceMeters : IServoFocusAdvancedParameter
    {
        /// <summary>
        /// The distance in metres (not negative).
        /// </summary>
        double DistanceMeters { get; set; }
    }

    /// <summary>
    /// Focus to a focus motor position.
    /// </summary>
    public interface IServoFocusAdvancedParameterPositionSteps : IServoFocusAdvancedParameter
    {
        /// <summary>
        /// The motor position in steps, from <see cref="Minimum"/> to <see cref="Maximum"/>.
        /// </summary>
        int PositionSteps { get; set; }

        /// <summary>
        /// The smallest motor position.
        /// </summary>
        int Minimum { get; }

        /// <summary>
        /// The largest motor position.
        /// </summary>
        int Maximum { get; }
    }
}
