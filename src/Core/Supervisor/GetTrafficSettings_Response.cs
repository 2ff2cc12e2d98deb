/*
 * Holds the reply to GetTrafficSettings (function 13, interface 255): a list of TrafficLogEntry
 * values and nothing else. ToBinaryStream writes the list through TArray and ParseBinaryStream
 * reads it back with Globals.UnPack, so the payload is just that one array. The matching request,
 * GetTrafficSettings_Request, carries no fields.
 */
namespace Brimeto.Core.Supervisor
{
    using System;
    using System.IO;
    using System.ComponentModel;
    using Brimeto.Types;
    using Brimeto.Types.Devices;

    [Response()]
    internal class GetTrafficSettings_Response : DeviceResponse<GetTrafficSettings_Response>
    {
        public GetTrafficSettings_Response()
        {
            // Empty list by default, so the field is set before any serialize or parse call.
            this.trafficLogEntries = new TArray<TrafficLogEntry>();
        }

        public GetTrafficSettings_Response(TArray<TrafficLogEntry> trafficLogEntries)
        {
            this.trafficLogEntries = trafficLogEntries;
        }

        private TArray<TrafficLogEntry> trafficLogEntries;
        /// <summary>
        /// Exposed as a plain array; the get and set convert to and from the TArray field.
        /// </summary>
        public TrafficLogEntry[] TrafficLogEntries { get { return this.trafficLogEntries; } set { this.trafficLogEntries = value; } }

        /// <summary>
        /// True when message is only for internal TPL use.
        /// </summary>
        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        public const byte Id = 13;
        /// <summary>
        /// Function Id for GetTrafficSettings
        /// </summary>
        public override byte Func_Id { get { return 13; } }

        /// <summary>
        /// Function Name for GetTrafficSettings
        /// </summary>
        public override string Func_Name { get { return "GetTrafficSettings"; } }

        /// <summary>
        /// Function Interface Id for GetTrafficSettings
        /// </summary>
        public override byte Func_InterfaceId { get { return 255; } }

        /// <summary>
        /// The request default timeout in x100ms
        /// </summary>
        public override TU16 DefaultTimeOut { get { return 1; } }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                this.trafficLogEntries.ToBinaryStream(writer);
            }
            catch (Exception ex)
            {
                throw;
            }

        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {

                // The out argument replaces the default list with the entries read from the
                // stream.
                Globals.UnPack(reader, out this.trafficLogEntries);


                // Marked Complete only after the list was read in full; on an exception Parsed
                // becomes Failed and the exception is rethrown.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception ex)
            {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }

    }
}
