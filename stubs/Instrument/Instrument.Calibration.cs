/*
 * Part of the stand-in for the instrument (see Program.cs): the calibrations
 * (tilt offset, tracker and camera collimation, plummet, laser pointer, focus).
 */
using System;
using System.Collections.Generic;
using Brimeto.Core.Error;
using Brimeto.Core.XnpProtocol;
using Brimeto.Sally.CameraS;
using Brimeto.Sally.CameraUserCalibration;
using Brimeto.Sally.InstrumentManager;
using Brimeto.Sally.ServoFocus;
using Brimeto.Sally.SurveyingCommon;
using Brimeto.Types.Devices;
using CapabilityId = Brimeto.Sally.SallyInstrument.CapabilityId;
using FunctionErrorCode = Brimeto.Sally.SallyInstrument.FunctionErrorCode;

namespace Brimeto.Stubs.Instrument
{
    internal sealed partial class InstrumentModel
    {
        /// <summary>
        /// How long a calibration the instrument runs by itself (tilt offset, tracker collimation,
        /// camera measurement points) takes, in milliseconds.
        /// </summary>
        public int CalibrationMilliseconds { get; set; } = 100;

        /// <summary>
        /// The level sensor's own zero error in radians: what it reads on each axis besides the
        /// tilt. A tilt calibration finds it and keeps it as TiltOffsetTrunnion/Sighting.
        /// </summary>
        public double TiltSensorZeroTrunnion { get; set; } = 0.000034;

        public double TiltSensorZeroSighting { get; set; } = -0.000019;

        /// <summary>
        /// The tracker's true collimation error in radians (TrackerCollimationHa/Va holds the
        /// correction the instrument applies): with autolock the telescope is held off the prism
        /// by the difference.
        /// </summary>
        public double TrackerTrueCollimationHa { get; set; } = 0.00007;

        public double TrackerTrueCollimationVa { get; set; } = -0.00003;

        /// <summary>
        /// Where a tracker calibration gives a valid result: the slope distance to the prism in
        /// metres and the largest angle of the sight above or below the horizon in radians.
        /// </summary>
        public double TrackerCalibrationMinDistance { get; set; } = 10;

        public double TrackerCalibrationMaxDistance { get; set; } = 300;

        public double TrackerCalibrationMaxSlope { get; set; } = 0.15;

        /// <summary>
        /// The true collimation errors of the cameras' cross-hairs (the image centre) against the
        /// line of sight, in radians, as collimation (Ha) and index (Va) error.
        /// </summary>
        public Dictionary<CameraId, (double Ha, double Va)> CameraTrueCollimation { get; } = new Dictionary<CameraId, (double Ha, double Va)>
        {
            [CameraId.OverviewCamera] = (0.0012, -0.0008),
            [CameraId.MeasureCamera] = (-0.0009, 0.0011),
            [CameraId.TeleCamera] = (0.00028, 0.00017),
        };

        /// <summary>
        /// The cameras' collimation calibrations the instrument keeps (none: 0).
        /// </summary>
        public Dictionary<CameraId, (double Ha, double Va)> CameraCollimation { get; } = new Dictionary<CameraId, (double Ha, double Va)>();

        /// <summary>
        /// The plummet camera: where the standing axis meets its VGA image, in pixels from the
        /// image centre, and where the ground mark lies from the axis in face 1 (face 2 sees it
        /// turned by 180° about the axis).
        /// </summary>
        public (double Column, double Row) PlummetRotationCentre { get; set; } = (3.4, -2.3);

        public (double Column, double Row) PlummetMark { get; set; } = (17.0, -9.0);

        /// <summary>
        /// The plummet's rotation centre correction the instrument keeps, in VGA pixels.
        /// </summary>
        public short PlummetCorrectionColumn { get; set; }

        public short PlummetCorrectionRow { get; set; }

