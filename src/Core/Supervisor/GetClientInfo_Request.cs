/*
 * Asks for client information (function 11, interface 255) for one 16-bit client address, the only
 * field this request carries. ToBinaryStream writes that address and ParseBinaryStream reads it
 * back, so the same class serves both the side that builds the request and the side that decodes
 * it. Its reply is GetClientInfo_Response, which has the same Id of 11.
 */
namespace Brimeto.Core.Supervisor
{
    using System;
    using System.IO;
    using System.ComponentModel;
    using Brimeto.Types;
    using Brimeto.Types.Devices;

    [Request()]
    internal class GetClientInfo_Request : DeviceRequest<GetClientInfo_Request>
    {
        /// <summary>
        /// The address defaults to a new TU16, so the request can be serialized without a value
        /// being set.
        /// </summary>
        public GetClientInfo_Request()
        {
            this.clientAddress = new TU16();
        }

        public GetClientInfo_Request(TU16 clientAddress)
        {
            this.clientAddress = clientAddress;
        }

        private TU16 clientAddress;
        public TU16 ClientAddress { get { return this.clientAddress; } set { this.clientAddress = value; } }

        /// <summary>
        /// True when message is only for internal TPL use.
        /// </summary>
        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        /// <summary>
        /// Same value as Func_Id below and as GetClientInfo_Response.Id; changing one without the
        /// others leaves them out of step.
        /// </summary>
        public const byte Id = 11;
        /// <summary>
        /// Function Id for GetClientInfo
        /// </summary>
        public override byte Func_Id { get { return 11; } }

        /// <summary>
        /// Function Name for GetClientInfo
        /// </summary>
        public override string Func_Name { get { return "GetClientInfo"; } }

        /// <summary>
        /// Function Interface Id for GetClientInfo
        /// </summary>
        public override byte Func_InterfaceId { get { return 255; } }

        /// <summary>
        /// The request default timeout in x100ms
        /// </summary>
        public override TU16 DefaultTimeOut { get { return 3; } }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                this.clientAddress.ToBinaryStream(writer);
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

                // Fills the address from the stream; if the read throws, the request is marked
                // Failed below and the exception is rethrown.
                Globals.UnPack(reader, out this.clientAddress);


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
