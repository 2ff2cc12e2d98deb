using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraDeveloper
{
    /// <summary>
    /// Bit rate, frame rate and key-frame interval of the video encoder for one bandwidth profile.
    /// </summary>
    [Data]
    internal class VideoEncoderSettings : DeviceValueType
    {
        private TU32 bitRate;
        private TU8 frameRate;
        private TU8 keyFrameInterval;

        public const ushort TypeId = 0x1B16;

        public VideoEncoderSettings()
        {
            bitRate = new TU32();
            frameRate = new TU8();
            keyFrameInterval = new TU8();
        }

        public TU32 BitRate
        {
            get { return bitRate; }
            set { bitRate = value; }
        }

        public TU8 FrameRate
        {
            get { return frameRate; }
            set { frameRate = value; }
        }

        public TU8 KeyFrameInterval
        {
            get { return keyFrameInterval; }
            set { keyFrameInterval = value; }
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
            var other = obj as VideoEncoderSettings;
            if (other == null || obj.GetType() != typeof(VideoEncoderSettings))
            {
                return false;
            }
            return
                bitRate.Equals(other.bitRate) &&
                frameRate.Equals(other.frameRate) &&
                keyFrameInterval.Equals(other.keyFrameInterval);
        }

        public static bool operator ==(VideoEncoderSettings a, VideoEncoderSettings b)
        {
            return (object)a == null ? (object)b == null : a.Equals(b);
        }

        public static bool operator !=(VideoEncoderSettings a, VideoEncoderSettings b)
        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            bitRate.ToBinaryStream(writer);
            frameRate.ToBinaryStream(writer);
            keyFrameInterval.ToBinaryStream(writer);
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out bitRate);
                Globals.UnPack(reader, out frameRate);
                Globals.UnPack(reader, out keyFrameInterval);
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