        /// <summary>
        /// The laser pointer's true collimation error against the line of sight in radians, and
        /// the calibration the instrument keeps.
        /// </summary>
        public double LaserPointerTrueCollimationHa { get; set; } = 0.00045;

        public double LaserPointerTrueCollimationVa { get; set; } = -0.00028;

        public double LaserPointerCollimationHa { get; set; }

        public double LaserPointerCollimationVa { get; set; }

        /// <summary>
        /// How far, in focus steps, the sharp image (and the sharp laser spot) lies from the
        /// focus position computed for the target's distance, in each face; and the offsets the
        /// instrument keeps.
        /// </summary>
        public double AutoFocusTrueOffsetFace1 { get; set; } = 14;

        public double AutoFocusTrueOffsetFace2 { get; set; } = -9;

        public double AutoFocusOffsetFace1 { get; set; }

        public double AutoFocusOffsetFace2 { get; set; }

        public double LaserFocusTrueOffsetFace1 { get; set; } = 6;

        public double LaserFocusTrueOffsetFace2 { get; set; } = 11;

        public double LaserFocusOffsetFace1 { get; set; }

        public double LaserFocusOffsetFace2 { get; set; }

        /// <summary>
        /// The collimation and index errors, against the line of sight, of a sight line that read
        /// (h1, v1) in face 1 and (h2, v2) in face 2 on one target: half the two faces' deviation
        /// from 180°, less the line of sight's own errors.
        /// </summary>
        public (double Collimation, double Index) SightErrors(double h1, double v1, double h2, double v2)
        {
            double index = (v1 + v2 - 2 * Math.PI) / 2;
            double collimation = Signed(h1 - h2 + Math.PI) / 2 * Math.Sin(v1 - index);
            return (collimation - CollimationError, index - VerticalIndexError);
        }

        /// <summary>
        /// What the instrument reads with the camera's cross-hair on the target.
        /// </summary>
        public (double H, double V) CameraTargetReading(CameraId camera, bool face1)
        {
            (double Ha, double Va) error;
            CameraTrueCollimation.TryGetValue(camera, out error);
            return ReadingThrough(error.Ha, error.Va, face1);
        }

        /// <summary>
        /// What the instrument reads with the laser spot on the target.
        /// </summary>
        public (double H, double V) LaserTargetReading(bool face1)
        {
            return ReadingThrough(LaserPointerTrueCollimationHa, LaserPointerTrueCollimationVa, face1);
        }

        /// <summary>
        /// The focus position at which the target looks sharp in the current face (and the laser
        /// spot, for the laser focus).
        /// </summary>
        public int SharpFocusPosition(bool laser)
        {
            double offset = laser ? (IsFace1 ? LaserFocusTrueOffsetFace1 : LaserFocusTrueOffsetFace2) : (IsFace1 ? AutoFocusTrueOffsetFace1 : AutoFocusTrueOffsetFace2);
            return FocusPositionFor(TargetSlopeDistance) + (int)Math.Round(offset);
        }
    }

    /// <summary>
    /// The calibrations: the tilt offset and the tracker collimation, which the instrument
    /// measures by itself; the collimation of the cameras (by hand in two faces, or measured by
    /// the instrument), of the plummet and of the laser pointer, computed from two-face
    /// measurements; the focus offsets. Each Set/Update keeps the values, each Get returns them.
    /// </summary>
    internal sealed partial class Instrument
    {
        private readonly OneShot _calibration = new OneShot();

