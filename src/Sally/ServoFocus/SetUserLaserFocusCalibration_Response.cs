/*
 * Represents the empty reply for function 13 on interface 22, matched by Id to
 * SetUserLaserFocusCalibration_Request. No bytes are written or read, so a received reply carries
 * nothing beyond its identifiers and parse status.
 */
using System;
using System.IO;
using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.ServoFocus
{

    [Response]
    internal class SetUserLaserFocusCalibration_Response : DeviceResponse<SetUserLaserFocusCalibration_Response>
    {
        public const byte Id = 13;

        #region Constructors

        public SetUserLaserFocusCalibration_Response()
        {

        }

        #endregion

        #region Accessors


        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        public override Byte Func_Id { get { return Id; } }

        public override String Func_Name { get { return "SetUserLaserFocusCalibration"; } }

        public override Byte Func_InterfaceId { get { return 22; } }

        public override TU16 DefaultTimeOut { get { return (TU16)0; } }

        #endregion

        #region Methods

        /// <summary>
        /// Writes nothing, matching ParseBinaryStream, which reads nothing back.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                
                // Set without reading, so any call with a reader marks the reply Complete.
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
