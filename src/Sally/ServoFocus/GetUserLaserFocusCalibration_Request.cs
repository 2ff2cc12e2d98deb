/*
 * Builds the empty request for function 14 on interface 22. Neither method reads or writes a byte,
 * so the class gives only its identifiers and a parse status. Its reply,
 * GetUserLaserFocusCalibration_Response, shares Id 14 and carries two TD64 offsets.
 */
using System;
using System.IO;
using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.ServoFocus
{

    [Request]
    internal class GetUserLaserFocusCalibration_Request : DeviceRequest<GetUserLaserFocusCalibration_Request>
    {
        public const byte Id = 14;

        #region Constructors

        public GetUserLaserFocusCalibration_Request()
        {

        }

        #endregion

        #region Accessors


        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        public override Byte Func_Id { get { return Id; } }

        public override String Func_Name { get { return "GetUserLaserFocusCalibration"; } }

        public override Byte Func_InterfaceId { get { return 22; } }

        public override TU16 DefaultTimeOut { get { return (TU16)0; } }

        #endregion

        #region Methods

        /// <summary>
        /// Writes nothing because the request has no fields to send.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                
                // Set with no read, so parsing succeeds for any stream content.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        #endregion
    }
}
