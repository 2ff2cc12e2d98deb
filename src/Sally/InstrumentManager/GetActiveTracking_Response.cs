/*
 * Reports tracking state as three values in a fixed order: the TBool IsActive, then the
 * TrackingRate, then the TrackingMode. ToBinaryStream and ParseBinaryStream walk the fields in
 * that same order. The first field goes through TBool's own serialization and Globals.UnPack, and
 * the two enums go through the shared enum writer and reader. Reordering either method without the
 * other would shift every later value.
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
    internal class GetActiveTracking_Response :
        DeviceResponse<GetActiveTracking_Response>
    {
        public GetActiveTracking_Response()
        {
            isActive = new TBool();
            outputRate = default(TrackingRate);
            // A new reply reports mode IdleAngles, which is set explicitly, while outputRate takes
            // its type's default value.
            mode = TrackingMode.IdleAngles;

        }

        public GetActiveTracking_Response(TBool isActive, TrackingRate outputRate, TrackingMode mode)
        {
            this.isActive = isActive;
            this.outputRate = outputRate;
            this.mode = mode;

        }

        public const byte Id = 34;

        private TBool isActive;
        private TrackingRate outputRate;
        private TrackingMode mode;

        public TBool IsActive
        {
            get { return this.isActive; }
            set { this.isActive = value; }
        }

        public TrackingRate OutputRate
        {
            get { return this.outputRate; }
            set { this.outputRate = value; }
        }

        public TrackingMode Mode
        {
            get { return this.mode; }
            set { this.mode = value; }
        }

        [DefaultValue(false)]
        public override Boolean IsInternal { get { return false; } }
        public override Byte Func_Id { get { return 34; } }
        public override String Func_Name { get { return "GetActiveTracking"; } }
        public override Byte Func_InterfaceId { get { return 14; } }

        public override TU16 DefaultTimeOut { get { return 0; } }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // For example, new GetActiveTracking_Response(a, r, TrackingMode.IdleAngles)
                // writes a's bytes first, then r, then IdleAngles, and the parser expects exactly
                // that sequence.
                this.isActive.ToBinaryStream(writer);
                CalrivoSerializeRoot.WriteEnum<TrackingRate>(this.outputRate, writer);
                CalrivoSerializeRoot.WriteEnum<TrackingMode>(this.mode, writer);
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
                Globals.UnPack<TBool>(reader, out this.isActive);
                // If this read or the next one throws, isActive has already been replaced, later
                // fields keep their old values, and Parsed becomes Failed before the exception
                // propagates.
                this.outputRate = (TrackingRate)CalrivoSerializeRoot.ReadEnum<TrackingRate>(reader);
                this.mode = (TrackingMode)CalrivoSerializeRoot.ReadEnum<TrackingMode>(reader);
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
