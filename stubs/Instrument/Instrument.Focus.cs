/*
 * Part of the stand-in for the instrument (see Program.cs): the telescope's
 * focus lens.
 */
using System;
using Brimeto.Core.Error;
using Brimeto.Core.XnpProtocol;
using Brimeto.Sally.InstrumentManager;
using Brimeto.Sally.ServoFocus;

namespace Brimeto.Stubs.Instrument
{
    internal sealed partial class InstrumentModel
    {
        /// <summary>
        /// The focus lens of the telescope, which the cameras look through: a stepper sets the
        /// lens's extension behind its infinity position, FocusStepSize metres per step, within
        /// the stepper's limits. Position 0 would be focused at infinity.
        /// </summary>
        public int FocusPosition { get; set; } = 400;

        public int FocusPositionMin { get; set; } = 20;

        public int FocusPositionMax { get; set; } = 7000;

        public double FocusStepSize { get; set; } = 1e-6;

        /// <summary>
        /// The focal length of the telescope's focus optics in metres.
        /// </summary>
        public double FocalLength { get; set; } = 0.1;

        /// <summary>
        /// In Auto the focus follows the distance to what the line of sight meets.
        /// </summary>
        public FocusMode FocusMode { get; set; } = FocusMode.Manual;

        /// <summary>
        /// How often the instrument measures distances for the video (and the auto focus).
        /// </summary>
        public VideoDistanceMode VideoDistanceMode { get; set; } = VideoDistanceMode.Off;

        /// <summary>
        /// The distance in metres that a stepper position focuses on (thin lens: d = f + f²/e).
        /// </summary>
        public double FocusDistanceAt(int position)
        {
            return position <= 0 ? double.PositiveInfinity : FocalLength + FocalLength * FocalLength / (position * FocusStepSize);
        }

        /// <summary>
        /// The stepper position that focuses on a distance, within the stepper's limits.
        /// </summary>
        public int FocusPositionFor(double distance)
        {
            double position = distance <= FocalLength ? FocusPositionMax : FocalLength * FocalLength / ((distance - FocalLength) * FocusStepSize);
            return (int)Math.Round(Math.Max(FocusPositionMin, Math.Min(FocusPositionMax, position)));
        }
    }

    /// <summary>
    /// The focus of the telescope: the servo focus requests, answered for whichever device (the
    /// camera device) they are sent to.
    /// </summary>
    internal sealed partial class Instrument
    {
        private void AddRulesFocus()
        {
            On<SetFocusMode_Request>((call, request) =>
            {
                Model.FocusMode = request.FocusMode;
                FollowTarget();
            });
            On<SetVideoDistanceMode_Request>((call, request) =>
            {
                Model.VideoDistanceMode = request.Mode;
            });
            On<FocusAbs_Request>((call, request) =>
            {
                double distance = request.Position;
                Model.FocusMode = FocusMode.Manual;
                Model.FocusPosition = Model.FocusPositionFor(distance);
                // A distance closer than the lens can focus leaves it at its limit, unfocused.
                bool focused = distance >= Model.FocusDistanceAt(Model.FocusPositionMax);
                call.Event(new FocusAbsComplete_Event(Model.FocusPosition, focused));
            });
            On<StepperMoveToPos_Request>((call, request) =>
            {
                int position = request.Position;
                if (position < Model.FocusPositionMin || position > Model.FocusPositionMax)
                {
                    call.Fail(RequestStatus.ProtocolError, (byte)ProtocolErrorCode.ParameterOutOfRange,
                        $"Focus position {position} outside [{Model.FocusPositionMin}, {Model.FocusPositionMax}]");
                    return;
                }
                Model.FocusMode = FocusMode.Manual;
                Model.FocusPosition = position;
                call.Event(new StepperMoveComplete2_Event((uint)position, Model.FocusDistanceAt(position), true));
            });
            On<GetMotorPosition_Request>((call, request) =>
            {
                FollowTarget();
                call.Reply(new GetMotorPosition_Response((ushort)Model.FocusPosition));
            });
            On<GetMotorPositionLimits_Request>((call, request) =>
            {
                call.Reply(new GetMotorPositionLimits_Response((ushort)Model.FocusPositionMin, (ushort)Model.FocusPositionMax));
            });
            On<GetFocusDistance_Request>((call, request) =>
            {
                call.Reply(new GetFocusDistance_Response(Model.FocusDistanceAt(request.ServoFocusStepperPosition)));
            });
        }
    }
}