        private void AddRulesCalibration()
        {
            On<CalibrateTiltOffset_Request>((call, request) =>
            {
                int points = (int)request.NumberOfPoints;
                if (Refuse(call, CapabilityId.MainTilt))
                {
                    return;
                }
                if (points < 2)
                {
                    call.Fail(RequestStatus.ProtocolError, (byte)ProtocolErrorCode.ParameterOutOfRange, $"{points} calibration points");
                    return;
                }
                StartCalibration(call, ImTask.TiltCalibration, new TiltCalibrationComplete_Event(), () => TiltCalibrated(points));
            });
            On<StopTiltCalibration_Request>((call, request) =>
            {
                StopOneShot(_calibration, ImTask.TiltCalibration, "Tilt calibration stopped");
            });
            On<CalculateTrackerCollimationError_Request>((call, request) =>
            {
                if (!Refuse(call, CapabilityId.MainLockPrism))
                {
                    StartCalibration(call, ImTask.TrackerCalibration, new TrackerCollimationErrorCalcComplete_Event(), TrackerCalibrated);
                }
            });
            On<StopTrackerCollimationErrorCalc_Request>((call, request) =>
            {
                StopOneShot(_calibration, ImTask.TrackerCalibration, "Tracker calibration stopped");
            });
        }

        private void AddRulesCameraCalibration()
        {
            On<CalculateCameraCollimationCalibration_Request>((call, request) =>
            {
                if (CameraOf(call, request.CameraId) != null && OneInEachFace(call, request.MeasurementF1, request.MeasurementF2))
                {
                    var errors = Model.SightErrors(request.MeasurementF1.Ha, request.MeasurementF1.Va, request.MeasurementF2.Ha, request.MeasurementF2.Va);
                    call.Reply(new CalculateCameraCollimationCalibration_Response(errors.Collimation, errors.Index));
                }
            });
            On<UpdateCameraCollimationCalibration_Request>((call, request) =>
            {
                if (CameraOf(call, request.CameraId) != null && OneInEachFace(call, request.MeasurementF1, request.MeasurementF2))
                {
                    var errors = Model.SightErrors(request.MeasurementF1.Ha, request.MeasurementF1.Va, request.MeasurementF2.Ha, request.MeasurementF2.Va);
                    Model.CameraCollimation[request.CameraId] = (errors.Collimation, errors.Index);
                }
            });
            On<SetCameraCollimationCalibration_Request>((call, request) =>
            {
                if (CameraOf(call, request.CameraId) != null)
                {
                    Model.CameraCollimation[request.CameraId] = (request.NewHa, request.NewVa);
                }
            });
            On<GetCameraCollimationCalibration_Request>((call, request) =>
            {
                if (CameraOf(call, request.CameraId) != null)
                {
                    (double Ha, double Va) calibration;
                    Model.CameraCollimation.TryGetValue(request.CameraId, out calibration);
                    call.Reply(new GetCameraCollimationCalibration_Response(calibration.Ha, calibration.Va));
                }
            });
            On<GetCameraCollimationCalibrationMeasurementPoints2_Request>((call, request) =>
            {
                var camera = request.CameraId;
                if (!RefuseAutoCalibration(call, camera) && TargetInView(call, camera))
                {
                    StartCalibration(call, ImTask.AutoCameraCalibration, new CollimationCalibrationMeasurementComplete_Event(), () =>
                    {
                        var face1 = Model.CameraTargetReading(camera, true);
                        var face2 = Model.CameraTargetReading(camera, false);
                        return new CollimationCalibrationMeasurementComplete_Event(new SphericalAngle(Model.AdjustHorizontal(face1.H, 1), face1.V), new SphericalAngle(Model.AdjustHorizontal(face2.H, 1), face2.V));
                    });
                }
            });
            On<GetRotationCenterCalibrationMeasurementPoints_Request>((call, request) =>
            {
                if (!RefuseAutoCalibration(call, request.CameraId))
                {
                    StartCalibration(call, ImTask.AutoCameraCalibration, new RotationCenterCalibrationMeasurementComplete_Event(), () =>
                        new RotationCenterCalibrationMeasurementComplete_Event(PlummetMarkPixel(true), PlummetMarkPixel(false)));
                }
            });
            On<StopGetCameraCollimationCalibrationMeasurementPoints_Request>((call, request) =>
            {
                StopOneShot(_calibration, ImTask.AutoCameraCalibration, "Camera calibration stopped");
            });
            On<CalculateUserCorrectionOfPlummetRotationCenterVga_Request>((call, request) =>
            {
                if (!Refuse(call, CapabilityId.MainPlummetCamera))
                {
                    var centre = RotationCentreOf(request.MeasurementF1, request.MeasurementF2);
                    call.Reply(new CalculateUserCorrectionOfPlummetRotationCenterVga_Response(centre.Column, centre.Row));
                }
            });
            On<UpdateUserCorrectionOfPlummetRotationCenterVga_Request>((call, request) =>
            {
                if (!Refuse(call, CapabilityId.MainPlummetCamera))
                {
                    var centre = RotationCentreOf(request.MeasurementF1, request.MeasurementF2);
                    Model.PlummetCorrectionColumn = centre.Column;
                    Model.PlummetCorrectionRow = centre.Row;
                }
            });
            On<SetUserCorrectionOfPlummetRotationCenterVga_Request>((call, request) =>
            {
                if (!Refuse(call, CapabilityId.MainPlummetCamera))
                {
                    Model.PlummetCorrectionColumn = request.Column;
                    Model.PlummetCorrectionRow = request.Row;
                }
            });
            On<GetUserCorrectionOfPlummetRotationCenterVga_Request>((call, request) =>
            {
                if (!Refuse(call, CapabilityId.MainPlummetCamera))
                {
                    call.Reply(new GetUserCorrectionOfPlummetRotationCenterVga_Response(Model.PlummetCorrectionColumn, Model.PlummetCorrectionRow));
                }
            });
        }

