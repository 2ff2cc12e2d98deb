/*
 * Describes a request with no payload for function 15 on interface 22. Writing adds no bytes and
 * parsing reads none, so the object only supplies its identifiers and marks itself parsed. It
 * shares Id 15 with CalculateUserLaserFocusCalibration_Response, which returns one TD64 offset.
 */
using System;
using System.IO;
using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.ServoFocus
{

    [Request]
    internal class CalculateUserLaserFocusCalibration_Request : DeviceRequest<CalculateUserLaserFocusCalibration_Request>
    {
        public const byte Id = 15;

        #region Constructors

        public CalculateUserLaserFocusCalibration_Request()
        {

        }

        #endregion

        #region Accessors


        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        public override Byte Func_Id { get { return Id; } }

        public override String Func_Name { get { return "CalculateUserLaserFocusCalibration"; } }

        public override Byte Func_InterfaceId { get { return 22; } }

        public override TU16 DefaultTimeOut { get { return (TU16)0; } }

        #endregion

        #region Methods

        public override void ToBinaryStream(BinaryWriter writer)
        {
            
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                
                // With nothing to read, the status is set without touching the reader, so it
                // becomes Complete whatever the stream holds.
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
