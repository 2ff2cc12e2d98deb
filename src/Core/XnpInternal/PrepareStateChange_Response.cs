/*
 * Defines the PrepareStateChange reply, function 117 on interface 1, which has a default timeout
 * of 30. It carries no payload: ToBinaryStream writes nothing, and ParseBinaryStream reads nothing
 * and only sets Parsed to Complete, or to Failed before rethrowing.
 */
namespace Brimeto.Core.XnpInternal
{
    using Brimeto.Types;
    using Brimeto.Types.Devices;
    using System;
    using System.ComponentModel;
    using System.IO;

    [Brimeto.Types.Response]
    internal class PrepareStateChange_Response : DeviceResponse<PrepareStateChange_Response>
    {
        /// <summary>
        /// Must stay equal to Func_Id and to the 117 used by PrepareStateChange_Request.
        /// </summary>
        public const byte Id = 117;

        public PrepareStateChange_Response() { }
        
        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        public override byte Func_Id
        {
            get { return 117; }
        }

        public override string Func_Name
        {
            get { return "PrepareStateChange"; }
        }

        public override byte Func_InterfaceId
        {
            get { return 1; }
        }

        public override TU16 DefaultTimeOut
        {
            get { return 30; }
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
                // Records Failed before rethrowing so the status is still visible after the
                // exception leaves this method.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
