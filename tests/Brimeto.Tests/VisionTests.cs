/*
 * Tests the camera side of the driver through ISsiVision and the other public interfaces that
 * DriverHarness exposes, then checks what the harness Model recorded: captures, camera settings,
 * video sessions, panorama state and running tasks. Each fact creates its own harness inside a
 * using block, gets a feature with the Feature helper, drives it, and asserts on both the returned
 * data and the Model. JpegSize checks returned pictures from their JPEG header bytes.
 * PanoramaParameters and Run give the panorama tests a shared parameter set and a way to run a
 * panorama to completion while collecting its images, which arrive on other threads.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Brimeto.Sally.CameraS;
using Brimeto.Ssi;
using Brimeto.Ssi.DriverCommon.Connection;
using Brimeto.Ssi.DriverCommon.Interfaces.Utilities.Frame;
using Brimeto.Ssi.DriverCommon.Interfaces.Vision;
using Brimeto.Ssi.DriverCommon.Interfaces.Vision.CaptureParameter;
using Brimeto.Ssi.Interfaces.TotalStation.Targets;
using Brimeto.Ssi.Interfaces.Utilities.Frame;
using Brimeto.Ssi.Interfaces.Utilities.Types;
using Brimeto.Ssi.Interfaces.Vision;
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;
using Brimeto.Ssi.Interfaces.Vision.Image;
using Brimeto.Ssi.Interfaces.Vision.Panorama;
using Brimeto.Ssi.Interfaces.Vision.Property;
using Brimeto.Ssi.Interfaces.Vision.Video;
using Xunit;
using CapabilityId = Brimeto.Sally.SallyInstrument.CapabilityId;
using FocusMode = Brimeto.Ssi.Interfaces.Vision.Focus.FocusMode;
using PanoramaResolution = Brimeto.Ssi.Interfaces.Vision.Panorama.PanoramaResolution;
using WhiteBalanceType = Brimeto.Ssi.Interfaces.Vision.Image.WhiteBalanceType;

namespace Brimeto.Tests
{
    /// <summary>
    /// The cameras (ISsiVision): still images, live video over TCP and UDP, decoding a frame,
    /// focus and panoramas, against the instrument stand-in's cameras.
    /// </summary>
    public class VisionTests
    {
        /// <summary>
        /// The camera list must come back in this order. The second harness removes MainTeleCamera
        /// from the model's capability status, and that alone hides the tele camera while the
        /// bundled one stays.
        /// </summary>
        [Fact]
        public void CamerasAreThoseTheCapabilitiesReport()
        {
            using (var harness = new DriverHarness())
            {
                var vision = harness.Get<ISsiVision>();
                var all = new[]
                {
                    CameraInformation.BundledCamera, CameraInformation.OverviewCamera, CameraInformation.MeasureCamera,
                    CameraInformation.TeleCamera, CameraInformation.PlummetCamera, CameraInformation.BundledLaserCamera,
                };
                Assert.Equal(all, vision.ListAvailableCameras().ToArray());
                foreach (var info in all)
                {
                    Assert.True(vision.HasCamera(info));
                    Assert.Equal(info, vision.GetCamera(info).CameraInfo);
                }
                var tele = vision.GetCamera(CameraInformation.TeleCamera);
                var intrinsic = (IImagePropertyIntrinsic)tele.Properties.Single(p => p.ImagingPropertyType == ImagingPropertyType.Intrinsic);
                Assert.Equal(3296, intrinsic.ImageWidthInPixel);
                // The principal distance is a floating-point quotient, so it is compared to six
                // decimal places.
                Assert.Equal(3296 * 100 / 2.61, intrinsic.PrincipalDistanceInPixel, 6);
                Assert.Equal("Centrical", tele.Properties.OfType<ICameraImagePropertyOrientation>().Single().Orientation);
                // The camera serial is the numeric capability id, a dash, then the model's serial
                // number.
                Assert.Equal($"{(ushort)CapabilityId.HwCsbTele}-{harness.Model.SerialNumber}",
                    tele.Properties.OfType<ICameraImagePropertySerialNumber>().Single().SerialNumber);
                Assert.True(tele.HasFeature(CameraFeatureType.Focus) && tele.HasFeature(CameraFeatureType.Panoramic) && tele.HasFeature(CameraFeatureType.Video));
                var plummet = vision.GetCamera(CameraInformation.PlummetCamera);
                Assert.Equal("Downward", plummet.Properties.OfType<ICameraImagePropertyOrientation>().Single().Orientation);
                Assert.False(plummet.HasFeature(CameraFeatureType.Panoramic));
            }
            using (var harness = new DriverHarness(setup: model => model.CapabilityStatus.Remove(CapabilityId.MainTeleCamera)))
            {
                var vision = harness.Get<ISsiVision>();
                Assert.False(vision.HasCamera(CameraInformation.TeleCamera));
                Assert.True(vision.HasCamera(CameraInformation.BundledCamera));
                Assert.Throws<ArgumentException>(() => vision.GetCamera(CameraInformation.TeleCamera));
            }
        }

        [Fact]
        public void CaptureImageFetchesTheJpegTheCameraTook()
        {
            using (var harness = new DriverHarness())
            {
                var image = Feature<ICameraFeatureImage>(harness, CameraInformation.TeleCamera, CameraFeatureType.Image);

                // With no parameters, the capture has the full 3296 by 2472 size, an Unknown white
                // balance, and brightness 0 in the Model's capture record.
                var plain = image.CaptureImage();
                Assert.Equal(ImageFormatType.Jpeg, plain.Format);
                Assert.Equal(new[] { 3296, 2472 }, new[] { plain.Width, plain.Height });
                Assert.Equal(new[] { 3296, 2472 }, JpegSize(plain.Stream));
                Assert.Equal(WhiteBalanceType.Unknown, ((IImagePropertyWhiteBalance)plain.GetProperty(ImagingPropertyType.WhiteBalance)).WhiteBalanceType);
                Assert.Equal(3296, ((IImagePropertyIntrinsicImage)plain.GetProperty(ImagingPropertyType.IntrinsicImage)).SourceWidth);
                Assert.Equal(0, harness.Model.Captures.Last().Brightness);

                var brightness = (ICaptureParameterBrightness)image.CreateCaptureParameter(CaptureParameterType.Brightness);
                brightness.Brightness = 8;
                var whiteBalance = (ICaptureParameterWhiteBalance)image.CreateCaptureParameter(CaptureParameterType.WhiteBalance);
                whiteBalance.WhiteBalanceType = WhiteBalanceType.Daylight;
                var resolution = (ICaptureParameterResolution)image.CreateCaptureParameter(CaptureParameterType.Resolution);
                // The window's third value is a fraction. The Model records it as a percent, so
                // 0.2 appears as SpotPercent 20, next to column 0.3 and row 0.4.
                var window = new CaptureParameterBrightnessReferenceWindow(0.3, 0.4, 0.2);
                var capture = image.CaptureImage(new IImageCaptureParameter[] { brightness, whiteBalance, resolution, window });
                Assert.Equal(new[] { 3296, 2472 }, JpegSize(capture.Stream));
                Assert.Equal(WhiteBalanceType.Daylight, ((IImagePropertyWhiteBalance)capture.GetProperty(ImagingPropertyType.WhiteBalance)).WhiteBalanceType);

                // The camera took it with the parameters, exposed brighter than the plain picture,
                // and went back to its video settings afterwards.
                var taken = harness.Model.Captures.Last();
                Assert.Equal(8, taken.Brightness);
                // The capture with brightness 8 must be exposed longer than the first, plain
                // capture in the Model's list.
                Assert.True(taken.Exposure > harness.Model.Captures.First().Exposure);
                Assert.Equal(Brimeto.Sally.CameraS.WhiteBalanceType.Daylight, taken.WhiteBalance);
                Assert.Equal(new[] { 0.3, 0.4, 20 }, new[] { taken.SpotColumn, taken.SpotRow, taken.SpotPercent });
                // The camera's live brightness is back at 0, so the capture settings were not left
                // in place.
                Assert.Equal(0, harness.Model.Cameras[CameraId.TeleCamera].Brightness);
            }
        }

        [Fact]
        public void CaptureImageRefusesWhatTheCameraDoesNotSupport()
        {
            using (var harness = new DriverHarness())
            {
                var image = Feature<ICameraFeatureImage>(harness, CameraInformation.TeleCamera, CameraFeatureType.Image);
                // The tele image feature does not offer sharpness, so creating that parameter is
                // rejected up front.
                Assert.Throws<ArgumentException>(() => image.CreateCaptureParameter(CaptureParameterType.Sharpness));
                var noUse = new CaptureParameterWhiteBalance(WhiteBalanceType.NoUse, new[] { WhiteBalanceType.NoUse });
                Assert.Throws<ArgumentException>(() => image.CaptureImage(new IImageCaptureParameter[] { noUse }));
                // Both refusals happen before any request reaches the camera, since the Model
                // recorded no capture.
                Assert.Empty(harness.Model.Captures);

                // A camera the instrument no longer has is refused by the instrument.
                lock (harness.Model)
                {
                    // The feature was obtained while the capability existed, so this capture still
                    // goes out, and the SsiException carries the instrument's refusal.
                    harness.Model.CapabilityStatus.Remove(CapabilityId.MainTeleCamera);
                }
                var e = Assert.Throws<SsiException>(() => image.CaptureImage());
                Assert.Contains("not supported", e.Message);
            }
        }

        [Fact]
        public void VideoStreamsChangesAndStopsOverTcp()
        {
            using (var harness = new DriverHarness())
            {
                var video = Feature<ICameraFeatureVideo>(harness, CameraInformation.TeleCamera, CameraFeatureType.Video);
                var frames = new ConcurrentQueue<ICapture>();
                // Frames are raised on another thread while the test reads them, so a
                // ConcurrentQueue collects them.
                video.VideoUpdate += (sender, e) => frames.Enqueue(e.Capture);

                video.StartVideo(new IVideoCaptureParameter[0]);
                Assert.Equal(StreamingState.Running, video.VideoStreamingState);
                // WaitFor polls the condition and returns whether it became true before its
                // timeout.
                Assert.True(DriverHarness.WaitFor(() => frames.Count >= 3));
                Assert.All(frames, frame => Assert.Equal(new[] { 640, 480 }, new[] { frame.Width, frame.Height }));
                Assert.Equal(ImageFormatType.H264, frames.First().Format);
                // With the default connection, video travels over TCP only.
                Assert.Equal(0, harness.Model.VideoFramesSentOverUdp);

                var zoom = (ICaptureParameterVideoDigitalZoom)video.CreateCaptureParameter(CaptureParameterType.VideoDigitalZoom);
                zoom.ZoomStep = 3;
                var quality = (ICaptureParameterVideoQuality)video.CreateCaptureParameter(CaptureParameterType.VideoQuality);
                quality.Quality = 0.7;
                var brightness = new CaptureParameterBrightness(4, -10, 10);
                var sharpness = new CaptureParameterSharpness(2, 0, 5);
                var whiteBalance = new CaptureParameterWhiteBalance(WhiteBalanceType.Cloudy, new[] { WhiteBalanceType.Cloudy });
                video.ChangeVideo(new IVideoCaptureParameter[] { zoom, quality, brightness, sharpness, whiteBalance });
                var tele = harness.Model.Cameras[CameraId.TeleCamera];
                // The zoom step, brightness and sharpness are applied to the Model's tele camera
                // at once, and the zoom is cast because the Model stores it as a non-int value.
                Assert.Equal(new[] { 3, 4, 2 }, new[] { (int)tele.Zoom, tele.Brightness, tele.Sharpness });
                Assert.Equal(Brimeto.Sally.CameraS.WhiteBalanceType.Cloudy, tele.WhiteBalance);
                // Clearing the queue and taking the last of the next frames makes sure the frame
                // checked was made after the change.
                frames.Clear();
                Assert.True(DriverHarness.WaitFor(() => frames.Count >= 2));
                var zoomed = frames.Last();
                Assert.Equal(3, ((IImagePropertyDigitalZoomStep)zoomed.GetProperty(ImagingPropertyType.DigitalZoomStep)).ZoomStep);
                // Digital zoom narrows the source: 3296 / 3 is 1098.67, which rounds to 1099.
                Assert.Equal((int)Math.Round(3296 / 3.0), ((IImagePropertyIntrinsicImage)zoomed.GetProperty(ImagingPropertyType.IntrinsicImage)).SourceWidth);
                // The 0.7 quality reaches the Model's single video session as 70, and it is polled
                // because it is applied asynchronously.
                Assert.True(DriverHarness.WaitFor(() => harness.Model.Videos.Values.Single().Quality == 70));

                video.StopVideo();
                Assert.Equal(StreamingState.Stopped, video.VideoStreamingState);
                // Stopping the video removes the Model's video session.
                Assert.Empty(harness.Model.Videos);
            }
        }

        [Fact]
        public void VideoStreamsOverUdpWhenEnabled()
        {
            var diagnostics = new ConnectionParameterDiagnosticSettings();
            // The "UDP" diagnostic setting is handed to Connect, which switches the video stream
            // to UDP.
            diagnostics.Set("UDP", "enable");
            using (var harness = new DriverHarness(false, 6555))
            {
                harness.Connect(diagnostics);
                var video = Feature<ICameraFeatureVideo>(harness, CameraInformation.BundledCamera, CameraFeatureType.Video);
                int frames = 0;
                video.VideoUpdate += (sender, e) => frames++;

                video.StartVideo(new IVideoCaptureParameter[0]);
                Assert.True(DriverHarness.WaitFor(() => frames >= 4));
                video.StopVideo();
                // Frames are counted on both sides: at least three left the Model over UDP, and
                // none went over TCP.
                Assert.True(harness.Model.VideoFramesSentOverUdp >= 3);
                Assert.Equal(0, harness.Model.VideoFramesSentOverTcp);
            }
        }

        [Fact]
        public void AVideoFrameDecodesToABitmap()
        {
            using (var harness = new DriverHarness())
            {
                var vision = harness.Get<ISsiVision>();
                var video = (ICameraFeatureVideo)vision.GetCamera(CameraInformation.OverviewCamera).GetFeature<ICameraFeatureVideo>(CameraFeatureType.Video);
                var frames = new ConcurrentQueue<byte[]>();
                // The capture stream is read as a MemoryStream to keep a copy of each encoded
                // frame.
                video.VideoUpdate += (sender, e) => frames.Enqueue(((MemoryStream)e.Capture.Stream).ToArray());
                video.StartVideo(new IVideoCaptureParameter[0]);
                Assert.True(DriverHarness.WaitFor(() => frames.Count >= 2));
                video.StopVideo();

                // The decoded result is a BMP: the "BM" tag, then the file size, which is the
                // 54-byte header plus 4 bytes per pixel.
                var bitmap = new BinaryReader(vision.DecodeH264Frame(frames.First(), 640, 480));
                Assert.Equal("BM", new string(bitmap.ReadChars(2)));
                Assert.Equal(54 + 640 * 480 * 4, bitmap.ReadInt32());
                bitmap.BaseStream.Position = 18;
                // Offset 18 is the BMP width and height. A height of -480 means the rows are
                // stored top-down.
                Assert.Equal(new[] { 640, -480 }, new[] { bitmap.ReadInt32(), bitmap.ReadInt32() });
                Assert.Equal(54 + 640 * 480 * 4, bitmap.BaseStream.Length);
            }
        }

        [Fact]
        public void FocusMovesTheStepperAndFocusesToADistance()
        {
            using (var harness = new DriverHarness())
            {
                var focus = Feature<ICameraFeatureFocus>(harness, CameraInformation.TeleCamera, CameraFeatureType.Focus);
                Assert.Equal(new[] { harness.Model.FocusPositionMin, harness.Model.FocusPositionMax },
                    new[] { focus.MinimalStepperPosition, focus.MaximalStepperPosition });

                // The position read back is exact, and the distance must match the Model's own
                // position-to-distance mapping.
                focus.SetFocus(1500);
                Assert.Equal(1500, focus.GetFocus());
                Assert.Equal(harness.Model.FocusDistanceAt(1500), focus.GetCurrentFocusDistance(), 9);

                focus.FocusToDistance(25);
                // FocusToDistance goes through a stepper position, so the resulting distance is
                // only compared after rounding to a whole number.
                Assert.Equal(25, focus.GetCurrentFocusDistance(), 0);
                Assert.Equal(harness.Model.FocusPositionFor(25), focus.GetFocus());

                focus.FocusMode = FocusMode.Auto;
                Assert.Equal(Brimeto.Sally.ServoFocus.FocusMode.Auto, harness.Model.FocusMode);

                // A position one past the maximum is refused, and the earlier focus position is
                // kept.
                Assert.Throws<ArgumentOutOfRangeException>(() => focus.SetFocus(focus.MaximalStepperPosition + 1));
                Assert.Equal(harness.Model.FocusPositionFor(25), focus.GetFocus());
            }
        }

        [Fact]
        public void PanoramaOverARectangularFrame()
        {
            using (var harness = new DriverHarness())
            {
                var panorama = Feature<ICameraFeaturePanorama>(harness, CameraInformation.BundledCamera, CameraFeatureType.Panoramic);
                var frame = new FrameRectangular(0, Math.PI)
                {
                    UpperLeftCorner = new HaVaAngles(1.0, 1.4),
                    LowerRightCorner = new HaVaAngles(1.6, 1.8),
                };
                var parameters = PanoramaParameters(panorama, frame);
                // At 1024 by 768 with an overlap of 10, the estimate for this frame is 4 images.
                // Run then waits for exactly that many.
                Assert.Equal(4, panorama.EstimatePanorama(parameters).ImagesTotal);

                var images = Run(panorama, parameters, 4);
                // Images may arrive in any order, so the numbers are sorted before they are
                // compared with 1 to 4.
                Assert.Equal(new[] { 1, 2, 3, 4 }, images.Select(image => image.ImageNumber).OrderBy(number => number).ToArray());
                Assert.All(images, image => Assert.Equal(new[] { 1024, 768 }, JpegSize(image.Capture.Stream)));
                Assert.Equal(PanoramaState.Idle, panorama.State);
                Assert.Null(panorama.Exception);
                // After completion the feature is idle and has no exception, and the Model has no
                // panorama task still running.
                Assert.False(harness.Model.RunningTasks.ContainsKey(Brimeto.Sally.InstrumentManager.ImTask.Panorama));
            }
        }

        [Fact]
        public void PanoramaOverAPolygonalFrame()
        {
            using (var harness = new DriverHarness())
            {
                var panorama = Feature<ICameraFeaturePanorama>(harness, CameraInformation.BundledCamera, CameraFeatureType.Panoramic);
                var frame = new FramePolygonal(0, Math.PI)
                {
                    VertexList = new[] { new HaVaAngles(1.0, 1.2), new HaVaAngles(2.0, 1.2), new HaVaAngles(1.0, 1.9) },
                };
                var parameters = PanoramaParameters(panorama, frame);
                int total = panorama.EstimatePanorama(parameters).ImagesTotal;

                // Of the 3 x 3 images of the frame's bounding box, those that miss the triangle are
                // not taken.
                Assert.InRange(total, 1, 8);
                // Running the panorama delivers exactly the number of images the estimate gave.
                Assert.Equal(total, Run(panorama, parameters, total).Count);
            }
        }

        [Fact]
        public void StopPanoramaEndsItEarly()
        {
            using (var harness = new DriverHarness())
            {
                var panorama = Feature<ICameraFeaturePanorama>(harness, CameraInformation.BundledCamera, CameraFeatureType.Panoramic);
                // The frame is wide enough that the panorama takes several images, which leaves
                // room to stop it partway.
                var frame = new FrameRectangular(0, Math.PI)
                {
                    UpperLeftCorner = new HaVaAngles(0.5, 1.0),
                    LowerRightCorner = new HaVaAngles(3.5, 2.0),
                };
                var parameters = PanoramaParameters(panorama, frame);
                int total = panorama.EstimatePanorama(parameters).ImagesTotal;
                int images = 0;
                panorama.PanoramaImageUpdate += (sender, e) => images++;

                // StartPanorama blocks until the panorama ends, so it runs on a task and the test
                // thread can call StopPanorama.
                var run = Task.Run(() => panorama.StartPanorama(parameters));
                Assert.True(DriverHarness.WaitFor(() => images >= 1));
                panorama.StopPanorama();

                // The stop is not an error for StopPanorama; StartPanorama returns with the
                // cancellation.
                var e = Assert.Throws<AggregateException>(() => run.Wait(5000));
                // The inner exception is the Brimeto.Ssi OperationCanceledException, not the
                // System one.
                Assert.IsType<Brimeto.Ssi.OperationCanceledException>(e.InnerException);
                // At least one image arrived and at least one was skipped, so the stop took effect
                // mid-run. The Model's panorama is also cleared.
                Assert.InRange(images, 1, total - 1);
                Assert.Null(harness.Model.Panorama);
            }
        }

        [Fact]
        public void PanoramaIsRefusedWhileTheLaserIsOn()
        {
            using (var harness = new DriverHarness())
            {
                var targets = harness.Get<ISsiTargets>();
                // Switching the advanced laser pointer to Low and setting it as the target turns
                // the laser on before the panorama starts.
                var laser = (ILaserPointerAdvancedTarget)targets.CreateTarget(TargetType.LaserPointerAdvanced);
                laser.OperationMode = LaserPointerOperationMode.Low;
                targets.SetTarget(laser);

                var panorama = Feature<ICameraFeaturePanorama>(harness, CameraInformation.BundledCamera, CameraFeatureType.Panoramic);
                var frame = new FrameRectangular(0, Math.PI)
                {
                    UpperLeftCorner = new HaVaAngles(1.0, 1.4),
                    LowerRightCorner = new HaVaAngles(1.6, 1.8),
                };
                // The refusal happens before anything starts: the state stays Idle and the Model
                // never gets a panorama.
                Assert.Throws<LaserPointerException>(() => panorama.StartPanorama(PanoramaParameters(panorama, frame)));
                Assert.Equal(PanoramaState.Idle, panorama.State);
                Assert.Null(harness.Model.Panorama);
            }
        }

        /// <summary>
        /// Gets the typed feature of one camera through ISsiVision.
        /// </summary>
        private static T Feature<T>(DriverHarness harness, CameraInformation camera, CameraFeatureType type) where T : class, ICameraFeature
        {
            return harness.Get<ISsiVision>().GetCamera(camera).GetFeature<T>(type);
        }

        /// <summary>
        /// Width and height from the JPEG's SOF0 segment, after checking the start and end markers.
        /// </summary>
        private static int[] JpegSize(Stream stream)
        {
            // Reads from the stream's current position to its end, then requires the SOI marker FF
            // D8 at the start and the EOI marker FF D9 at the end.
            var data = new BinaryReader(stream).ReadBytes((int)(stream.Length - stream.Position));
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, data.Take(2).ToArray());
            Assert.Equal(new byte[] { 0xFF, 0xD9 }, data.Skip(data.Length - 2).ToArray());
            // The scan starts at offset 2, just after SOI, and assumes each segment begins with an
            // FF byte and a marker byte.
            int offset = 2;
            while (data[offset + 1] != 0xC0)
            {
                // A segment's big-endian length counts its own two length bytes but not the
                // marker. For example, a segment with length 0x0010 moves the offset by 2 + 16 =
                // 18.
                offset += 2 + (data[offset + 2] << 8 | data[offset + 3]);
            }
            // SOF0 stores height at bytes 5 and 6 and width at bytes 7 and 8, both big-endian. The
            // result is ordered width first, then height.
            return new[] { data[offset + 7] << 8 | data[offset + 8], data[offset + 5] << 8 | data[offset + 6] };
        }

        /// <summary>
        /// Builds the frame, the 1024 by 768 resolution and the overlap of 10 through the feature's
        /// CreateCaptureParameter, so each panorama test uses the same settings.
        /// </summary>
        private static IPanoramicCaptureParameter[] PanoramaParameters(ICameraFeaturePanorama panorama, IFrame frame)
        {
            var frameParameter = (ICaptureParameterFrame)panorama.CreateCaptureParameter(CaptureParameterType.Frame);
            frameParameter.Frame = frame;
            var resolution = (ICaptureParameterPanoramaResolution)panorama.CreateCaptureParameter(CaptureParameterType.PanoramaResolution);
            resolution.Resolution = PanoramaResolution.OneMP1024x768;
            var overlap = (ICaptureParameterPanoramaOverlap)panorama.CreateCaptureParameter(CaptureParameterType.PanoramaOverlap);
            overlap.Overlap = 10;
            return new IPanoramicCaptureParameter[] { frameParameter, resolution, overlap };
        }

        /// <summary>
        /// Takes the panorama (StartPanorama returns when it is complete) and gives its images.
        /// </summary>
        /// <summary>
        /// Runs the panorama and returns its images; the driver hands each image on from a task of
        /// its own, so the last ones may come just after the panorama has completed.
        /// </summary>
        private static List<PanoramaUpdateEventArgs> Run(ICameraFeaturePanorama panorama, IPanoramicCaptureParameter[] parameters, int expected)
        {
            var images = new List<PanoramaUpdateEventArgs>();
            bool complete = false;
            // Images are added from the driver's threads, so the list is locked whenever it is
            // touched.
            EventHandler<PanoramaUpdateEventArgs> onImage = (sender, e) => { lock (images) { images.Add(e); } };
            // complete becomes true only when the completion event carries no exception.
            EventHandler<PanoramaCompleteEventArgs> onComplete = (sender, e) => complete = e.Exception == null;
            panorama.PanoramaImageUpdate += onImage;
            panorama.PanoramaComplete += onComplete;
            panorama.StartPanorama(parameters);
            // The result of WaitFor is not checked here. If fewer images arrived, the callers'
            // count assertions catch it.
            DriverHarness.WaitFor(() => { lock (images) { return images.Count >= expected; } }, 2000);
            // The handlers are removed so that images or completions arriving later do not change
            // the returned list or the flag.
            panorama.PanoramaImageUpdate -= onImage;
            panorama.PanoramaComplete -= onComplete;
            Assert.True(complete);
            return images;
        }
    }
}
