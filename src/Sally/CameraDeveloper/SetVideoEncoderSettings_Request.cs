/*
 * Request message for SetVideoEncoderSettings on interface 0x33, carrying two VideoEncoderSettings
 * blocks, one for low bandwidth and one for high bandwidth. Each block serializes itself, and both
 * methods handle the low-bandwidth block first and the high-bandwidth block second, so swapping
 * the order in either method makes the blocks land in the wrong fields. Func_Id 0x12 matches
 * SetVideoEncoderSettings_Response.
 */
using System.ComponentModel;
using Brimeto.Types.Devices;
using Brimeto.Types;
using Brimeto.Types.Logger;
using Brimeto.Sally.CameraS;

namespace Brimeto.Sally.CameraDeveloper
{
    [Request]
    internal class SetVideoEncoderSettings_Request : DeviceRequest<SetVideoEncoderSettings_Request>
    {
#region private
        /// <summary>
        /// The low-bandwidth block is always written and read first, the high-bandwidth block
        /// second.
        /// </summary>
        private VideoEncoderSettings	videoEncoderSettingsLowBandwidth;
        private VideoEncoderSettings	videoEncoderSettingsHighBandwidth;
#endregion

        public const byte Id = 0x12;

#region public-constructors
        public SetVideoEncoderSettings_Request ()
        {
            // Both blocks start from VideoEncoderSettings' parameterless constructor, so
            // ToBinaryStream can call each one's writer on a default-built request.
            this.videoEncoderSettingsLowBandwidth = new VideoEncoderSettings();
            this.videoEncoderSettingsHighBandwidth = new VideoEncoderSettings();
        }

        public SetVideoEncoderSettings_Request (VideoEncoderSettings videoEncoderSettingsLowBandwidth,VideoEncoderSettings videoEncoderSettingsHighBandwidth)
        {
            this.videoEncoderSettingsLowBandwidth = videoEncoderSettingsLowBandwidth;
            this.videoEncoderSettingsHighBandwidth = videoEncoderSettingsHighBandwidth;
        }
#endregion

#region public-properties
        public VideoEncoderSettings VideoEncoderSettingsLowBandwidth
        {
            get { return videoEncoderSettingsLowBandwidth; }
            set { videoEncoderSettingsLowBandwidth = value; }
        }

        public VideoEncoderSettings VideoEncoderSettingsHighBandwidth
        {
            get { return videoEncoderSettingsHighBandwidth; }
            set { videoEncoderSettingsHighBandwidth = value; }
        }

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return 0x12; } }
        public override string Func_Name { get { return "SetVideoEncoderSettings"; } }
        public override byte Func_InterfaceId { get { return 0x33; } }
        public override Brimeto.Types.TU16 DefaultTimeOut { get { return new Brimeto.Types.TU16 (0x0000); } }
#endregion

#region protected
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                // Low bandwidth first, then high bandwidth; ParseBinaryStream unpacks in the same
                // order.
                this.videoEncoderSettingsLowBandwidth.ToBinaryStream(writer);
                this.videoEncoderSettingsHighBandwidth.ToBinaryStream(writer);
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                // Unpacked in write order; the first block read from the stream becomes the
                // low-bandwidth settings.
                Globals.UnPack(reader, out this.videoEncoderSettingsLowBandwidth);
                Globals.UnPack(reader, out this.videoEncoderSettingsHighBandwidth);
                this.Parsed = ParsedStatus.Complete;
            }
            catch (System.Exception)
            {
                // If the second block fails, the low-bandwidth field already holds its newly read
                // value; Parsed marks the whole message as failed.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
#endregion
    }
}
