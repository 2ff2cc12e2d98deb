/*
 * Part of the stand-in for the instrument (see Program.cs): the cameras, their
 * still pictures and H.264 video.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Brimeto.Core.Error;
using Brimeto.Core.FileTransfer;
using Brimeto.Core.XnpProtocol;
using Brimeto.Sally.CameraS;
using Brimeto.Sally.InstrumentManager;
using Brimeto.Types;
using Brimeto.Types.Devices;
using CapabilityId = Brimeto.Sally.SallyInstrument.CapabilityId;

namespace Brimeto.Stubs.Instrument
{
    /// <summary>
    /// One zoom level of a camera: the sensor that takes the picture and the field of view, as the
    /// width in metres seen at 100 m.
    /// </summary>
    internal sealed class ModelZoomLevel
    {
        public ModelZoomLevel(byte level, CameraId sensor, double fieldOfView, BundleMode bundleMode)
        {
            Level = level;
            Sensor = sensor;
            FieldOfView = fieldOfView;
            BundleMode = bundleMode;
        }

        public byte Level { get; private set; }

        public CameraId Sensor { get; private set; }

        public double FieldOfView { get; private set; }

        /// <summary>
        /// Whether the level can be used with the laser pointer on, off or both.
        /// </summary>
        public BundleMode BundleMode { get; private set; }

        /// <summary>
        /// The angle in radians across a field of view (the width in metres seen at 100 m).
        /// </summary>
        public static double ViewAngle(double fieldOfView)
        {
            return 2 * Math.Atan(fieldOfView / 200.0);
        }

        /// <summary>
        /// The field of view (the width in metres seen at 100 m) across an angle in radians.
        /// </summary>
        public static double FieldOfViewOf(double angle)
        {
            return 200 * Math.Tan(angle / 2);
        }
    }

    /// <summary>
    /// A camera of the instrument and its settings. The bundle camera is virtual: its zoom levels
    /// switch between the overview, measure and tele sensors.
    /// </summary>
    internal sealed class ModelCamera
    {
        public ModelCamera(CameraId id, byte deviceType, CapabilityId[] capabilities, LensType lensType, double offset, IEnumerable<ModelZoomLevel> zoomLevels)
        {
            Id = id;
            DeviceType = deviceType;
            Capabilities = capabilities;
            LensType = lensType;
            Offset = offset;
            ZoomLevels = zoomLevels.ToList();
            Zoom = ZoomLevels[0].Level;
        }

        public CameraId Id { get; private set; }

        /// <summary>
        /// The type of the device that runs the camera (the camera board or the plummet).
        /// </summary>
        public byte DeviceType { get; private set; }

        /// <summary>
        /// The camera is there when the instrument has any of these capabilities.
        /// </summary>
        public CapabilityId[] Capabilities { get; private set; }

        public LensType LensType { get; private set; }

        /// <summary>
        /// Distance in metres of the camera beside the telescope's axis.
        /// </summary>
        public double Offset { get; private set; }

        public List<ModelZoomLevel> ZoomLevels { get; private set; }

        public uint Zoom { get; set; }

        public ModelZoomLevel Level
        {
            get { return ZoomLevels.FirstOrDefault(level => level.Level == Zoom) ?? ZoomLevels[0]; }
        }

        public short Brightness { get; set; }

        public ushort Sharpness { get; set; }

        public WhiteBalanceType WhiteBalance { get; set; } = WhiteBalanceType.Automatic;

        /// <summary>
        /// The window the auto exposure looks at: its centre (0..1 of the image) and its size in
        /// percent of the image.
        /// </summary>
        public double SpotColumn { get; set; } = 0.5;

        public double SpotRow { get; set; } = 0.5;

        public double SpotPercent { get; set; } = 100;
    }

    /// <summary>
    /// A still image the instrument took, with the settings it was taken with.
    /// </summary>
    internal sealed class CaptureRecord
    {
        public CameraId Camera { get; set; }

        public string FileName { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        public short Brightness { get; set; }

        public ushort Sharpness { get; set; }

        public WhiteBalanceType WhiteBalance { get; set; }

        public double SpotColumn { get; set; }

        public double SpotRow { get; set; }

        public double SpotPercent { get; set; }

        public float Exposure { get; set; }

        public uint Gain { get; set; }

        public bool Manual { get; set; }
    }

    /// <summary>
    /// Live video of one camera device: the frames asked for and not yet sent, and where the
    /// stream is in the clip.
    /// </summary>
    internal sealed class VideoStream
    {
        public VideoStream(ModelCamera camera, Session session, ushort device)
        {
            Camera = camera;
            Session = session;
            Device = device;
        }

        public ModelCamera Camera { get; private set; }

        /// <summary>
        /// The link that started the stream; the stream ends when it closes.
        /// </summary>
        public Session Session { get; private set; }

        public ushort Device { get; private set; }

        public int ClipIndex { get; set; }

        public uint FrameNumber { get; set; }

        /// <summary>
        /// The quality the client asked for with its last frame request, in percent.
        /// </summary>
        public byte Quality { get; set; } = 50;

        public Queue<FrameOrder> Orders { get; } = new Queue<FrameOrder>();
    }

    /// <summary>
    /// A frame asked for: by a frame request over TCP, or by a feedback over UDP.
    /// </summary>
    internal sealed class FrameOrder
    {
        public FrameOrder(Session session, bool udp, bool intra, uint issueFrameId, byte handle)
        {
            Session = session;
            Udp = udp;
            Intra = intra;
            IssueFrameId = issueFrameId;
            Handle = handle;
        }

        public Session Session { get; private set; }

        public bool Udp { get; private set; }

        public bool Intra { get; private set; }

        public uint IssueFrameId { get; private set; }

        public byte Handle { get; private set; }
    }

    internal sealed partial class InstrumentModel
    {
        /// <summary>
        /// The cameras by id; a camera is there when its capability is (see ModelCamera).
        /// </summary>
        public Dictionary<CameraId, ModelCamera> Cameras { get; } = NewCameras();

        /// <summary>
        /// The running video streams by the address of the camera device.
        /// </summary>
        public Dictionary<ushort, VideoStream> Videos { get; } = new Dictionary<ushort, VideoStream>();

        /// <summary>
        /// The largest piece of a video frame sent in one event, in bytes.
        /// </summary>
        public uint VideoFragmentSize { get; set; } = 10000;

        /// <summary>
        /// Time between two video frames (the clip's 10 frames per second).
        /// </summary>
        public int VideoFramePeriodMs { get; set; } = 100;

        public int VideoFramesSentOverTcp { get; set; }

        public int VideoFramesSentOverUdp { get; set; }

        /// <summary>
        /// The still images taken, oldest first.
        /// </summary>
        public List<CaptureRecord> Captures { get; } = new List<CaptureRecord>();

        public int ImageCounter { get; set; }

        private static Dictionary<CameraId, ModelCamera> NewCameras()
        {
            var tele = new[] { CapabilityId.MainTeleCamera };
            var measure = new[] { CapabilityId.MainMeasureCamera };
            var overview = new[] { CapabilityId.MainOverviewCamera };
            var cameras = new[]
            {
                new ModelCamera(CameraId.OverviewCamera, CcbCameraDeviceType, overview, LensType.RectiLinearLens, 0.045, Levels(CameraId.OverviewCamera, 57.56)),
                new ModelCamera(CameraId.MeasureCamera, CcbCameraDeviceType, measure, LensType.RectiLinearLens, -0.045, Levels(CameraId.MeasureCamera, 12.69)),
                new ModelCamera(CameraId.TeleCamera, CcbCameraDeviceType, tele, LensType.RectiLinearLens, 0, Levels(CameraId.TeleCamera, 2.61)),
                new ModelCamera(CameraId.PlummetCamera, PlummetCameraDeviceType, new[] { CapabilityId.MainPlummetCamera }, LensType.FThetaLens, 0,
                    new[] { new ModelZoomLevel(4, CameraId.PlummetCamera, 180, BundleMode.LaserOff) }),
                // The bundle camera zooms through the three sensors; the laser pointer is seen by
                // the overview and measure sensors only.
                new ModelCamera(CameraId.BundleCam, CcbCameraDeviceType, tele.Concat(measure).Concat(overview).ToArray(), LensType.RectiLinearLens, 0, new[]
                {
                    new ModelZoomLevel(1, CameraId.OverviewCamera, 57.56, BundleMode.Both),
                    new ModelZoomLevel(2, CameraId.OverviewCamera, 57.56 / 3, BundleMode.Both),
                    new ModelZoomLevel(3, CameraId.MeasureCamera, 12.69, BundleMode.Both),
                    new ModelZoomLevel(4, CameraId.MeasureCamera, 12.69 / 3, BundleMode.Both),
                    new ModelZoomLevel(5, CameraId.TeleCamera, 2.61 / 2, BundleMode.LaserOff),
                    new ModelZoomLevel(6, CameraId.TeleCamera, 2.61 / 4, BundleMode.LaserOff),
                    new ModelZoomLevel(7, CameraId.TeleCamera, 2.61 / 8, BundleMode.LaserOff),
                    new ModelZoomLevel(8, CameraId.TeleCamera, 2.61 / 16, BundleMode.LaserOff),
                }),
            };
            return cameras.ToDictionary(camera => camera.Id);
        }

        /// <summary>
        /// The six digital zoom levels of a sensor: magnifications 1, 2, 3, 4, 8 and 16.
        /// </summary>
        private static IEnumerable<ModelZoomLevel> Levels(CameraId sensor, double fieldOfView)
        {
            int[] magnifications = { 1, 2, 3, 4, 8, 16 };
            return magnifications.Select((magnification, index) =>
                new ModelZoomLevel((byte)(index + 1), sensor, fieldOfView / magnification, BundleMode.LaserOff));
        }
    }

    /// <summary>
    /// The cameras: their properties, settings, still images (JPEG files in the image area) and
    /// live video (the H.264 clip, frame by frame, over TCP or UDP).
    /// </summary>
    internal sealed partial class Instrument
    {
        private const int VideoWidth = 640;
        private const int VideoHeight = 480;

        private Timer _videoTimer;

        private void AddRulesCamera()
        {
            On<GetIntrinsicCameraProperties_Request>((call, request) =>
            {
                var camera = CameraOf(call, request.CameraId);
                if (camera != null)
                {
                    var sensor = Model.Cameras[camera.Level.Sensor];
                    var size = StillSize(sensor);
                    call.Reply(new GetIntrinsicCameraProperties_Response(Intrinsic(sensor, size.Item1, size.Item2, sensor.ZoomLevels[0].FieldOfView)));
                }
            });
            On<GetZoomProperties_Request>((call, request) =>
            {
                var camera = CameraOf(call, request.CameraId);
                if (camera != null)
                {
                    var levels = camera.ZoomLevels.Select(level => new CameraZoomLevelProperties(level.Level, (uint)VideoWidth, (uint)VideoHeight,
                        level.Level != camera.ZoomLevels[0].Level, level.Sensor, level.FieldOfView, level.FieldOfView * VideoHeight / VideoWidth, level.BundleMode));
                    call.Reply(new GetZoomProperties_Response(new CameraZoomProperties(camera.Id, new TArray<CameraZoomLevelProperties>(levels.ToArray()))));
                }
            });
            On<SetMaxVideoFragmentSize_Request>((call, request) =>
            {
                if ((uint)request.MaxSize == 0)
                {
                    call.Fail(RequestStatus.ProtocolError, (byte)ProtocolErrorCode.ParameterOutOfRange, "Fragment size 0");
                    return;
                }
                Model.VideoFragmentSize = request.MaxSize;
            });
            On<ChangeVideoBrightness_Request>((call, request) =>
            {
                var camera = CameraOf(call, request.CameraId);
                if (camera != null && InRange(call, request.Brightness, -10, 10, "Brightness"))
                {
                    camera.Brightness = request.Brightness;
                }
            });
            On<ChangeVideoSharpness_Request>((call, request) =>
            {
                var camera = CameraOf(call, request.CameraId);
                if (camera != null && InRange(call, request.Sharpness, 0, 5, "Sharpness"))
                {
                    camera.Sharpness = request.Sharpness;
                }
            });
            On<ChangeVideoWhiteBalance_Request>((call, request) =>
            {
                var camera = CameraOf(call, request.CameraId);
                if (camera != null && InRange(call, (double)request.WhiteBalanceType, 0, (double)WhiteBalanceType.AutomaticSimple, "White balance"))
                {
                    camera.WhiteBalance = request.WhiteBalanceType;
                }
            });
            On<SetSpotExposure_Request>((call, request) =>
            {
                var camera = CameraOf(call, request.CameraId);
                if (camera != null && InRange(call, request.NormalizedColumn, 0, 1, "Column") && InRange(call, request.NormalizedRow, 0, 1, "Row")
                    && InRange(call, request.SpotsizePercentOfImage, 0, 100, "Spot size"))
                {
                    camera.SpotColumn = request.NormalizedColumn;
                    camera.SpotRow = request.NormalizedRow;
                    camera.SpotPercent = request.SpotsizePercentOfImage;
                }
            });
            On<CaptureImageAuto2_Request>((call, request) =>
            {
                var camera = CameraOf(call, request.CameraId);
                if (camera != null)
                {
                    var exposure = AutoExposure(camera);
                    var capture = Capture(camera, exposure, false);
                    call.Reply(new CaptureImageAuto2_Response(capture.FileName, FileArea.Images, StillProperties(camera), exposure));
                }
            });
            On<CaptureImageManual2_Request>((call, request) =>
            {
                var camera = CameraOf(call, request.CameraId);
                if (camera != null && InRange(call, request.Exposure, 0.00001, 10, "Exposure"))
                {
                    var capture = Capture(camera, new ExposureSettings(request.Exposure, request.Gain, request.WhiteBalance), true);
                    call.Reply(new CaptureImageManual2_Response(capture.FileName, FileArea.Images, StillProperties(camera)));
                }
            });
            On<StartVideo2_Request>((call, request) =>
            {
                var camera = CameraOf(call, request.CameraId);
                if (camera == null || !ZoomTo(call, camera, request.Zoom))
                {
                    return;
                }
                var stream = new VideoStream(camera, call.Session, call.Device);
                Model.Videos[call.Device] = stream;
                // The first frame (a key frame with its parameter sets) comes with the response.
                call.Reply(new StartVideo2_Response(new TBlob(VideoClip.Units[0]), VideoProperties(camera)));
                stream.ClipIndex = 1;
                Restart(ref _videoTimer, Model.VideoFramePeriodMs, VideoTick);
            });
            On<StopVideo_Request>((call, request) =>
            {
                VideoStream stream;
                if (Model.Videos.TryGetValue(call.Device, out stream) && stream.Camera.Id == request.CameraId)
                {
                    Model.Videos.Remove(call.Device);
                }
            });
            On<ZoomVideo_Request>((call, request) =>
            {
                var camera = CameraOf(call, request.CameraId);
                if (camera != null)
                {
                    ZoomTo(call, camera, request.ZoomFactor);
                }
            });
            On<IssueVideoFrame3_Event>((call, frameRequest) =>
            {
                Order(call, frameRequest.CameraId, frameRequest.Quality, new FrameOrder(call.Session, false,
                    frameRequest.CompressionType == FrameCompressionType.Intraframe, frameRequest.IssueFrameId, call.Handle), 4);
            });
            On<VideoFeedback_Event>((call, feedback) =>
            {
                Order(call, feedback.CameraId, feedback.Quality, new FrameOrder(call.Session, true, false, feedback.LastFrameId, call.Handle), 2);
            });
        }

        /// <summary>
        /// The camera a request names, if the device it was sent to runs it and the instrument has
        /// it; otherwise the request fails as the instrument would fail it.
        /// </summary>
        private ModelCamera CameraOf(Call call, CameraId id)
        {
            ModelCamera camera;
            var device = Model.Devices.FirstOrDefault(d => d.Address == call.Device);
            if (!Model.Cameras.TryGetValue(id, out camera) || device == null || device.Type != camera.DeviceType || !camera.Capabilities.Any(Model.Has))
            {
                call.Fail(RequestStatus.ProtocolError, (byte)ProtocolErrorCode.ParameterNotSupported, $"No camera {id} on this device");
                return null;
            }
            return camera;
        }

        private static bool InRange(Call call, double value, double minimum, double maximum, string name)
        {
            if (value < minimum || value > maximum)
            {
                call.Fail(RequestStatus.ProtocolError, (byte)ProtocolErrorCode.ParameterOutOfRange, $"{name} {value} is not in [{minimum}, {maximum}]");
                return false;
            }
            return true;
        }

        private static bool ZoomTo(Call call, ModelCamera camera, uint zoom)
        {
            if (camera.ZoomLevels.All(level => level.Level != zoom))
            {
                call.Fail(RequestStatus.ProtocolError, (byte)ProtocolErrorCode.ParameterOutOfRange, $"Camera {camera.Id} has no zoom level {zoom}");
                return false;
            }
            camera.Zoom = zoom;
            return true;
        }

        /// <summary>
        /// Width and height of the sensor's still images.
        /// </summary>
        private Tuple<int, int> StillSize(ModelCamera sensor)
        {
            if (sensor.Id == CameraId.PlummetCamera)
            {
                return Tuple.Create(VideoWidth, VideoHeight);
            }
            return Model.Has(CapabilityId.MainSxGeneration2) ? Tuple.Create(3296, 2472) : Tuple.Create(2592, 1944);
        }

        /// <summary>
        /// The inner orientation of an image of the given size that shows the given field of view.
        /// </summary>
        private static IntrinsicCamProperties Intrinsic(ModelCamera sensor, int width, int height, double fieldOfView)
        {
            double principalDistance = width * 100 / fieldOfView;
            return new IntrinsicCamProperties(sensor.Id, (uint)width, (uint)height, width / 2.0, height / 2.0, principalDistance,
                new LensDistorsion(), 1.4e-6, sensor.LensType, 1.0);
        }

        private static TransformParams Transform(double x, double y, double z, double rotX, double rotY, double rotZ)
        {
            var transform = new TransformParams();
            transform.Translation.X = x;
            transform.Translation.Y = y;
            transform.Translation.Z = z;
            transform.Rotation.RotX = rotX;
            transform.Rotation.RotY = rotY;
            transform.Rotation.RotZ = rotZ;
            return transform;
        }

        /// <summary>
        /// What comes with an image: its size, the part of the sensor it shows, the sensor's inner
        /// and outer orientation, the distance measured and whether the picture is upside down
        /// (face 2).
        /// </summary>
        private ImgProperties2 ImageProperties(ModelCamera camera, int width, int height, bool zoomed)
        {
            var level = camera.Level;
            var sensor = Model.Cameras[level.Sensor];
            var size = StillSize(sensor);
            double fieldOfView = zoomed ? level.FieldOfView : sensor.ZoomLevels[0].FieldOfView;
            double share = fieldOfView / sensor.ZoomLevels[0].FieldOfView;
            int sourceWidth = (int)Math.Round(size.Item1 * share);
            int sourceHeight = (int)Math.Round(size.Item2 * share);
            var extrinsic = new ExtrinsicCamProperties(sensor.Id, level.Level, Transform(0, sensor.Offset, 0, 0, 0, 0),
                Transform(0, 0, 0, Model.VerticalAngle, 0, Model.AdjustHorizontal(Model.HorizontalAngle, 1)));
            return new ImgProperties2
            {
                ImageWidth = (ushort)width,
                ImageHeight = (ushort)height,
                SourceColumn = (short)((size.Item1 - sourceWidth) / 2),
                SourceRow = (short)((size.Item2 - sourceHeight) / 2),
                SourceWidth = (ushort)sourceWidth,
                SourceHeight = (ushort)sourceHeight,
                CameraProperties = new CameraProperties(Intrinsic(sensor, width, height, fieldOfView), extrinsic),
                EdmProperties = new EdmProperties(Transform(0, 0, 0, 0, 0, 0)),
                // With video distances on, each image carries the distance to what the line of sight meets.
                DistData = Model.VideoDistanceMode == VideoDistanceMode.Off ? TrackingDistance() : TargetDistance(),
                ImageOrientation = Model.VerticalAngle > Math.PI ? ImageOrientation.Rotated180 : ImageOrientation.NotRotated,
            };
        }

        private ImgProperties2 StillProperties(ModelCamera camera)
        {
            FollowTarget();
            var size = StillSize(Model.Cameras[camera.Level.Sensor]);
            return ImageProperties(camera, size.Item1, size.Item2, false);
        }

        private ImgProperties2 VideoProperties(ModelCamera camera)
        {
            FollowTarget();
            return ImageProperties(camera, VideoWidth, VideoHeight, true);
        }

        /// <summary>
        /// The exposure the camera chooses by itself: each step of brightness opens it by a tenth
        /// of a stop; the gains follow the white balance.
        /// </summary>
        private static ExposureSettings AutoExposure(ModelCamera camera)
        {
            var gains = new WhiteBalance();
            switch (camera.WhiteBalance)
            {
                case WhiteBalanceType.LightBulb:
                    gains.Red = 0.8f;
                    gains.Green = 1.0f;
                    gains.Blue = 1.3f;
                    break;
                case WhiteBalanceType.Cloudy:
                    gains.Red = 1.15f;
                    gains.Green = 1.0f;
                    gains.Blue = 0.9f;
                    break;
                default:
                    gains.Red = 1.0f;
                    gains.Green = 1.0f;
                    gains.Blue = 1.0f;
                    break;
            }
            return new ExposureSettings((float)(0.01 * Math.Pow(2, camera.Brightness / 10.0)), 100u, gains);
        }

        /// <summary>
        /// Takes a still image of the (grey) scene with the exposure and stores it as a JPEG file
        /// in the image area.
        /// </summary>
        private CaptureRecord Capture(ModelCamera camera, ExposureSettings exposure, bool manual)
        {
            var size = StillSize(Model.Cameras[camera.Level.Sensor]);
            double light = 128.0 * (float)exposure.Exposure * (uint)exposure.Gain;
            Func<float, byte> channel = gain => (byte)Math.Max(0, Math.Min(255, Math.Round(light * gain)));
            var record = new CaptureRecord
            {
                Camera = camera.Id,
                FileName = $"IMG{++Model.ImageCounter:D5}.JPG",
                Width = size.Item1,
                Height = size.Item2,
                Brightness = camera.Brightness,
                Sharpness = camera.Sharpness,
                WhiteBalance = camera.WhiteBalance,
                SpotColumn = camera.SpotColumn,
                SpotRow = camera.SpotRow,
                SpotPercent = camera.SpotPercent,
                Exposure = exposure.Exposure,
                Gain = exposure.Gain,
                Manual = manual,
            };
            Model.Files[(FileArea.Images, record.FileName)] = FlatJpeg.Encode(size.Item1, size.Item2,
                channel(exposure.WhiteBalance.Red), channel(exposure.WhiteBalance.Green), channel(exposure.WhiteBalance.Blue));
            Model.Captures.Add(record);
            return record;
        }

        /// <summary>
        /// Queues a frame asked for by a client for the stream of the device, at most limit deep.
        /// </summary>
        private void Order(Call call, CameraId camera, byte quality, FrameOrder order, int limit)
        {
            VideoStream stream;
            if (Model.Videos.TryGetValue(call.Device, out stream) && stream.Camera.Id == camera)
            {
                stream.Quality = quality;
                if (stream.Orders.Count < limit)
                {
                    stream.Orders.Enqueue(order);
                }
            }
        }

        /// <summary>
        /// One frame period: each stream with a frame asked for sends the next picture of the clip
        /// (skipping to the next key frame when a key frame is asked for), in pieces of the
        /// fragment size, over the link and in the event form it was asked on.
        /// </summary>
        private void VideoTick()
        {
            var frames = new List<Tuple<Session, ushort, byte[]>>();
            lock (Model)
            {
                foreach (var entry in Model.Videos.ToList())
                {
                    var stream = entry.Value;
                    if (stream.Session.Closed)
                    {
                        Model.Videos.Remove(entry.Key);
                        continue;
                    }
                    if (stream.Orders.Count == 0)
                    {
                        continue;
                    }
                    var order = stream.Orders.Dequeue();
                    if (order.Intra && !VideoClip.IsKey(stream.ClipIndex))
                    {
                        stream.ClipIndex = VideoClip.NextKey(stream.ClipIndex);
                    }
                    byte[] unit = VideoClip.Units[stream.ClipIndex];
                    stream.ClipIndex = (stream.ClipIndex + 1) % VideoClip.Units.Count;
                    stream.FrameNumber++;
                    var properties = VideoProperties(stream.Camera);
                    var exposure = AutoExposure(stream.Camera);
                    int size = (int)Math.Max(1, Math.Min(Model.VideoFragmentSize, 60000u));
                    int total = Math.Max(1, (unit.Length + size - 1) / size);
                    uint timestamp = (uint)Environment.TickCount;
                    for (int fragment = 1; fragment <= total; fragment++)
                    {
                        int offset = (fragment - 1) * size;
                        var data = new TBlob(unit.Skip(offset).Take(Math.Min(size, unit.Length - offset)).ToArray());
                        DeviceFuncBase frame = order.Udp
                            ? (DeviceFuncBase)new VideoFrameUdp_Event(order.IssueFrameId, stream.Camera.Id, stream.FrameNumber, timestamp, (byte)fragment, (byte)total,
                                properties, exposure, data, RequestStatus.Ok, MovementStatus.NotMoving)
                            : new VideoFrame3_Event(order.IssueFrameId, stream.Camera.Id, stream.FrameNumber, timestamp, (byte)fragment, (byte)total,
                                properties, exposure, data, RequestStatus.Ok, MovementStatus.NotMoving);
                        frames.Add(Tuple.Create(order.Session, stream.Device, Frame(frame, FiMessageType.DeviceEvent, order.Handle, RequestStatus.Ok)));
                    }
                    if (order.Udp)
                    {
                        Model.VideoFramesSentOverUdp++;
                    }
                    else
                    {
                        Model.VideoFramesSentOverTcp++;
                    }
                }
                if (Model.Videos.Count == 0)
                {
                    Restart(ref _videoTimer, 0, null);
                }
            }
            foreach (var frame in frames)
            {
                frame.Item1.SendFrame(frame.Item2, 0, frame.Item3);
            }
        }

        /// <summary>
        /// The H.264 clip the cameras show (Clips/blank.h264), split into access units.
        /// </summary>
        private static class VideoClip
        {
            private static readonly Lazy<List<byte[]>> Clip = new Lazy<List<byte[]>>(Load);

            public static IReadOnlyList<byte[]> Units
            {
                get { return Clip.Value; }
            }

            public static bool IsKey(int index)
            {
                return NalTypes(Units[index]).Contains(5);
            }

            public static int NextKey(int index)
            {
                for (int step = 1; step <= Units.Count; step++)
                {
                    int next = (index + step) % Units.Count;
                    if (IsKey(next))
                    {
                        return next;
                    }
                }
                return index;
            }

            /// <summary>
            /// A unit ends before an SEI, SPS, PPS or access unit delimiter (NAL types 6-9), or
            /// before a slice (type 1 or 5) that starts a picture (first_mb_in_slice 0: the first
            /// payload bit set), once the unit holds a slice; parameter sets stay with the picture
            /// that follows them.
            /// </summary>
            private static List<byte[]> Load()
            {
                byte[] data = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "Clips", "blank.h264"));
                var units = new List<byte[]>();
                int unitStart = -1;
                bool hasSlice = false;
                foreach (var nal in Nals(data))
                {
                    int type = data[nal.Item2] & 0x1F;
                    bool slice = type == 1 || type == 5;
                    bool startsPicture = slice && nal.Item2 + 1 < data.Length && (data[nal.Item2 + 1] & 0x80) != 0;
                    if (unitStart < 0)
                    {
                        unitStart = nal.Item1;
                    }
                    else if (hasSlice && ((type >= 6 && type <= 9) || startsPicture))
                    {
                        units.Add(data.Skip(unitStart).Take(nal.Item1 - unitStart).ToArray());
                        unitStart = nal.Item1;
                        hasSlice = false;
                    }
                    hasSlice |= slice;
                }
                if (unitStart >= 0)
                {
                    units.Add(data.Skip(unitStart).ToArray());
                }
                return units;
            }

            /// <summary>
            /// Start of each NAL's start code (00 00 01, or 00 00 00 01) and of its header byte.
            /// </summary>
            private static IEnumerable<Tuple<int, int>> Nals(byte[] data)
            {
                for (int i = 0; i + 3 < data.Length; i++)
                {
                    if (data[i] == 0 && data[i + 1] == 0 && data[i + 2] == 1)
                    {
                        yield return Tuple.Create(i > 0 && data[i - 1] == 0 ? i - 1 : i, i + 3);
                        i += 2;
                    }
                }
            }

            private static IEnumerable<int> NalTypes(byte[] unit)
            {
                return Nals(unit).Select(nal => unit[nal.Item2] & 0x1F);
            }
        }
    }
}
