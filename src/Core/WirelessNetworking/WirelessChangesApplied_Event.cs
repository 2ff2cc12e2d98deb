/*
 * Describes WirelessChangesApplied, an event sent from the server with no payload, on function 1
 * of interface 253. ToBinaryStream writes nothing and ParseBinaryStream reads nothing. On receipt,
 * parsing only sets Parsed to Complete.
 */
namespace Brimeto.Core.WirelessNetworking
{
    using Brimeto.Types;
    using Brimeto.Types.Devices;
    using System;
    using System.ComponentModel;
    using System.IO;

    [Brimeto.Types.DeviceEvent]
    internal class WirelessChangesApplied_Event : DeviceEventFromServer<WirelessChangesApplied_Event>
    {
        /// <summary>
        /// Id repeats the value Func_Id returns, so keep the two equal if the function is
        /// renumbered.
        /// </summary>
        public const byte Id = 1;
        public WirelessChangesApplied_Event() {}

        public override byte Func_Id
        {
            get { return 1; }
        }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        public override string Func_Name
        {
            get { return "WirelessChangesApplied"; }
        }

        public override byte Func_InterfaceId
        {
            get { return 253; }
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
                // Failed is recorded before the exception is rethrown, so the parse outcome can
                // still be read after the exception leaves this method.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
