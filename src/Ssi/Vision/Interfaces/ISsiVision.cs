using System.Collections.Generic;
using System.IO;
using Brimeto.Ssi.Interfaces.Vision.Camera;

namespace Brimeto.Ssi.Interfaces.Vision
{
    /// <summary>
    /// The cameras of the instrument.
    /// </summary>
    public interface ISsiVision : ISsiInterface
    {
        /// <summary>
        /// The cameras the instrument has.
        /// </summary>
        IEnumerable<CameraInformation> ListAvailableCameras();

        /// <summary>
        /// Whether the instrument has the camera.
        /// </summary>
        bool HasCamera(CameraInformation cameraInformation);

        /// <summary>
        /// The camera object of a camera the instrument has.
        /// </summary>
        /// <exception cref="System.ArgumentException">The instrument has no such camera.</exception>
        ICamera GetCamera(CameraInformation cameraInfo);

        /// <summary>
        /// Stops the video of every camera.
        /// </summary>
        void StopAllVideos();

        /// <summary>
        /// Decodes one H.264 frame of a video stream (<see cref="Image.ImageFormatType.H264"/>) into a
        /// bitmap stream.
        /// </summary>
        /// <exception cref="OperationNotSupportedException">No decoder is available on this platform.</exception>
        Stream DecodeH264Frame(byte[] h264buffer, int width, int height);

        /// <summary>
        /// Decodes one H.264 frame of a video stream into a bitmap stream and reports the decoder's
        /// status.
        /// </summary>
        /// <exception cref="OperationNotSupportedException">No decoder is available on this platform.</exception>
        Stream DecodeH264Frame(byte[] h264buffer, int width, int height, out int decodeStatus);
    }
}
