/*
 * Request message for SetEdgeFilterSettings3D on interface 0x33, carrying a camera id, an edge
 * filter mode and a 32-bit kernel level. ToBinaryStream writes them as camera id, mode, then
 * kernel level, and ParseBinaryStream reads them back in that same order. The two enums go through
 * the CalrivoSerializeRoot helpers while the kernel level serializes itself, so reordering either
 * method breaks the layout the other expects. Func_Id 0x10 and Func_InterfaceId 0x33 match those
 * of SetEdgeFilterSettings3D_Response.
 */
using System.ComponentModel;
using Brimeto.Types.Devices;
using Brimeto.Types;
using Brimeto.Types.Logger;
using Brimeto.Sally.CameraS;

namespace Brimeto.Sally.CameraDeveloper
{
    [Request]
    internal class SetEdgeFilterSettings3D_Request : DeviceRequest<SetEdgeFilterSettings3D_Request>
    {
#region private
        private Brimeto.Sally.CameraS.CameraId       cameraId;
        private EdgeFilterMode3D                     mode;
        private Brimeto.Types.TU32                   kernelLevel;
#endregion

        public const byte Id = 0x10;

#region public-constructors
        public SetEdgeFilterSettings3D_Request ()
        {
            // A request built with this constructor and sent unchanged names IllegalCameraId, with
            // the filter disabled and the kernel level from TU32's parameterless constructor.
            this.cameraId = Brimeto.Sally.CameraS.CameraId.IllegalCameraId;
            this.mode = EdgeFilterMode3D.Disable;
            this.kernelLevel = new Brimeto.Types.TU32();
        }

        public SetEdgeFilterSettings3D_Request (Brimeto.Sally.CameraS.CameraId cameraId, EdgeFilterMode3D mode, Brimeto.Types.TU32 kernelLevel)
        {
            this.cameraId = cameraId;
            this.mode = mode;
            this.kernelLevel = kernelLevel;
        }
#endregion

#region public-properties
        public Brimeto.Sally.CameraS.CameraId CameraId
        {
            get { return cameraId; }
            set { cameraId = value; }
        }

        public EdgeFilterMode3D Mode
        {
            get { return mode; }
            set { mode = value; }
        }

        public Brimeto.Types.TU32 KernelLevel
        {
            get { return kernelLevel; }
            set { kernelLevel = value; }
        }

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return 0x10; } }
        public override string Func_Name { get { return "SetEdgeFilterSettings3D"; } }
        public override byte Func_InterfaceId { get { return 0x33; } }
        public override Brimeto.Types.TU16 DefaultTimeOut { get { return new Brimeto.Types.TU16 (0x0000); } }
#endregion

#region protected
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                // Enums are written through the generic helper and the kernel level last;
                // ParseBinaryStream relies on exactly this order.
                CalrivoSerializeRoot.WriteEnum<Brimeto.Sally.CameraS.CameraId>(this.cameraId, writer);
                CalrivoSerializeRoot.WriteEnum<EdgeFilterMode3D>(this.mode, writer);
                this.kernelLevel.ToBinaryStream(writer);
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
                // ReadEnum's result is cast back to the enum type, and the fields must be read in
                // the order they were written: camera id, mode, kernel level.
                this.cameraId = (Brimeto.Sally.CameraS.CameraId)CalrivoSerializeRoot.ReadEnum<Brimeto.Sally.CameraS.CameraId>(reader);
                this.mode = (EdgeFilterMode3D)CalrivoSerializeRoot.ReadEnum<EdgeFilterMode3D>(reader);
                Globals.UnPack(reader, out this.kernelLevel);
                this.Parsed = ParsedStatus.Complete;
            }
            catch (System.Exception)
            {
                // Fields read before the failure keep their new values, for example cameraId when
                // reading mode throws, so only Parsed shows the message is incomplete.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
#endregion
    }
}
