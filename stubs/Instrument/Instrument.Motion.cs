/*
 * Part of the stand-in for the instrument (see Program.cs): the servos (turning,
 * changing the face, the joystick) and the errors of the line of sight.
 */
using System;
using System.Threading;
using Brimeto.Core.Error;
using Brimeto.Core.XnpProtocol;
using Brimeto.Sally.InstrumentManager;
using Brimeto.Types.Devices;
using CapabilityId = Brimeto.Sally.SallyInstrument.CapabilityId;

namespace Brimeto.Stubs.Instrument
{
    internal sealed partial class InstrumentModel
    {
        /// <summary>
        /// How fast the servos turn the telescope, in rad/s on each axis.
        /// </summary>
        public double ServoSpeed { get; set; } = 2 * Math.PI;

        /// <summary>
        /// The joystick speeds the instrument turns at now, in rad/s (vertical: of the zenith
        /// angle reading); both 0 while the joystick does not run.
        /// </summary>
        public double JoystickHaSpeed { get; set; }

        public double JoystickVaSpeed { get; set; }

        /// <summary>
        /// The instrument's errors of the line of sight, in radians: the collimation error c
        /// shifts the horizontal reading by c/sin(V) (with opposite signs in the two faces), the
        /// vertical index error i adds to the zenith angle reading in both faces.
        /// </summary>
        public double CollimationError { get; set; } = 0.00012;

        public double VerticalIndexError { get; set; } = -0.00008;

        /// <summary>
        /// True while the vertical reading lies in face 1 (zenith angle below π).
        /// </summary>
        public bool IsFace1
        {
            get { return VerticalAngle < Math.PI; }
        }

        /// <summary>
        /// What the instrument reads in the given face when a sight line (a camera's cross-hair,
        /// the laser pointer, the tracker) is on the target whose errors against the line of sight
        /// are the given collimation and index errors (both 0: the line of sight itself). Face 2
        /// reads the same direction at H+π and 2π−V, with the collimation error of the other
        /// sign.
        /// </summary>
        public (double H, double V) ReadingThrough(double collimation, double index, bool face1)
        {
            double shift = (CollimationError + collimation) / Math.Sin(TargetVerticalAngle);
            double vertical = face1 ? TargetVerticalAngle : 2 * Math.PI - TargetVerticalAngle;
            double horizontal = face1 ? TargetHorizontalAngle + shift : TargetHorizontalAngle + Math.PI - shift;
            return (Normalize(horizontal), Normalize(vertical + VerticalIndexError + index));
        }

        /// <summary>
        /// The direction (horizontal angle, zenith angle) the line of sight points in now: the
        /// readings less the instrument's errors.
        /// </summary>
        public (double H, double V) LineOfSight()
        {
            if (IsFace1)
            {
                double vertical = VerticalAngle - VerticalIndexError;
                return (Normalize(HorizontalAngle - CollimationError / Math.Sin(vertical)), vertical);
            }
            double zenith = 2 * Math.PI - (VerticalAngle - VerticalIndexError);
            return (Normalize(HorizontalAngle - Math.PI + CollimationError / Math.Sin(zenith)), zenith);
        }

        /// <summary>
        /// The angle in radians between two directions given as (horizontal angle, zenith angle).
        /// </summary>
        public static double Separation((double H, double V) a, (double H, double V) b)
        {
            double cos = Math.Cos(a.V) * Math.Cos(b.V) + Math.Sin(a.V) * Math.Sin(b.V) * Math.Cos(a.H - b.H);
            return Math.Acos(Math.Max(-1.0, Math.Min(1.0, cos)));
        }

        /// <summary>
        /// An angle in [0, 2π).
        /// </summary>
        public static double Normalize(double angle)
        {
            angle %= 2 * Math.PI;
            return angle < 0 ? angle + 2 * Math.PI : angle;
        }

        /// <summary>
        /// An angle in [−π, π]: the signed difference of two directions, the shorter way round.
        /// </summary>
        public static double Signed(double angle)
        {
            return Math.IEEERemainder(angle, 2 * Math.PI);
        }

        /// <summary>
        /// True when a vertical reading lies between the two faces' limits, where the telescope
        /// cannot point.
        /// </summary>
        public bool OutsideVerticalLimits(double vertical)
        {
            return vertical > F1PositionLimit && vertical < F2PositionLimit;
        }
    }

    /// <summary>
    /// The servos: turning to angles, changing the face, the joystick. A turn takes the time the
    /// servos need at ServoSpeed; the telescope's angles move on a timer meanwhile, and the
    /// completion event goes to the client that asked when the turn ends.
    /// </summary>
    internal sealed partial class Instrument
    {
        private Timer _servoTimer;
        private ServoMove _move;
        private DateTime _servoUpdated = DateTime.UtcNow;

