/*
 * Returns the tilt calibration offset as one TiltOffset. ToBinaryStream delegates to the offset's
 * own serializer, and ParseBinaryStream rebuilds it through Globals.UnPack, so the layout on the
 * stream is entirely TiltOffset's. Parsed reports whether the last parse finished or threw.
 */
using System;
using System.IO;
using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Cs;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager
{
    [Response]
    internal class GetTiltCalibrationOffset_Response :
        DeviceResponse<GetTiltCalibrationOffset_Response>
    {
        public GetTiltCalibrationOffset_Response()
        {
            // A new TiltOffset is created so that a reply made without arguments can be serialized
            // straight away.
            offset = new TiltOffset();
        }

        /// <summary>
        /// Stores the given offset as is, without checks.
        /// </summary>
        public GetTiltCalibrationOffset_Response(TiltOffset offset)
        {
            this.offset = offset;
        }

        public const byte Id = 38;

        private TiltOffset offset;

        public TiltOffset Offset
        {
            get { return this.offset; }
            set { this.offset = value; }
        }

        [DefaultValue(false)]
        public override Boolean IsInternal { get { return false; } }
        public override Byte Func_Id { get { return 38; } }
        public override String Func_Name { get { return "GetTiltCalibrationOffset"; } }
        public override Byte Func_InterfaceId { get { return 14; } }

        public override TU16 DefaultTimeOut { get { return 0; } }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                this.offset.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
                // UnPack writes straight into the field through out; when it throws, Parsed is set
                // to Failed and the exception is rethrown to the caller.
                Globals.UnPack<TiltOffset>(reader, out offset);
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
