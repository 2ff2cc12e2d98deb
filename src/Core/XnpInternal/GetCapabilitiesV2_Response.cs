/*
 * Holds the GetCapabilitiesV2 reply, function 116 on interface 1, whose only content is an array
 * of CapabilityV2 entries. ToBinaryStream writes that array. ParseBinaryStream unpacks one array
 * in the same layout and marks Parsed as Complete. On any exception it marks Parsed as Failed and
 * rethrows.
 */
namespace Brimeto.Core.XnpInternal
{
    using System;
    using System.ComponentModel;
    using System.IO;

    using Brimeto.Core.CommonTypes;
    using Brimeto.Types;
    using Brimeto.Types.Devices;

    [Brimeto.Types.Response]
    internal class GetCapabilitiesV2_Response : DeviceResponse<GetCapabilitiesV2_Response>
    {
        public const byte Id = 116;

        //Response contents.
        private TArray<CapabilityV2> capabilityArray;
        public GetCapabilitiesV2_Response()
        {
            // An empty array lets a newly constructed response serialize as an empty capability
            // list.
            capabilityArray = new TArray<CapabilityV2>();
        }

        public GetCapabilitiesV2_Response(TArray<CapabilityV2> capabilityArray)
        {

            this.capabilityArray = capabilityArray;
        }


        /// <summary>
        /// The field is a TArray but the property exposes CapabilityV2[], so get and set go through
        /// conversions defined on TArray.
        /// </summary>
        public CapabilityV2[] CapabilityArray
        {
            get { return capabilityArray; }
            set { capabilityArray = value; }
        }
        
        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        public override byte Func_Id
        {
            get { return 116; }
        }

        public override string Func_Name
        {
            get { return "GetCapabilitiesV2"; }
        }

        public override byte Func_InterfaceId
        {
            get { return 1; }
        }

        public override TU16 DefaultTimeOut
        {
            get { return 2; }
        }
        
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                capabilityArray.ToBinaryStream(writer);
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
                // Replaces the whole array with the decoded one; if decoding throws, the catch
                // below records Failed.
                reader.UnPack(out capabilityArray);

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
