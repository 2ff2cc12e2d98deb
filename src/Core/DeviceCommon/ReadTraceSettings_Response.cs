/*
 * Carries the reply to ReadTraceSettings, which is a list of TraceChannelSetting entries.
 * ToBinaryStream writes the list to a BinaryWriter, and ParseBinaryStream reads it back through
 * Globals.UnPack. It shares Id 220, the function name and interface Id 2 with
 * ReadTraceSettings_Request, which writes no payload, so this list is the whole body of the
 * exchange. Parsed ends at Complete only after the list has been read, and at Failed when reading
 * throws.
 */
namespace Brimeto.Core.DeviceCommon
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using Brimeto.Types;
    using Brimeto.Types.Devices;

    [Response]
    internal class ReadTraceSettings_Response : Brimeto.Types.Devices.DeviceResponse<ReadTraceSettings_Response>
    {
        /// <summary>
        /// The settings are held as a TArray, and the public property converts between it and a
        /// plain array in both directions by casting.
        /// </summary>
        private TArray<TraceChannelSetting> traceChannelSettingList;
        public const byte Id = 220;

        public ReadTraceSettings_Response()
        {
            // Starts as an empty list, so a response built for sending has a list to write even if
            // the property is never set.
            this.traceChannelSettingList = new TArray<TraceChannelSetting>();
        }

        public ReadTraceSettings_Response(TArray<TraceChannelSetting> traceChannelSettingList)
        {
            this.traceChannelSettingList = traceChannelSettingList;
        }

        public TraceChannelSetting[] TraceChannelSettingList
        {
            get { return (TraceChannelSetting[])traceChannelSettingList; }
            set { this.traceChannelSettingList = (TArray<TraceChannelSetting>)value; }
        }



        /// <summary>
        /// Gets the value that specifies whether it is internal or not
        /// </summary>
        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the functional Id
        /// </summary>
        public override byte Func_Id
        {
            get { return ReadTraceSettings_Response.Id; }
        }

        /// <summary>
        /// Gets the functional name
        /// </summary>
        public override string Func_Name
        {
            get { return "ReadTraceSettings"; }
        }

        /// <summary>
        /// Gets the interface Id
        /// </summary>
        public override byte Func_InterfaceId
        {
            get { return 2; }
        }

        /// <summary>
        /// Gets the default timeout
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            get { return (TU16)(ushort)2; }
        }


        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                this.traceChannelSettingList.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                // The out argument replaces the whole list with what was read. If UnPack throws,
                // the next line is skipped, Parsed is set to Failed, and the exception goes on to
                // the caller.
                Globals.UnPack(reader, out this.traceChannelSettingList);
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
