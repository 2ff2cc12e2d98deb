/*
 * Defines the WirelessScan request, which is marked Obsolete and runs on function 1 of interface
 * 253. It carries no payload: ToBinaryStream writes nothing, and ParseBinaryStream reads no bytes
 * and only sets Parsed to Complete.
 */
namespace Brimeto.Core.WirelessNetworking
{
    using System;
    using System.ComponentModel;
    using System.IO;

    using Brimeto.Core.CommonTypes;
    using Brimeto.Types;
    using Brimeto.Types.Devices;

    [System.Obsolete]
    [Brimeto.Types.Request]
    internal class WirelessScan_Request : DeviceRequest<WirelessScan_Request>
    {
        /// <summary>
        /// Matches Func_Id; WirelessChangesApplied_Event uses the same number 1 on the same
        /// interface 253.
        /// </summary>
        public const byte Id = 1;
        public WirelessScan_Request() {}

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        public override byte Func_Id
        {
            get { return 1; }
        }

        public override string Func_Name
        {
            get { return "WirelessScan"; }
        }

        public override byte Func_InterfaceId
        {
            get { return 253; }
        }

        public override TU16 DefaultTimeOut
        {
            // The timeout of 12 is the same value WirelessScan_Response reports, so change both
            // together.
            get { return 12; }
        }
        
        public override void ToBinaryStream(BinaryWriter writer)
        { }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {

                // Set parsed property to complete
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
