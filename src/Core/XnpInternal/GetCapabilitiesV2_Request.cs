/*
 * Defines the GetCapabilitiesV2 request, function 116 on interface 1, which has a default timeout
 * of 2. It sends no payload: ToBinaryStream writes nothing, and ParseBinaryStream reads nothing
 * and only sets Parsed to Complete, or to Failed before rethrowing.
 */
namespace Brimeto.Core.XnpInternal
{
    using System;
    using System.ComponentModel;
    using System.IO;

    using Brimeto.Core.CommonTypes;
    using Brimeto.Types;
    using Brimeto.Types.Devices;

    [Brimeto.Types.Request]
    internal class GetCapabilitiesV2_Request : DeviceRequest<GetCapabilitiesV2_Request>
    {
        /// <summary>
        /// Id must stay equal to Func_Id, and both share the number 116 with
        /// GetCapabilitiesV2_Response.
        /// </summary>
        public const byte Id = 116;
        public GetCapabilitiesV2_Request() {}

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
            // GetCapabilitiesV2_Response reports the same timeout of 2.
            get { return 2; }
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
