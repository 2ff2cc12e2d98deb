using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraS
{
    /// <summary>
    /// Translation part of a transform: X, Y and Z in metres.
    /// </summary>
    [Data]
    internal class Translation : DeviceValueType
    {
        private TD64 x;
        private TD64 y;
        private TD64 z;

        public const ushort TypeId = 0x1B03;

        public Translation()
        {
            x = new TD64();
            y = new TD64();
            z = new TD64();
        }

        public TD64 X
        {
            get { return x; }
            set { x = value; }
        }

        public TD64 Y
        {
            get { return y; }
            set { y = value; }
        }

        public TD64 Z
        {
            get { return z; }
            set { z = value; }
        }

        public override ushort Type_Id
        {
            get { return TypeId; }
        }

        public override int GetHashCode()
        {
            return 0;
        }

        public override bool Equals(object obj)
        {
            var other = obj as Translation;
            if (other == null || obj.GetType() != typeof(Translation))
            {
                return false;
            }
            return
                x.Equals(other.x) &&
                y.Equals(other.y) &&
                z.Equals(other.z);
        }

        public static bool operator ==(Translation a, Translation b)
        {
            return (object)a == null ? (object)b == null : a.Equals(b);
        }

        public static bool operator !=(Translation a, Translation b)
        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            x.ToBinaryStream(writer);
            y.ToBinaryStream(writer);
            z.ToBinaryStream(writer);
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out x);
                Globals.UnPack(reader, out y);
                Globals.UnPack(reader, out z);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Rotation part of a transform: angles about X, Y and Z in radians.
    /// </summary>
    [Data]
    internal class Rotation : DeviceValueType
    {
        private TD64 rotX;
        private TD64 rotY;
        private TD64 rotZ;

        public const ushort TypeId = 0x1B04;

        public Rotation()
        {
            rotX = new TD64();
            rotY = new TD64();
            rotZ = new TD64();
        }

        public TD64 RotX
        {
            get { return rotX; }
            set { rotX = value; }
        }

        public TD64 RotY
        {
            get { return rotY; }
            set { rotY = value; }
        }

        public TD64 RotZ
        {
            get { return rotZ; }
            set { rotZ = value; }
        }

        public override ushort Type_Id
        {
            get { return TypeId; }
        }

        public override int GetHashCode()
        {
            return 0;
        }

        public override bool Equals(object obj)
        {
            var other = obj as Rotation;
            if (other == null || obj.GetType() != typeof(Rotation))
            {
                return false;
            }
            return
                rotX.Equals(other.rotX) &&
                rotY.Equals(other.rotY) &&
                rotZ.Equals(other.rotZ);
        }

        public static bool operator ==(Rotation a, Rotation b)
        {
            return (object)a == null ? (object)b == null : a.Equals(b);
        }

        public static bool operator !=(Rotation a, Rotation b)
        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            rotX.ToBinaryStream(writer);
            rotY.ToBinaryStream(writer);
            rotZ.ToBinaryStream(writer);
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out rotX);
                Globals.UnPack(reader, out rotY);
                Globals.UnPack(reader, out rotZ);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// A transform between two frames: the translation, then the rotation.
    /// </summary>
    [Data]
    internal class TransformParams : DeviceValueType
    {
        private Translation translation;
        private Rotation rotation;

        public const ushort TypeId = 0x1B02;

        public TransformParams()
        {
            translation = new Translation();
            rotation = new Rotation();
        }

        public Translation Translation
        {
            get { return translation; }
            set { translation = value; }
        }

        public Rotation Rotation
        {
            get { return rotation; }
            set { rotation = value; }
        }

        public override ushort Type_Id
        {
            get { return TypeId; }
        }

        public override int GetHashCode()
        {
            return 0;
        }

        public override bool Equals(object obj)
        {
            var other = obj as TransformParams;
            if (other == null || obj.GetType() != typeof(TransformParams))
            {
                return false;
            }
            return
                translation.Equals(other.translation) &&
                rotation.Equals(other.rotation);
        }

        public static bool operator ==(TransformParams a, TransformParams b)
        {
            return (object)a == null ? (object)b == null : a.Equals(b);
        }

        public static bool operator !=(TransformParams a, TransformParams b)
        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            translation.ToBinaryStream(writer);
            rotation.ToBinaryStream(writer);
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out translation);
                Globals.UnPack(reader, out rotation);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Properties of an image: the fields of ImgProperties followed by the EDM transform, the
    /// distance measured with the image and the image orientation.
    /// </summary>
    [Data]
    internal class ImgProperties2 : DeviceValueType
    {
        private TU16 imageHeight;
        private TU16 imageWidth;
        private TS16 sourceColumn;
        private TS16 sourceRow;
        private TU16 sourceHeight;
        private TU16 sourceWidth;
        private CameraProperties cameraProperties;
        private EdmProperties edmProperties;
        private Brimeto.Sally.InstrumentManager.DistData distData;
        private ImageOrientation imageOrientation;

        public const ushort TypeId = 0x1B05;

        public ImgProperties2()
        {
            imageHeight = new TU16();
            imageWidth = new TU16();
            sourceColumn = new TS16();
            sourceRow = new TS16();
            sourceHeight = new TU16();
            sourceWidth = new TU16();
            cameraProperties = new CameraProperties();
            edmProperties = new EdmProperties();
            distData = new Brimeto.Sally.InstrumentManager.DistData();
            imageOrientation = ImageOrientation.NotRotated;
        }

        public TU16 ImageHeight
        {
            get { return imageHeight; }
            set { imageHeight = value; }
        }

        public TU16 ImageWidth
        {
            get { return imageWidth; }
            set { imageWidth = value; }
        }

        public TS16 SourceColumn
        {
            get { return sourceColumn; }
            set { sourceColumn = value; }
        }

        public TS16 SourceRow
        {
            get { return sourceRow; }
            set { sourceRow = value; }
        }

        public TU16 SourceHeight
        {
            get { return sourceHeight; }
            set { sourceHeight = value; }
        }

        public TU16 SourceWidth
        {
            get { return sourceWidth; }
            set { sourceWidth = value; }
        }

        public CameraProperties CameraProperties
        {
            get { return cameraProperties; }
            set { cameraProperties = value; }
        }

        public EdmProperties EdmProperties
        {
            get { return edmProperties; }
            set { edmProperties = value; }
        }

        public Brimeto.Sally.InstrumentManager.DistData DistData
        {
            get { return distData; }
            set { distData = value; }
        }

        public ImageOrientation ImageOrientation
        {
            get { return imageOrientation; }
            set { imageOrientation = value; }
        }

        public override ushort Type_Id
        {
            get { return TypeId; }
        }

        public override int GetHashCode()
        {
            return 0;
        }

        public override bool Equals(object obj)
        {
            var other = obj as ImgProperties2;
            if (other == null || obj.GetType() != typeof(ImgProperties2))
            {
                return false;
            }
            return
                imageHeight.Equals(other.imageHeight) &&
                imageWidth.Equals(other.imageWidth) &&
                sourceColumn.Equals(other.sourceColumn) &&
                sourceRow.Equals(other.sourceRow) &&
                sourceHeight.Equals(other.sourceHeight) &&
                sourceWidth.Equals(other.sourceWidth) &&
                cameraProperties.Equals(other.cameraProperties) &&
                edmProperties.Equals(other.edmProperties) &&
                distData.Equals(other.distData) &&
                imageOrientation.Equals(other.imageOrientation);
        }

        public static bool operator ==(ImgProperties2 a, ImgProperties2 b)
        {
            return (object)a == null ? (object)b == null : a.Equals(b);
        }

        public static bool operator !=(ImgProperties2 a, ImgProperties2 b)
        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            imageHeight.ToBinaryStream(writer);
            imageWidth.ToBinaryStream(writer);
            sourceColumn.ToBinaryStream(writer);
            sourceRow.ToBinaryStream(writer);
            sourceHeight.ToBinaryStream(writer);
            sourceWidth.ToBinaryStream(writer);
            cameraProperties.ToBinaryStream(writer);
            edmProperties.ToBinaryStream(writer);
            distData.ToBinaryStream(writer);
            CalrivoSerializeRoot.WriteEnum<ImageOrientation>(imageOrientation, writer);
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out imageHeight);
                Globals.UnPack(reader, out imageWidth);
                Globals.UnPack(reader, out sourceColumn);
                Globals.UnPack(reader, out sourceRow);
                Globals.UnPack(reader, out sourceHeight);
                Globals.UnPack(reader, out sourceWidth);
                Globals.UnPack(reader, out cameraProperties);
                Globals.UnPack(reader, out edmProperties);
                Globals.UnPack(reader, out distData);
                imageOrientation = (ImageOrientation)CalrivoSerializeRoot.ReadEnum<ImageOrientation>(reader);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Red, green and blue white balance factors; 1 leaves a channel unchanged.
    /// </summary>
    [Data]
    internal class WhiteBalance : DeviceValueType
    {
        private TD32 red;
        private TD32 green;
        private TD32 blue;

        public const ushort TypeId = 0x1B07;

        public WhiteBalance()
        {
            red = new TD32(1.0f);
            green = new TD32(1.0f);
            blue = new TD32(1.0f);
        }

        public TD32 Red
        {
            get { return red; }
            set { red = value; }
        }

        public TD32 Green
        {
            get { return green; }
            set { green = value; }
        }

        public TD32 Blue
        {
            get { return blue; }
            set { blue = value; }
        }

        public override ushort Type_Id
        {
            get { return TypeId; }
        }

        public override int GetHashCode()
        {
            return 0;
        }

        public override bool Equals(object obj)
        {
            var other = obj as WhiteBalance;
            if (other == null || obj.GetType() != typeof(WhiteBalance))
            {
                return false;
            }
            return
                red.Equals(other.red) &&
                green.Equals(other.green) &&
                blue.Equals(other.blue);
        }

        public static bool operator ==(WhiteBalance a, WhiteBalance b)
        {
            return (object)a == null ? (object)b == null : a.Equals(b);
        }

        public static bool operator !=(WhiteBalance a, WhiteBalance b)
        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            red.ToBinaryStream(writer);
            green.ToBinaryStream(writer);
            blue.ToBinaryStream(writer);
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out red);
                Globals.UnPack(reader, out green);
                Globals.UnPack(reader, out blue);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Exposure time, gain and white balance an image was taken with.
    /// </summary>
    [Data]
    internal class ExposureSettings : DeviceValueType
    {
        private TD32 exposure;
        private TU32 gain;
        private WhiteBalance whiteBalance;

        public const ushort TypeId = 0x1B06;

        public ExposureSettings()
        {
            exposure = new TD32();
            gain = new TU32();
            whiteBalance = new WhiteBalance();
        }

        public ExposureSettings(TD32 exposure, TU32 gain, WhiteBalance whiteBalance)
        {
            this.exposure = exposure;
            this.gain = gain;
            this.whiteBalance = whiteBalance;
        }

        public TD32 Exposure
        {
            get { return exposure; }
            set { exposure = value; }
        }

        public TU32 Gain
        {
            get { return gain; }
            set { gain = value; }
        }

        public WhiteBalance WhiteBalance
        {
            get { return whiteBalance; }
            set { whiteBalance = value; }
        }

        public override ushort Type_Id
        {
            get { return TypeId; }
        }

        public override int GetHashCode()
        {
            return 0;
        }

        public override bool Equals(object obj)
        {
            var other = obj as ExposureSettings;
            if (other == null || obj.GetType() != typeof(ExposureSettings))
            {
                return false;
            }
            return
                exposure.Equals(other.exposure) &&
                gain.Equals(other.gain) &&
                whiteBalance.Equals(other.whiteBalance);
        }

        public static bool operator ==(ExposureSettings a, ExposureSettings b)
        {
            return (object)a == null ? (object)b == null : a.Equals(b);
        }

        public static bool operator !=(ExposureSettings a, ExposureSettings b)
        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            exposure.ToBinaryStream(writer);
            gain.ToBinaryStream(writer);
            whiteBalance.ToBinaryStream(writer);
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out exposure);
                Globals.UnPack(reader, out gain);
                Globals.UnPack(reader, out whiteBalance);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Red, green and blue gains of a manual white balance.
    /// </summary>
    [Data]
    internal class WhiteBalanceGain : DeviceValueType
    {
        private TU16 red;
        private TU16 green;
        private TU16 blue;

        public const ushort TypeId = 0x1B08;

        public WhiteBalanceGain()
        {
            red = new TU16();
            green = new TU16();
            blue = new TU16();
        }

        public TU16 Red
        {
            get { return red; }
            set { red = value; }
        }

        public TU16 Green
        {
            get { return green; }
            set { green = value; }
        }

        public TU16 Blue
        {
            get { return blue; }
            set { blue = value; }
        }

        public override ushort Type_Id
        {
            get { return TypeId; }
        }

        public override int GetHashCode()
        {
            return 0;
        }

        public override bool Equals(object obj)
        {
            var other = obj as WhiteBalanceGain;
            if (other == null || obj.GetType() != typeof(WhiteBalanceGain))
            {
                return false;
            }
            return
                red.Equals(other.red) &&
                green.Equals(other.green) &&
                blue.Equals(other.blue);
        }

        public static bool operator ==(WhiteBalanceGain a, WhiteBalanceGain b)
        {
            return (object)a == null ? (object)b == null : a.Equals(b);
        }

        public static bool operator !=(WhiteBalanceGain a, WhiteBalanceGain b)
        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            red.ToBinaryStream(writer);
            green.ToBinaryStream(writer);
            blue.ToBinaryStream(writer);
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out red);
                Globals.UnPack(reader, out green);
                Globals.UnPack(reader, out blue);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// White balance factors of one camera for one lighting condition.
    /// </summary>
    [Data]
    internal class WhiteBalanceModeSettings : DeviceValueType
    {
        private TD32 red;
        private TD32 green;
        private TD32 blue;

        public const ushort TypeId = 0x1B09;

        public WhiteBalanceModeSettings()
        {
            red = new TD32(1.0f);
            green = new TD32(1.0f);
            blue = new TD32(1.0f);
        }

        public TD32 Red
        {
            get { return red; }
            set { red = value; }
        }

        public TD32 Green
        {
            get { return green; }
            set { green = value; }
        }

        public TD32 Blue
        {
            get { return blue; }
            set { blue = value; }
        }

        public override ushort Type_Id
        {
            get { return TypeId; }
        }

        public override int GetHashCode()
        {
            return 0;
        }

        public override bool Equals(object obj)
        {
            var other = obj as WhiteBalanceModeSettings;
            if (other == null || obj.GetType() != typeof(WhiteBalanceModeSettings))
            {
                return false;
            }
            return
                red.Equals(other.red) &&
                green.Equals(other.green) &&
                blue.Equals(other.blue);
        }

        public static bool operator ==(WhiteBalanceModeSettings a, WhiteBalanceModeSettings b)
        {
            return (object)a == null ? (object)b == null : a.Equals(b);
        }

        public static bool operator !=(WhiteBalanceModeSettings a, WhiteBalanceModeSettings b)
        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            red.ToBinaryStream(writer);
            green.ToBinaryStream(writer);
            blue.ToBinaryStream(writer);
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out red);
                Globals.UnPack(reader, out green);
                Globals.UnPack(reader, out blue);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Target brightness and its tolerance of the automatic exposure control of one camera.
    /// </summary>
    [Data]
    internal class AutomaticExposureControlSettings : DeviceValueType
    {
        private TU8 targetBrightness;
        private TU8 tolerance;

        public const ushort TypeId = 0x1B0A;

        public AutomaticExposureControlSettings()
        {
            targetBrightness = new TU8();
            tolerance = new TU8();
        }

        public TU8 TargetBrightness
        {
            get { return targetBrightness; }
            set { targetBrightness = value; }
        }

        public TU8 Tolerance
        {
            get { return tolerance; }
            set { tolerance = value; }
        }

        public override ushort Type_Id
        {
            get { return TypeId; }
        }

        public override int GetHashCode()
        {
            return 0;
        }

        public override bool Equals(object obj)
        {
            var other = obj as AutomaticExposureControlSettings;
            if (other == null || obj.GetType() != typeof(AutomaticExposureControlSettings))
            {
                return false;
            }
            return
                targetBrightness.Equals(other.targetBrightness) &&
                tolerance.Equals(other.tolerance);
        }

        public static bool operator ==(AutomaticExposureControlSettings a, AutomaticExposureControlSettings b)
        {
            return (object)a == null ? (object)b == null : a.Equals(b);
        }

        public static bool operator !=(AutomaticExposureControlSettings a, AutomaticExposureControlSettings b)
        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            targetBrightness.ToBinaryStream(writer);
            tolerance.ToBinaryStream(writer);
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out targetBrightness);
                Globals.UnPack(reader, out tolerance);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// A camera register address and the value it holds.
    /// </summary>
    [Data]
    internal class DataRegisterPair : DeviceValueType
    {
        private TU16 register;
        private TU16 data;

        public const ushort TypeId = 0x1B0E;

        public DataRegisterPair()
        {
            register = new TU16();
            data = new TU16();
        }

        public TU16 Register
        {
            get { return register; }
            set { register = value; }
        }

        public TU16 Data
        {
            get { return data; }
            set { data = value; }
        }

        public override ushort Type_Id
        {
            get { return TypeId; }
        }

        public override int GetHashCode()
        {
            return 0;
        }

        public override bool Equals(object obj)
        {
            var other = obj as DataRegisterPair;
            if (other == null || obj.GetType() != typeof(DataRegisterPair))
            {
                return false;
            }
            return
                register.Equals(other.register) &&
                data.Equals(other.data);
        }

        public static bool operator ==(DataRegisterPair a, DataRegisterPair b)
        {
            return (object)a == null ? (object)b == null : a.Equals(b);
        }

        public static bool operator !=(DataRegisterPair a, DataRegisterPair b)
        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            register.ToBinaryStream(writer);
            data.ToBinaryStream(writer);
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out register);
                Globals.UnPack(reader, out data);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// A position on the image in pixels.
    /// </summary>
    [Data]
    internal class Pixel : DeviceValueType
    {
        private TD64 pixelX;
        private TD64 pixelY;

        public const ushort TypeId = 0x1B10;

        public Pixel()
        {
            pixelX = new TD64();
            pixelY = new TD64();
        }

        public Pixel(TD64 pixelX, TD64 pixelY)
        {
            this.pixelX = pixelX;
            this.pixelY = pixelY;
        }

        public TD64 PixelX
        {
            get { return pixelX; }
            set { pixelX = value; }
        }

        public TD64 PixelY
        {
            get { return pixelY; }
            set { pixelY = value; }
        }

        public override ushort Type_Id
        {
            get { return TypeId; }
        }

        public override int GetHashCode()
        {
            return 0;
        }

        public override bool Equals(object obj)
        {
            var other = obj as Pixel;
            if (other == null || obj.GetType() != typeof(Pixel))
            {
                return false;
            }
            return
                pixelX.Equals(other.pixelX) &&
                pixelY.Equals(other.pixelY);
        }

        public static bool operator ==(Pixel a, Pixel b)
        {
            return (object)a == null ? (object)b == null : a.Equals(b);
        }

        public static bool operator !=(Pixel a, Pixel b)
        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            pixelX.ToBinaryStream(writer);
            pixelY.ToBinaryStream(writer);
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out pixelX);
                Globals.UnPack(reader, out pixelY);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Size of the active area of an image sensor in pixels.
    /// </summary>
    [Data]
    internal class ImageSensorConfiguration : DeviceValueType
    {
        private TU16 width;
        private TU16 height;

        public const ushort TypeId = 0x1B12;

        public ImageSensorConfiguration()
        {
            width = new TU16();
            height = new TU16();
        }

        public TU16 Width
        {
            get { return width; }
            set { width = value; }
        }

        public TU16 Height
        {
            get { return height; }
            set { height = value; }
        }

        public override ushort Type_Id
        {
            get { return TypeId; }
        }

        public override int GetHashCode()
        {
            return 0;
        }

        public override bool Equals(object obj)
        {
            var other = obj as ImageSensorConfiguration;
            if (other == null || obj.GetType() != typeof(ImageSensorConfiguration))
            {
                return false;
            }
            return
                width.Equals(other.width) &&
                height.Equals(other.height);
        }

        public static bool operator ==(ImageSensorConfiguration a, ImageSensorConfiguration b)
        {
            return (object)a == null ? (object)b == null : a.Equals(b);
        }

        public static bool operator !=(ImageSensorConfiguration a, ImageSensorConfiguration b)
        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            width.ToBinaryStream(writer);
            height.ToBinaryStream(writer);
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out width);
                Globals.UnPack(reader, out height);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Coefficients a, b and c of a hyperbola a + b / (x - c).
    /// </summary>
    [Data]
    internal class HyperbolicCoefficients : DeviceValueType
    {
        private TD64 a;
        private TD64 b;
        private TD64 c;

        public const ushort TypeId = 0x1B13;

        public HyperbolicCoefficients()
        {
            a = new TD64();
            b = new TD64();
            c = new TD64();
        }

        public TD64 A
        {
            get { return a; }
            set { a = value; }
        }

        public TD64 B
        {
            get { return b; }
            set { b = value; }
        }

        public TD64 C
        {
            get { return c; }
            set { c = value; }
        }

        public override ushort Type_Id
        {
            get { return TypeId; }
        }

        public override int GetHashCode()
        {
            return 0;
        }

        public override bool Equals(object obj)
        {
            var other = obj as HyperbolicCoefficients;
            if (other == null || obj.GetType() != typeof(HyperbolicCoefficients))
            {
                return false;
            }
            return
                a.Equals(other.a) &&
                b.Equals(other.b) &&
                c.Equals(other.c);
        }

        public static bool operator ==(HyperbolicCoefficients a, HyperbolicCoefficients b)
        {
            return (object)a == null ? (object)b == null : a.Equals(b);
        }

        public static bool operator !=(HyperbolicCoefficients a, HyperbolicCoefficients b)
        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            a.ToBinaryStream(writer);
            b.ToBinaryStream(writer);
            c.ToBinaryStream(writer);
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out a);
                Globals.UnPack(reader, out b);
                Globals.UnPack(reader, out c);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Principal point of a camera in pixels.
    /// </summary>
    [Data]
    internal class PrincipalPoint : DeviceValueType
    {
        private TD64 column;
        private TD64 row;

        public const ushort TypeId = 0x1B14;

        public PrincipalPoint()
        {
            column = new TD64();
            row = new TD64();
        }

        public TD64 Column
        {
            get { return column; }
            set { column = value; }
        }

        public TD64 Row
        {
            get { return row; }
            set { row = value; }
        }

        public override ushort Type_Id
        {
            get { return TypeId; }
        }

        public override int GetHashCode()
        {
            return 0;
        }

        public override bool Equals(object obj)
        {
            var other = obj as PrincipalPoint;
            if (other == null || obj.GetType() != typeof(PrincipalPoint))
            {
                return false;
            }
            return
                column.Equals(other.column) &&
                row.Equals(other.row);
        }

        public static bool operator ==(PrincipalPoint a, PrincipalPoint b)
        {
            return (object)a == null ? (object)b == null : a.Equals(b);
        }

        public static bool operator !=(PrincipalPoint a, PrincipalPoint b)
        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            column.ToBinaryStream(writer);
            row.ToBinaryStream(writer);
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out column);
                Globals.UnPack(reader, out row);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// The camera fitted at a mounting position.
    /// </summary>
    [Data]
    internal class Mount : DeviceValueType
    {
        private TU8 position;
        private CameraId cameraId;

        public const ushort TypeId = 0x1B15;

        public Mount()
        {
            position = new TU8();
            cameraId = CameraId.IllegalCameraId;
        }

        public TU8 Position
        {
            get { return position; }
            set { position = value; }
        }

        public CameraId CameraId
        {
            get { return cameraId; }
            set { cameraId = value; }
        }

        public override ushort Type_Id
        {
            get { return TypeId; }
        }

        public override int GetHashCode()
        {
            return 0;
        }

        public override bool Equals(object obj)
        {
            var other = obj as Mount;
            if (other == null || obj.GetType() != typeof(Mount))
            {
                return false;
            }
            return
                position.Equals(other.position) &&
                cameraId.Equals(other.cameraId);
        }

        public static bool operator ==(Mount a, Mount b)
        {
            return (object)a == null ? (object)b == null : a.Equals(b);
        }

        public static bool operator !=(Mount a, Mount b)
        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            position.ToBinaryStream(writer);
            CalrivoSerializeRoot.WriteEnum<CameraId>(cameraId, writer);
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out position);
                cameraId = (CameraId)CalrivoSerializeRoot.ReadEnum<CameraId>(reader);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
