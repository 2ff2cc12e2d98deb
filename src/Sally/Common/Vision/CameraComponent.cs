using System;
using Brimeto.Sally.CameraS;
using Brimeto.Types.Devices;


namespace Brimeto.Sally.Common.Vision
{

    /// <summary>
    /// Contains didderent kind of parameter, for the capturing (autoexposure etc.)
    /// </summary>
    abstract class CameraParameter
    {
        #region constructor+destructor

        /// <summary>
        /// Every derived parameter starts with an illegal camera id and auto exposure on, so a
        /// caller must set Id before the parameters name a real camera.
        /// </summary>
        protected CameraParameter()
        {
            Id = CameraId.IllegalCameraId;
            AutoExposure = true;
            // Exp has a private setter, so this instance is the only one for the object's
            // lifetime; callers change its fields rather than replace it.
            Exp = new ExposureSettings();
        }

        #endregion

        #region properties

        public CameraId Id { get; set; }

        /// <summary>
        /// If activated, then the camera adaptes the exposure level automatically to background illumination.
        /// </summary>
        public bool AutoExposure { get; set; }

        public ExposureSettings Exp { get; private set; }

        /// <summary>
        /// Set the trackerfocus at this value
        /// </summary>
        public Brimeto.Types.TD64 FocusDistance { get; set; }

        #endregion

    }


    /// <summary>
    /// Parameter for video streaming
    /// </summary>
    class CaptureParameter : CameraParameter
    {
    }

    /// <summary>
    /// No range checks are made here, so the listed sensitivity steps are kept only by callers.
    /// </summary>
    class ExposureSettings
    {
        /// <summary>
        /// Shutter time in sec/fraction.
        /// </summary>        
        public float TimeSecFraction { get; set; }

        /// <summary>
        /// Sensitivity is between x1 and x25. It can only take the value 1,2,4,8,16,25
        /// </summary>        
        public uint Sensitivity { get; set; }

        /// <summary>
        /// White balance settings
        /// </summary>        
        public WhiteBalance WBal { get; set; }

        public bool Sharpening { get; set; }

    }



    /// <summary>
    /// Image capture for ImageAnyShutter: when capturing a single picture use ImageAnyShutter
    ///                                    as for video streaming use VideoStreaming parameter
    /// </summary>
    class ImageCaptureParameter
    {
        private Types.TS16 _brightness;
        private Types.TU16 _sharpness;

        #region constructor+destructor

        /// <summary>
        /// The brightness and sharpness fields are set directly, so the range checks in their
        /// setters are not run; 0 lies inside both ranges anyway.
        /// </summary>
        public ImageCaptureParameter(CameraId id)
        {
            Id = id;
            _brightness = 0;
            _sharpness = 0;

            // Gain and Exposure are defaults that only take effect once AutoExposure is switched
            // off.
            Gain = 100;
            Exposure = (Types.TD32)0.01f;
            AutoExposure = true;

            WhiteBalanceType = WhiteBalanceType.Automatic;
            // Unit gains on all three channels leave colours unchanged if the type is later
            // switched to manual without new values.
            WhiteBalance = new WhiteBalance();
            WhiteBalance.Red = 1.0f;
            WhiteBalance.Green = 1.0f;
            WhiteBalance.Blue = 1.0f;
        }

        #endregion

        #region properties

        /// <summary>
        /// If set to false, the Exposure and Gain values will be used
        /// </summary>
        public Types.TD32 Exposure { get; set; }

        /// <summary>
        /// If set to false, the Exposure and Gain values will be used
        /// </summary>
        public bool AutoExposure { get; set; }

        /// <summary>
        /// If set to manual, WhiteBalance values are used. Otherwise calculated from Camera depending on the selected method
        /// </summary>
        public WhiteBalance WhiteBalance { get; set; }

        /// <summary>
        /// This value is ignored if AutoExposure is set to 'true'
        /// </summary>
        public Types.TU32 Gain { get; set; }


        public CameraId Id { get; set; }


        /// <summary>
        /// Value between -10 and 10
        /// </summary>
        public Types.TS16 Brightness
        {
            get { return _brightness; }
            set
            {
                // The range is checked after casting to short, so for example -11 throws and -10
                // or 10 are stored.
                if ((short)value < -10 || (short)value > 10) throw new ArgumentOutOfRangeException("value", "Brightness must be between -10 and 10");
                _brightness = value;
            }
        }

        /// <summary>
        /// Value between 0 and 5
        /// </summary>
        public Types.TU16 Sharpness
        {
            get { return _sharpness; }
            set
            {
                // The cast to ushort can never be negative, so only the upper bound of 5 can
                // reject a value; 6 throws, 5 is stored.
                if ((ushort)value < 0 || (ushort)value > 5) throw new ArgumentOutOfRangeException("value", "Sharpness must be between 0 and 5");
                _sharpness = value;
            }
        }

        public WhiteBalanceType WhiteBalanceType { get; set; }

        #endregion
    }

    /// <summary>
    /// Only Count, Enqueue and Dequeue are overridden to lock on the wrapped queue's SyncRoot and
    /// forward to it; any other Queue member works on the base instance, which this class never
    /// fills.
    /// </summary>
    class SynchronizedQueue : System.Collections.Queue
    {
        #region constructor+destructor

        public SynchronizedQueue(System.Collections.Queue q)
        {
            // Locking on the wrapped queue's SyncRoot lets other code that locks the same root
            // share exclusion with this wrapper.
            this._syncObj = q.SyncRoot;
            this._q = q;
        }

        #endregion

        #region properties

        public override int Count
        {
            get { lock (this._syncObj) { return this._q.Count; } }
        }

        #endregion

        #region methods

        public override void Enqueue(object v)
        {
            lock (this._syncObj) { this._q.Enqueue(v); }
        }

        public override object Dequeue()
        {
            // Dequeue on an empty wrapped queue throws InvalidOperationException from inside the
            // lock, so callers should check Count first or catch it.
            lock (this._syncObj) { return this._q.Dequeue(); }
        }

        #endregion

        #region fields

        private readonly object _syncObj;
        private readonly System.Collections.Queue _q;

        #endregion

    }

    internal class VideoEventArg : EventArgs
    {
        #region constructor+destructor

        /// <summary>
        /// The frame array is stored as given, so the handler and the raiser share the same buffer.
        /// </summary>
        public VideoEventArg(CameraId id, bool useLaserPointerCamera, byte[] frame, ImgProperties2 imageProperties, InstrumentManager.MovementStatus movementStatus, CameraS.ExposureSettings exposureSettings)
        {
            CameraId = id;
            UseLaserPointerCamera = useLaserPointerCamera;
            Frame = frame;
            ImageProperties = imageProperties;
            MovementStatus = movementStatus;
            ExposureSettings = exposureSettings;
        }

        #endregion

        #region properties

        public CameraId CameraId { get; private set; }

        public bool UseLaserPointerCamera { get; private set; }

        public ImgProperties2 ImageProperties { get; private set; }

        public CameraS.ExposureSettings ExposureSettings { get; private set; }

        public byte[] Frame { get; private set; }

        public InstrumentManager.MovementStatus MovementStatus { get; private set; }

        #endregion

    }


}
