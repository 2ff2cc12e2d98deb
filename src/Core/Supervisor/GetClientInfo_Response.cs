/*
 * Returns the result of GetClientInfo (function 11, interface 255) as one array of ClientInfo
 * entries. The whole payload is that TArray: ToBinaryStream hands the writer to it and
 * ParseBinaryStream rebuilds it with Globals.UnPack. The Clients property presents the array to
 * callers as ClientInfo[].
 */
namespace Brimeto.Core.Supervisor
{
    using System;
    using System.IO;
    using System.ComponentModel;
    using Brimeto.Types;
    using Brimeto.Types.Devices;

    [Response()]
    internal class GetClientInfo_Response : DeviceResponse<GetClientInfo_Response>
    {
        public GetClientInfo_Response()
        {
            // Starts with an empty array, so Clients and ToBinaryStream have a value to work on
            // before any parse.
            this.clients = new TArray<ClientInfo>();
        }

        public GetClientInfo_Response(TArray<ClientInfo> clients)
        {
            this.clients = clients;
        }

        private TArray<ClientInfo> clients;
        /// <summary>
        /// Reading or setting this converts between the TArray field and a plain array.
        /// </summary>
        public ClientInfo[] Clients { get { return this.clients; } set { this.clients = value; } }

        /// <summary>
        /// True when message is only for internal TPL use.
        /// </summary>
        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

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
                this.clients.ToBinaryStream(writer);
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

                // Replaces the field on success; if the read throws, Parsed becomes Failed and the
                // exception reaches the caller.
                Globals.UnPack(reader, out this.clients);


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