        private void AddRulesLaserAndFocusCalibration()
        {
            On<CalculateLaserPointerCollimationCalibration_Request>((call, request) =>
            {
                if (!Refuse(call, CapabilityId.MainLaserPointer) && OneInEachFace(call, request.MeasurementF1, request.MeasurementF2))
                {
                    var errors = Model.SightErrors(request.MeasurementF1.Ha, request.MeasurementF1.Va, request.MeasurementF2.Ha, request.MeasurementF2.Va);
                    call.Reply(new CalculateLaserPointerCollimationCalibration_Response(errors.Collimation, errors.Index));
                }
            });
            On<SetLaserPointerCollimationCalibration_Request>((call, request) =>
            {
                if (!Refuse(call, CapabilityId.MainLaserPointer))
                {
                    Model.LaserPointerCollimationHa = request.NewHa;
                    Model.LaserPointerCollimationVa = request.NewVa;
                }
            });
            On<GetLaserPointerCollimationCalibration_Request>((call, request) =>
            {
                if (!Refuse(call, CapabilityId.MainLaserPointer))
                {
                    call.Reply(new GetLaserPointerCollimationCalibration_Response(Model.LaserPointerCollimationHa, Model.LaserPointerCollimationVa));
                }
            });
            On<CalculateUserAutoFocusCalibration_Request>((call, request) =>
            {
                double offset;
                if (!Refuse(call, CapabilityId.MainTeleCamera) && FocusOffset(call, out offset))
                {
                    call.Reply(new CalculateUserAutoFocusCalibration_Response(offset));
                }
            });
            On<SetUserAutoFocusCalibration_Request>((call, request) =>
            {
                if (!Refuse(call, CapabilityId.MainTeleCamera))
                {
                    Model.AutoFocusOffsetFace1 = request.OffsetFace1;
                    Model.AutoFocusOffsetFace2 = request.OffsetFace2;
                }
            });
            On<GetUserAutoFocusCalibration_Request>((call, request) =>
            {
                if (!Refuse(call, CapabilityId.MainTeleCamera))
                {
                    call.Reply(new GetUserAutoFocusCalibration_Response(Model.AutoFocusOffsetFace1, Model.AutoFocusOffsetFace2));
                }
            });
            On<CalculateUserLaserFocusCalibration_Request>((call, request) =>
            {
                double offset;
                if (!Refuse(call, CapabilityId.MainLaserPointer) && FocusOffset(call, out offset))
                {
                    call.Reply(new CalculateUserLaserFocusCalibration_Response(offset));
                }
            });
            On<SetUserLaserFocusCalibration_Request>((call, request) =>
            {
                if (!Refuse(call, CapabilityId.MainLaserPointer))
                {
                    Model.LaserFocusOffsetFace1 = request.OffsetFace1;
                    Model.LaserFocusOffsetFace2 = request.OffsetFace2;
                }
            });
            On<GetUserLaserFocusCalibration_Request>((call, request) =>
            {
                if (!Refuse(call, CapabilityId.MainLaserPointer))
                {
                    call.Reply(new GetUserLaserFocusCalibration_Response(Model.LaserFocusOffsetFace1, Model.LaserFocusOffsetFace2));
                }
            });
        }

