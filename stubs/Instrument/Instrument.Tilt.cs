/*
 * Part of the stand-in for the instrument (see Program.cs): the tilt, the level
 * sensor and the compensator.
 */
using System;
using System.Threading;
using Brimeto.Sally.InstrumentManager;
using CapabilityId = Brimeto.Sally.SallyInstrument.CapabilityId;

namespace Brimeto.Stubs.Instrument
{
    internal sealed partial class InstrumentModel
    {
        /// <summary>
        /// The instrument's tilt in radians, along the trunnion axis and the line of sight.
        /// </summary>
        public double TiltTrunnion { get; set; } = 0.00012;

        public double TiltSighting { get; set; } = -0.00007;

        /// <summary>
        /// The working range of the level sensor in radians: a larger tilt on either axis is out
        /// of range.
        /// </summary>
        public double TiltRange { get; set; } = 0.0017;

        public bool CompensatorOn { get; set; } = true;

        /// <summary>
        /// The zero offset of the level sensor found by the last tilt calibration, in radians.
        /// </summary>
        public double TiltOffsetTrunnion { get; set; } = 0.000021;

        public double TiltOffsetSighting { get; set; } = -0.000013;
    }

    /// <summary>
    /// The level sensor and the tilt compensator: the bubble tilt stream and the compensator
    /// switch.
    /// </summary>
    internal sealed partial class Instrument
    {
        private Timer _tiltTimer;

        private void AddRulesTilt()
        {
            On<StartBubbleTilt_Request>((call, request) =>
            {
                if (Refuse(call, CapabilityId.MainTilt))
                {
                    return;
                }
                Model.RunningTasks[ImTask.TiltBubble] = call.Handle;
                Stream(ref _tiltTimer, 200, call.Handle, () => new BubbleTiltUpdate_Event(CurrentTiltData()));
            });
            On<StopBubbleTilt_Request>((call, request) =>
            {
                Model.RunningTasks.Remove(ImTask.TiltBubble);
                Restart(ref _tiltTimer, 0, null);
            });
            On<GetTiltCompensation_Request>((call, request) =>
            {
                if (!Refuse(call, CapabilityId.MainTilt))
                {
                    call.Reply(new GetTiltCompensation_Response { State = Model.CompensatorOn ? State.On : State.Off });
                }
            });
            On<SetTiltCompensation_Request>((call, request) =>
            {
                if (!Refuse(call, CapabilityId.MainTilt))
                {
                    Model.CompensatorOn = request.State == State.On;
                }
            });
            On<GetTiltCalibrationOffset_Request>((call, request) =>
            {
                if (!Refuse(call, CapabilityId.MainTilt))
                {
                    call.Reply(new GetTiltCalibrationOffset_Response(new TiltOffset(Model.TiltOffsetTrunnion, Model.TiltOffsetSighting)));
                }
            });
        }

        /// <summary>
        /// What the level sensor reads now: the tilt, whether it lies within the sensor's range,
        /// and whether the compensator applies it.
        /// </summary>
        internal TiltData CurrentTiltData()
        {
            var status = Math.Abs(Model.TiltTrunnion) > Model.TiltRange || Math.Abs(Model.TiltSighting) > Model.TiltRange
                ? TiltStatus.OutOfRange
                : TiltStatus.Ok;
            return new TiltData(status, Model.TiltTrunnion, Model.TiltSighting, Model.CompensatorOn ? State.On : State.Off);
        }

        /// <summary>
        /// True when the compensator is on and the tilt lies outside the level sensor's range:
        /// measurements then have the status TiltOutOfRange.
        /// </summary>
        internal bool TiltOutOfRange()
        {
            return CurrentTiltData().Status == TiltStatus.OutOfRange && Model.CompensatorOn;
        }
    }
}
