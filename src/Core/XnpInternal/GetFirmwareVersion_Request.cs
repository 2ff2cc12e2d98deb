/*
 * Defines the GetFirmwareVersion request, function 114 on interface 1, which has a default timeout
 * of 3. It carries no payload: ToBinaryStream writes nothing, and ParseBinaryStream reads no bytes
 * and only sets Parsed to Complete.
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
    internal class GetFirmwareVersion_Request : DeviceRequest<GetFirmwareVersion_Request>
    {
        /// <summary>
        /// Keep this equal to Func_Id and to the 114 used by GetFirmwareVersion_Response.
        /// </summary>
        public const byte Id = 114;
        public GetFirmwareVersion_Request() {}

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        public override byte Func_Id
        {
            get { return 114; }
        }

        public override string Func_Name
        {
            get { return "GetFirmwareVersion"; }
        }

        public override byte Func_InterfaceId
        {
            get { return 1; }
        }

        public override TU16 DefaultTimeOut
        {
            // GetFirmwareVersion_Response reports the same timeout of 3.
            get { return 3; }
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