        /// <summary>
        /// Starts a calibration the instrument runs by itself: it takes CalibrationMilliseconds,
        /// then the result computed by finish goes to the client as its completion event. A
        /// calibration still running is aborted.
        /// </summary>
        private void StartCalibration(Call call, ImTask task, DeviceEvent complete, Func<DeviceEvent> finish)
        {
            StartOneShot(_calibration, call, task, complete, Math.Max(1, Model.CalibrationMilliseconds), finish);
        }

        /// <summary>
        /// The tilt calibration: the level sensor is read with the alidade turned to the given
        /// number of evenly spread directions; the tilt turns with the alidade and averages out,
        /// the sensor's zero error stays. The mean becomes the instrument's tilt offset.
        /// </summary>
        private DeviceEvent TiltCalibrated(int points)
        {
            double trunnion = 0;
            double sighting = 0;
            for (int point = 0; point < points; point++)
            {
                double turn = 2 * Math.PI * point / points;
                trunnion += Model.TiltTrunnion * Math.Cos(turn) + Model.TiltSighting * Math.Sin(turn) + Model.TiltSensorZeroTrunnion;
                sighting += Model.TiltSighting * Math.Cos(turn) - Model.TiltTrunnion * Math.Sin(turn) + Model.TiltSensorZeroSighting;
            }
            Model.TiltOffsetTrunnion = trunnion / points;
            Model.TiltOffsetSighting = sighting / points;
            return new TiltCalibrationComplete_Event(new TiltOffset(Model.TiltOffsetTrunnion, Model.TiltOffsetSighting));
        }

        /// <summary>
        /// The tracker calibration: locked on the prism, the instrument reads it in both faces;
        /// the two faces' deviation from 180° less the line of sight's errors is what the tracker
        /// is still off by, which added to its correction gives the new collimation error. Needs
        /// the prism locked (NoTarget otherwise); tells whether the distance and the slope of the
        /// sight suit the calibration.
        /// </summary>
        private DeviceEvent TrackerCalibrated()
        {
            FollowTarget();
            if (Model.LockStatus != LockStatus.Locked)
            {
                return new TrackerCollimationErrorCalcComplete_Event(MeasureStatus.NoTarget, new CollimationError(Model.TrackerCollimationHa, Model.TrackerCollimationVa),
                    0u, Model.VerticalAngle, false, false);
            }
            double offHa = Model.TrackerTrueCollimationHa - Model.TrackerCollimationHa;
            double offVa = Model.TrackerTrueCollimationVa - Model.TrackerCollimationVa;
            var face1 = Model.ReadingThrough(offHa, offVa, true);
            var face2 = Model.ReadingThrough(offHa, offVa, false);
            var off = Model.SightErrors(face1.H, face1.V, face2.H, face2.V);
            var error = new CollimationError(Model.TrackerCollimationHa + off.Collimation, Model.TrackerCollimationVa + off.Index);
            var status = TiltOutOfRange() ? MeasureStatus.TiltOutOfRange : MeasureStatus.Ok;
            double distance = Model.TargetSlopeDistance;
            bool distanceOk = distance >= Model.TrackerCalibrationMinDistance && distance <= Model.TrackerCalibrationMaxDistance;
            bool slopeOk = Math.Abs(face1.V - Math.PI / 2) <= Model.TrackerCalibrationMaxSlope;
            return new TrackerCollimationErrorCalcComplete_Event(status, error, DistanceUnits(distance), face1.V, distanceOk, slopeOk);
        }

