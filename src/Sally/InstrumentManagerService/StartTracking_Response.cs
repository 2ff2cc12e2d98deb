/*
 * Is the reply to request 3 on interface 48 and has no payload. Writing emits no bytes, and
 * parsing consumes none before setting Complete.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManagerService
{
    [Brimeto.Types.Response]
    internal class StartTracking_Response : Brimeto.Types.Devices.DeviceResponse<StartTracking_Response>
    {
        #region Constants

        /// <summary>
        /// Keep this equal to Func_Id and to StartTracking_Request.Id.
        /// </summary>
        public const byte Id = 3;

        #endregion Constants

        #region Fields
        #endregion Fields

        #region Constructors

        public StartTracking_Response()
        {
        }

        #endregion Constructors

        #region Properties

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        public override byte Func_Id { get { return 3; } }

        public override string Func_Name { get { return "StartTracking"; } }

        public override byte Func_InterfaceId { get { return 48; } }

        /// <summary>
        /// Zero, matching the request.
        /// </summary>
        public override Brimeto.Types.TU16 DefaultTimeOut { get { return (TU16)(ushort)0; } }

        #endregion Properties

        #region Methods

        public override void ToBinaryStream(BinaryWriter writer)
        {
            // Empty body. Any field added must also be read at the same position in
            // ParseBinaryStream.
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
                // The reader is left unchanged.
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
