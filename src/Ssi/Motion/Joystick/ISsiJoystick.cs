using System.Collections.Generic;

namespace Brimeto.Ssi.Interfaces.Joystick
{
    /// <summary>
    /// Turns the instrument continuously at a given speed until stopped, like a joystick.
    /// </summary>
    public interface ISsiJoystick : ISsiInterface
    {
        /// <summary>
        /// The state of the joystick turn.
        /// </summary>
        TurningState TurningState { get; }

        /// <summary>
        /// Lists the kinds of turn the instrument supports.
        /// </summary>
        IEnumerable<JoystickTurnType> ListSupportedTurnTypes();

        /// <summary>
        /// Whether the instrument supports the given kind of turn.
        /// </summary>
        bool IsSupported(JoystickTurnType turnType);

        /// <summary>
        /// Creates a turn of a supported kind, at rest, limited to the instrument's maximum speed.
        /// </summary>
        IJoystickTurn CreateTurn(JoystickTurnType turnType);

        /// <summary>
        /// Starts (or changes) the turn.
        /// </summary>
        void StartJoystick(IJoystickTurn turn);

        /// <summary>
        /// Stops the turn.
        /// </summary>
        void StopJoystick();
    }

    /// <summary>
    /// State of the joystick turn.
    /// </summary>
    public enum TurningState
    {
        /// <summary>Not turning: no turn was started, it was stopped, or it failed.</summary>
        Failed = 0,

        /// <summary>A turn is being started.</summary>
        Starting = 1,

        /// <summary>The instrument is turning.</summary>
        Running = 2,

        /// <summary>The turn is being stopped.</summary>
        Stopping = 3,
    }

    /// <summary>
    /// Kinds of joystick turn.
    /// </summary>
    public enum JoystickTurnType
    {
        /// <summary>One of the fixed directions at one speed (<see cref="IJoystickTurnPresetDirection"/>).</summary>
        PresetDirection = 0,

        /// <summary>Independent horizontal and vertical speeds (<see cref="IJoystickTurnVariableDirection"/>).</summary>
        VariableDirection = 1,
    }

    /// <summary>
    /// Fixed directions of a preset joystick turn, as seen by the observer at the eyepiece.
    /// </summary>
    public enum JoystickDirection
    {
        /// <summary>No movement.</summary>
        None = 0,

        /// <summary>Telescope up.</summary>
        Up = 1,

        /// <summary>Telescope down.</summary>
        Down = 2,

        /// <summary>Turn left (counter-clockwise from above).</summary>
        Left = 3,

        /// <summary>Turn right (clockwise from above).</summary>
        Right = 4,

        /// <summary>Up and left.</summary>
        UpLeft = 5,

        /// <summary>Up and right.</summary>
        UpRight = 6,

        /// <summary>Down and left.</summary>
        DownLeft = 7,

        /// <summary>Down and right.</summary>
        DownRight = 8,
    }

    /// <summary>
    /// A joystick turn; the concrete kind is given by <see cref="Type"/>.
    /// </summary>
    public interface IJoystickTurn
    {
        /// <summary>
        /// The kind of turn, which tells the interface it implements.
        /// </summary>
        JoystickTurnType Type { get; }

        /// <summary>
        /// The largest speed allowed on either axis, in radians per second.
        /// </summary>
        double MaximumSpeed { get; }
    }

    /// <summary>
    /// A turn with independent horizontal and vertical speeds.
    /// </summary>
    public interface IJoystickTurnVariableDirection : IJoystickTurn
    {
        /// <summary>
        /// Horizontal speed in radians per second; positive turns right (clockwise).
        /// </summary>
        double HorizontalSpeed { get; set; }

        /// <summary>
        /// Vertical speed in radians per second; positive moves the telescope up in either face.
        /// </summary>
        double VerticalSpeed { get; set; }
    }

    /// <summary>
    /// A turn in one of the fixed directions at one speed.
    /// </summary>
    public interface IJoystickTurnPresetDirection : IJoystickTurn
    {
        /// <summary>
        /// The direction of the turn.
        /// </summary>
        JoystickDirection Direction { get; set; }

        /// <summary>
        /// The speed on each moving axis in radians per second, from 0 to <see cref="IJoystickTurn.MaximumSpeed"/>.
        /// </summary>
        double Speed { get; set; }
    }
}