        /// <summary>
        /// Fails the call when the camera cannot be calibrated automatically.
        /// </summary>
        private bool RefuseAutoCalibration(Call call, CameraId camera)
        {
            switch (camera)
            {
                case CameraId.TeleCamera:
                    return Refuse(call, CapabilityId.MainTeleCameraAutoCalibration);
                case CameraId.MeasureCamera:
                    return Refuse(call, CapabilityId.MainMeasureCameraAutoCalibration);
                case CameraId.OverviewCamera:
                    return Refuse(call, CapabilityId.MainOverviewCameraAutoCalibration);
                case CameraId.PlummetCamera:
                    return Refuse(call, CapabilityId.MainPlummetCameraAutoCalibration);
                default:
                    call.Fail(RequestStatus.ProtocolError, (byte)ProtocolErrorCode.ParameterNotSupported, $"Camera {camera} cannot be calibrated automatically");
                    return true;
            }
        }

        /// <summary>
        /// True when the target lies in the camera's view; fails the call otherwise.
        /// </summary>
        private bool TargetInView(Call call, CameraId camera)
        {
            FollowTarget();
            double halfView = ModelZoomLevel.ViewAngle(Model.Cameras[camera].ZoomLevels[0].FieldOfView) / 2;
            if (Model.TargetSeparation() <= halfView)
            {
                return true;
            }
            call.Fail(RequestStatus.FunctionError, (byte)FunctionErrorCode.AutoCollimationCalibrationABadTarget, $"No target in the view of camera {camera}");
            return false;
        }

        /// <summary>
        /// True when the two measurements lie one in face 1 and one in face 2, in that order;
        /// fails the call otherwise.
        /// </summary>
        private static bool OneInEachFace(Call call, SphericalAngle face1, SphericalAngle face2)
        {
            if (face1.Va < Math.PI && face2.Va > Math.PI)
            {
                return true;
            }
            call.Fail(RequestStatus.ProtocolError, (byte)ProtocolErrorCode.ParameterOutOfRange, "The measurements are not one in face 1 and one in face 2");
            return false;
        }

        /// <summary>
        /// Where the plummet camera sees the ground mark in a face, in VGA pixels.
        /// </summary>
        private Pixel PlummetMarkPixel(bool face1)
        {
            double sign = face1 ? 1 : -1;
            return new Pixel(VideoWidth / 2 + Model.PlummetRotationCentre.Column + sign * Model.PlummetMark.Column,
                VideoHeight / 2 + Model.PlummetRotationCentre.Row + sign * Model.PlummetMark.Row);
        }

        /// <summary>
        /// The rotation centre found from the mark seen in both faces: the midpoint, in whole
        /// pixels from the VGA image centre.
        /// </summary>
        private static (short Column, short Row) RotationCentreOf(Pixel face1, Pixel face2)
        {
            return ((short)Math.Round((face1.PixelX + face2.PixelX) / 2 - VideoWidth / 2), (short)Math.Round((face1.PixelY + face2.PixelY) / 2 - VideoHeight / 2));
        }

        /// <summary>
        /// The focus offset in the current face: the focus position now (the user focused by
        /// eye) less the position computed for the distance measured to the target. Fails the
        /// call when no distance can be measured.
        /// </summary>
        private bool FocusOffset(Call call, out double offset)
        {
            FollowTarget();
            offset = 0;
            if (!Model.OnTarget)
            {
                call.Fail(RequestStatus.FunctionError, (byte)FunctionErrorCode.InvalidDistance, "No distance to the target");
                return false;
            }
            offset = Model.FocusPosition - Model.FocusPositionFor(Model.TargetSlopeDistance);
            return true;
        }
    }
}
