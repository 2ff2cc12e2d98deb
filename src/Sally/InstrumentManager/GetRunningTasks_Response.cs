/*
 * Returns the running tasks as a TArray of ImTaskType. The array serializes itself on write and is
 * rebuilt by Globals.UnPack on read, so this class writes no count or framing of its own. The
 * public property exposes the field as a plain ImTaskType[] through conversions between the two
 * types.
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
    internal class GetRunningTasks_Response :
        DeviceResponse<GetRunningTasks_Response>
    {
        public GetRunningTasks_Response()
        {
            // Starts with a new TArray, so ToBinaryStream has an object to serialize on a reply
            // that was never parsed.
            imTasks = new TArray<ImTaskType>();
        }

        public GetRunningTasks_Response(TArray<ImTaskType> imTasks)
        {
            this.imTasks = imTasks;
        }

        public const byte Id = 33;

        private TArray<ImTaskType> imTasks;

        /// <summary>
        /// Get and set go through conversions between TArray&lt;ImTaskType&gt; and ImTaskType[].
        /// Callers see an array, while the field keeps the TArray form used for the stream.
        /// </summary>
        public ImTaskType[] ImTasks
        {
            get { return this.imTasks; }
            set { this.imTasks = value; }
        }

        [DefaultValue(false)]
        public override Boolean IsInternal { get { return false; } }
        public override Byte Func_Id { get { return 33; } }
        public override String Func_Name { get { return "GetRunningTasks"; } }
        public override Byte Func_InterfaceId { get { return 14; } }

        public override TU16 DefaultTimeOut { get { return 0; } }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                this.imTasks.ToBinaryStream(writer);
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
                Globals.UnPack<TArray<ImTaskType>>(reader, out imTasks);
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
