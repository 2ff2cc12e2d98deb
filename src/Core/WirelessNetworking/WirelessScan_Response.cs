/*
 * Holds the WirelessScan reply, which is marked Obsolete and runs on function 1 of interface 253;
 * its only content is an array of WirelessNetworkId entries. ToBinaryStream writes that array.
 * ParseBinaryStream unpacks one array in the same layout, then sets Parsed to Complete, or to
 * Failed before rethrowing.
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
    [Brimeto.Types.Response]
    internal class WirelessScan_Response : DeviceResponse<WirelessScan_Response>
    {
        public const byte Id = 1;

        //Response contents.
        private TArray<WirelessNetworkId> ssids;
        public WirelessScan_Response()
        {
            // Starting with an empty array gives a newly constructed response valid contents to
            // write.
            ssids = new TArray<WirelessNetworkId>();
        }

        public WirelessScan_Response(TArray<WirelessNetworkId> ssids)
        {

            this.ssids = ssids;
        }


        /// <summary>
        /// The property is exposed as a plain array while the field is a TArray, so both get and
        /// set depend on conversions between the two types that TArray defines.
        /// </summary>
        public WirelessNetworkId[] Ssids
        {
            get { return ssids; }
            set { ssids = value; }
        }
        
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
            get { return 12; }
        }
        
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                ssids.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // UnPack replaces the whole field with the array decoded from the stream, in the
                // same layout that ToBinaryStream writes.
                reader.UnPack(out ssids);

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
