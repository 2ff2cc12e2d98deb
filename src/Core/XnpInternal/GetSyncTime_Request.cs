/*
 * Defines the GetSyncTime request, function 113 on interface 1, which has a default timeout of 3.
 * It has no payload: ToBinaryStream writes nothing, and ParseBinaryStream consumes no bytes and
 * only sets Parsed to Complete, or to Failed before rethrowing.
 */
namespace Brimeto.Core.XnpInternal
{
    using Brimeto.Types;
    using Brimeto.Types.Devices;
    using System;
    using System.ComponentModel;
    using System.IO;

    [Brimeto.Types.Request]
    internal class GetSyncTime_Request : DeviceRequest<GetSyncTime_Request>
    {
        /// <summary>
        /// Must match Func_Id and the 113 used by GetSyncTime_Response.
        /// </summary>
        public const byte Id = 113;

        public GetSyncTime_Request() { }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        public override byte Func_Id
        {
            get { return 113; }
        }

        public override string Func_Name
        {
            get { return "GetSyncTime"; }
        }

        public override byte Func_InterfaceId
        {
            get { return 1; }
        }

        public override TU16 DefaultTimeOut
        {
            // GetSyncTime_Response reports the same timeout of 3.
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
