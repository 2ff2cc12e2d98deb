/*
 * Sends request 1 on interface 50, named GetActiveBank, with no parameters. This uses interface 50
 * where the InstrumentManagerService messages use 48. Writing and parsing handle no bytes, and the
 * answer comes back in GetActiveBank_Response.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.Mx35
{
    [Brimeto.Types.Request]
    internal class GetActiveBank_Request : Brimeto.Types.Devices.DeviceRequest<GetActiveBank_Request>
    {
        #region Constants

        /// <summary>
        /// Matches Func_Id and GetActiveBank_Response.Id.
        /// </summary>
        public const byte Id = 1;

        #endregion Constants

        #region Constructors

        public GetActiveBank_Request()
        {
        }

        #endregion Constructors

        #region Properties

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        public override byte Func_Id { get { return 1; } }

        public override string Func_Name { get { return "GetActiveBank"; } }

        public override byte Func_InterfaceId { get { return 50; } }

        /// <summary>
        /// Zero, like the other requests and responses here.
        /// </summary>
        public override Brimeto.Types.TU16 DefaultTimeOut { get { return (TU16)(ushort)0; } }

        #endregion Properties

        #region Methods

        public override void ToBinaryStream(BinaryWriter writer)
        {
            // Nothing is written, because the request is identified by its ids alone.
            try
            {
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
                // Marks the request Complete without reading from the reader.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception ex)
            {
               Parsed =  ParsedStatus.Failed;
               throw;
            }
        }

        #endregion Methods
    }
}
