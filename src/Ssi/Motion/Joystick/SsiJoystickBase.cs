using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ssi.Interfaces.Joystick;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Joystick
{
    /// <summary>
    /// Base of a driver's <see cref="ISsiJoystick"/>: keeps the turning state, answers the support
    /// query and maps a turn to the instrument's horizontal and vertical speeds.
    /// </summary>
    public abstract class SsiJoystickBase : ISsiJoystick
    {
        private volatile TurningState _turningState = TurningState.Failed;

        /// <summary>
        /// Identifies the interface as <see cref="InterfaceTypeCommon.Joystick"/>.
        /// </summary>
        public InterfaceType InterfaceType
        {
            get { return InterfaceTypeCommon.Joystick; }
        }

        /// <summary>
        /// The state of the turn; it starts as <see cref="TurningState.Failed"/> (not turning).
        /// </summary>
        public TurningState TurningState
        {
            get { return _turningState; }
            protected set { _turningState = value; }
        }

        /// <inheritdoc />
        public bool IsSupported(JoystickTurnType turnType)
        {
            return ListSupportedTurnTypes().Contains(turnType);
        }

        /// <inheritdoc />
        public abstract IEnumerable<JoystickTurnType> ListSupportedTurnTypes();

        /// <inheritdoc />
        public abstract IJoystickTurn CreateTurn(JoystickTurnType turnType);

        /// <inheritdoc />
        public abstract void StartJoystick(IJoystickTurn turn);

        /// <inheritdoc />
        public abstract void StopJoystick();

        /// <summary>
        /// Maps a turn to the instrument's speeds. The horizontal speed is positive clockwise. The
        /// vertical speed is the rate of change of the vertical (zenith) angle: moving the
        /// telescope up lowers the vertical angle in face 1 and raises it in face 2, so the sign
        /// depends on the face.
        /// </summary>
        /// <param name="turn">The turn.</param>
        /// <param name="face1">Whether the instrument is in face 1.</param>
        /// <param name="horizontalSpeed">The horizontal speed in radians per second.</param>
        /// <param name="verticalSpeed">The vertical-angle speed in radians per second.</param>
        /// <exception cref="ArgumentNullException">The turn is null.</exception>
        /// <exception cref="ArgumentException">The turn is of no known kind.</exception>
        protected void MapJoystickTurnToDirection(IJoystickTurn turn, bool face1, out double horizontalSpeed, out double verticalSpeed)
        {
            if (turn == null)
            {
                throw new ArgumentNullException("turn");
            }

            double right;
            double up;

            var variable = turn as IJoystickTurnVariableDirection;
            var preset = turn as IJoystickTurnPresetDirection;
            if (turn.Type == JoystickTurnType.VariableDirection && variable != null)
            {
                right = variable.HorizontalSpeed;
                up = variable.VerticalSpeed;
            }
            else if (turn.Type == JoystickTurnType.PresetDirection && preset != null)
            {
                int rightSign;
                int upSign;
                GetDirectionSigns(preset.Direction, out rightSign, out upSign);
                right = rightSign * preset.Speed;
                up = upSign * preset.Speed;
            }
            else
            {
                throw new ArgumentException("Unknown joystick turn.", "turn");
            }

            var limit = Math.Abs(turn.MaximumSpeed);
            horizontalSpeed = Clamp(right, limit);
            verticalSpeed = face1 ? -Clamp(up, limit) : Clamp(up, limit);
        }

        private static double Clamp(double speed, double limit)
        {
            return Math.Max(-limit, Math.Min(limit, speed));
        }

        private static void GetDirectionSigns(JoystickDirection direction, out int rightSign, out int upSign)
        {
            switch (direction)
            {
                case JoystickDirection.None:
                    rightSign = 0;
                    upSign = 0;
                    break;
                case JoystickDirection.Up:
                    rightSign = 0;
                    upSign = 1;
                    break;
                case JoystickDirection.Down:
                    rightSign = 0;
                    upSign = -1;
                    break;
                case JoystickDirection.Left:
                    rightSign = -1;
                    upSign = 0;
                    break;
                case JoystickDirection.Right:
                    rightSign = 1;
                    upSign = 0;
                    break;
                case JoystickDirection.UpLeft:
                    rightSign = -1;
                    upSign = 1;
                    break;
                case JoystickDirection.UpRight:
                    rightSign = 1;
                    upSign = 1;
                    break;
                case JoystickDirection.DownLeft:
                    rightSign = -1;
                    upSign = -1;
                    break;
                case JoystickDirection.DownRight:
                    rightSign = 1;
                    upSign = -1;
                    break;
                default:
                    throw new ArgumentException("Unknown joystick direction.", "direction");
            }
        }
    }

    /// <summary>
    /// A turn with independent horizontal and vertical speeds, each limited to ± the maximum speed.
    /// </summary>
    public class JoystickTurnVariableDirection : IJoystickTurnVariableDirection
    {
        private double _horizontalSpeed;
        private double _verticalSpeed;

        /// <summary>
        /// Creates a turn at rest.
        /// </summary>
        /// <param name="maximumSpeed">The largest speed on either axis in radians per second.</param>
        public JoystickTurnVariableDirection(double maximumSpeed)
        {
            MaximumSpeed = ParameterChecks.CheckInRange(maximumSpeed, 0.0, double.PositiveInfinity, "maximumSpeed", "The maximum speed must not be negative.");
        }

        /// <inheritdoc />
        public JoystickTurnType Type
        {
            get { return JoystickTurnType.VariableDirection; }
        }

        /// <inheritdoc />
        public double MaximumSpeed { get; private set; }

        /// <inheritdoc />
        public double HorizontalSpeed
        {
            get { return _horizontalSpeed; }
            set { _horizontalSpeed = CheckSpeed(value, "value"); }
        }

        /// <inheritdoc />
        public double VerticalSpeed
        {
            get { return _verticalSpeed; }
            set { _verticalSpeed = CheckSpeed(value, "value"); }
        }

        private double CheckSpeed(double speed, string parameterName)
        {
            return ParameterChecks.CheckInRange(speed, -MaximumSpeed, MaximumSpeed, parameterName, "The speed must lie between minus and plus the maximum speed.");
        }
    }

    /// <summary>
    /// A turn in one of the fixed directions at one speed between 0 and the maximum speed.
    /// </summary>
    public class JoystickTurnPresetDirection : IJoystickTurnPresetDirection
    {
        private JoystickDirection _direction;
        private double _speed;

        /// <summary>
        /// Creates a turn at rest (direction <see cref="JoystickDirection.None"/>, speed 0).
        /// </summary>
        /// <param name="maximumSpeed">The largest speed in radians per second.</param>
        public JoystickTurnPresetDirection(double maximumSpeed)
        {
            MaximumSpeed = ParameterChecks.CheckInRange(maximumSpeed, 0.0, double.PositiveInfinity, "maximumSpeed", "The maximum speed must not be negative.");
            _direction = JoystickDirection.None;
        }

        /// <inheritdoc />
        public JoystickTurnType Type
        {
            get { return JoystickTurnType.PresetDirection; }
        }

        /// <inheritdoc />
        public double MaximumSpeed { get; private set; }

        /// <inheritdoc />
        public JoystickDirection Direction
        {
            get { return _direction; }
            set
            {
                if (!Enum.IsDefined(typeof(JoystickDirection), value))
                {
                    throw new ArgumentOutOfRangeException("value", value, "Unknown joystick direction.");
                }

                _direction = value;
            }
        }

        /// <inheritdoc />
        public double Speed
        {
            get { return _speed; }
            set { _speed = ParameterChecks.CheckInRange(value, 0.0, MaximumSpeed, "value", "The speed must lie between 0 and the maximum speed."); }
        }
    }
}