        private void AddRulesMotion()
        {
            On<TurnTo_Request>((call, request) =>
            {
                TurnTo(call, Model.AdjustHorizontal(request.HAngle, -1), request.VAngle);
            });
            On<TurnToHa_Request>((call, request) =>
            {
                AdvanceServo();
                TurnTo(call, Model.AdjustHorizontal(request.HAngle, -1), Model.VerticalAngle);
            });
            On<TurnToVa_Request>((call, request) =>
            {
                AdvanceServo();
                TurnTo(call, Model.HorizontalAngle, request.VAngle);
            });
            On<ChangeFace_Request>((call, request) =>
            {
                if (Refuse(call, CapabilityId.MainServo))
                {
                    return;
                }
                AdvanceServo();
                StartMove(call, Model.HorizontalAngle + Math.PI, 2 * Math.PI - Model.VerticalAngle, new ChangeFaceComplete_Event());
            });
            On<JoystickTurnRadPerSec_Request>((call, request) =>
            {
                if (Refuse(call, CapabilityId.MainServo))
                {
                    return;
                }
                AdvanceServo();
                AbortMove();
                Model.JoystickHaSpeed = Math.Max(-Model.JoystickHaSpeedLimit, Math.Min(Model.JoystickHaSpeedLimit, (double)request.HSpeed));
                Model.JoystickVaSpeed = Math.Max(-Model.JoystickVaSpeedLimit, Math.Min(Model.JoystickVaSpeedLimit, (double)request.VSpeed));
                Model.RunningTasks[ImTask.Joystick] = call.Handle;
                RunServo();
            });
            On<StopPositioning_Request>((call, request) =>
            {
                AdvanceServo();
                AbortMove();
                if (Model.RunningTasks.Remove(ImTask.Joystick))
                {
                    Model.JoystickHaSpeed = 0;
                    Model.JoystickVaSpeed = 0;
                    call.Event(new JoystickTurnComplete_Event());
                }
            });
        }

        private void TurnTo(Call call, double horizontal, double vertical)
        {
            if (Refuse(call, CapabilityId.MainServo))
            {
                return;
            }
            vertical = InstrumentModel.Normalize(vertical);
            if (Model.OutsideVerticalLimits(vertical))
            {
                call.Fail(RequestStatus.ProtocolError, (byte)ProtocolErrorCode.ParameterOutOfRange,
                    $"Vertical angle {vertical} between the face limits {Model.F1PositionLimit} and {Model.F2PositionLimit}");
                return;
            }
            AdvanceServo();
            StartMove(call, horizontal, vertical, new TurnToComplete_Event());
        }

        /// <summary>
        /// Starts turning the telescope to the readings given; a turn still running is aborted
        /// and the joystick stops.
        /// </summary>
        private void StartMove(Call call, double horizontal, double vertical, DeviceEvent complete)
        {
            AbortMove();
            Model.RunningTasks.Remove(ImTask.Joystick);
            Model.JoystickHaSpeed = 0;
            Model.JoystickVaSpeed = 0;
            var move = new ServoMove(new Later(call), complete)
            {
                FromH = Model.HorizontalAngle,
                FromV = Model.VerticalAngle,
                // The horizontal axis turns the shorter way round.
                DeltaH = InstrumentModel.Signed(InstrumentModel.Normalize(horizontal) - Model.HorizontalAngle),
                DeltaV = InstrumentModel.Normalize(vertical) - Model.VerticalAngle,
                Started = DateTime.UtcNow,
            };
            move.Seconds = Math.Max(Math.Abs(move.DeltaH), Math.Abs(move.DeltaV)) / Model.ServoSpeed;
            _move = move;
            Model.RunningTasks[ImTask.TurnTo] = call.Handle;
            RunServo();
        }

        /// <summary>
        /// Ends the running turn where the telescope is now; its client gets an Aborted error
        /// event in place of the completion.
        /// </summary>
        private void AbortMove()
        {
            var move = _move;
            if (move == null)
            {
                return;
            }
            _move = null;
            Model.RunningTasks.Remove(ImTask.TurnTo);
            move.Client.Error(move.Complete, RequestStatus.Aborted, "Positioning stopped");
        }

        /// <summary>
        /// Brings the telescope's angles up to now: along the running turn (sending its
        /// completion when it arrives) or at the joystick's speeds, within the vertical limits.
        /// </summary>
        internal void AdvanceServo()
        {
            var now = DateTime.UtcNow;
            double seconds = (now - _servoUpdated).TotalSeconds;
            _servoUpdated = now;
            var move = _move;
            if (move != null)
            {
                double part = move.Seconds <= 0 ? 1 : Math.Min(1, (now - move.Started).TotalSeconds / move.Seconds);
                Model.HorizontalAngle = InstrumentModel.Normalize(move.FromH + part * move.DeltaH);
                Model.VerticalAngle = InstrumentModel.Normalize(move.FromV + part * move.DeltaV);
                if (part >= 1)
                {
                    _move = null;
                    Model.RunningTasks.Remove(ImTask.TurnTo);
                    move.Client.Event(move.Complete);
                }
            }
            else if (Model.RunningTasks.ContainsKey(ImTask.Joystick))
            {
                Model.HorizontalAngle = InstrumentModel.Normalize(Model.HorizontalAngle + Model.JoystickHaSpeed * seconds);
                double vertical = InstrumentModel.Normalize(Model.VerticalAngle + Model.JoystickVaSpeed * seconds);
                if (Model.OutsideVerticalLimits(vertical))
                {
                    vertical = Model.VerticalAngle < Math.PI ? Model.F1PositionLimit : Model.F2PositionLimit;
                }
                Model.VerticalAngle = vertical;
            }
        }

        /// <summary>
        /// Moves the telescope on a timer while a turn or the joystick runs.
        /// </summary>
        private void RunServo()
        {
            Restart(ref _servoTimer, 20, () =>
            {
                lock (Model)
                {
                    AdvanceServo();
                    if (_move == null && !Model.RunningTasks.ContainsKey(ImTask.Joystick))
                    {
                        Restart(ref _servoTimer, 0, null);
                    }
                }
            });
        }

        /// <summary>
        /// A turn of the telescope under way.
        /// </summary>
        private sealed class ServoMove
        {
            public ServoMove(Later client, DeviceEvent complete)
            {
                Client = client;
                Complete = complete;
            }

            public Later Client { get; private set; }

            public DeviceEvent Complete { get; private set; }

            public double FromH { get; set; }

            public double FromV { get; set; }

            public double DeltaH { get; set; }

            public double DeltaV { get; set; }

            public DateTime Started { get; set; }

            public double Seconds { get; set; }
        }
    }
}
