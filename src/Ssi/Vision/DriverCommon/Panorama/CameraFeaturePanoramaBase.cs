using System;
using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;
using Brimeto.Ssi.Interfaces.Vision.Panorama;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Vision.Panorama
{
    /// <summary>
    /// Base of an <see cref="ICameraFeaturePanorama"/>: keeps the panorama state and the error
    /// that ended the last panorama, and raises the panorama events; the driver runs the
    /// panorama.
    /// </summary>
    public abstract class CameraFeaturePanoramaBase : ICameraFeaturePanorama
    {
        private volatile PanoramaState _state = PanoramaState.Idle;
        private volatile SsiException _exception;

        /// <inheritdoc />
        public event EventHandler<PanoramaUpdateEventArgs> PanoramaImageUpdate;

        /// <inheritdoc />
        public event EventHandler<PanoramaStatusUpdateEventArgs> PanoramaStatusUpdate;

        /// <inheritdoc />
        public event EventHandler<PanoramaCompleteEventArgs> PanoramaComplete;

        /// <inheritdoc />
        public CameraFeatureType FeatureType
        {
            get { return CameraFeatureType.Panoramic; }
        }

        /// <inheritdoc />
        public virtual PanoramaState State
        {
            get { return _state; }
            protected set { _state = value; }
        }

        /// <inheritdoc />
        public SsiException Exception
        {
            get { return _exception; }
            protected set { _exception = value; }
        }

        /// <inheritdoc />
        public abstract void StartPanorama(IEnumerable<IPanoramicCaptureParameter> captureParameters);

        /// <inheritdoc />
        public abstract void StopPanorama();

        /// <inheritdoc />
        public abstract IPanoramaEstimate EstimatePanorama(IEnumerable<IPanoramicCaptureParameter> captureParameters);

        /// <inheritdoc />
        public abstract IEnumerable<CaptureParameterType> ListSupportedCaptureParameterTypes();

        /// <inheritdoc />
        public abstract bool IsSupported(CaptureParameterType captureParameterType);

        /// <inheritdoc />
        public abstract ICaptureParameter CreateCaptureParameter(CaptureParameterType type);

        /// <summary>
        /// Records how the panorama ended (<see cref="Exception"/>, null on success) and raises
        /// <see cref="PanoramaComplete"/>. <see cref="State"/> is left to the caller.
        /// </summary>
        protected void FirePanoramaCompleteEvent(SsiException exception)
        {
            Exception = exception;
            PanoramaComplete?.Invoke(this, new PanoramaCompleteEventArgs(exception));
        }

        /// <summary>
        /// Raises <see cref="PanoramaStatusUpdate"/>.
        /// </summary>
        protected void FirePanoramaStatusUpdate(PanoramaStatusUpdateEventArgs e)
        {
            PanoramaStatusUpdate?.Invoke(this, e);
        }

        /// <summary>
        /// Raises <see cref="PanoramaImageUpdate"/>.
        /// </summary>
        protected void FirePanoramaImageUpdate(PanoramaUpdateEventArgs e)
        {
            PanoramaImageUpdate?.Invoke(this, e);
        }
    }
}
