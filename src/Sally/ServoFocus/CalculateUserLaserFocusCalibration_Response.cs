/*
 * Holds the one TD64 offset returned for function 15 on interface 22, matched by Id to
 * CalculateUserLaserFocusCalibration_Request. ToBinaryStream writes the offset, and
 * ParseBinaryStream reads it with Globals.UnPack. The layout is the same as
 * CalculateUserAutoFocusCalibration_Response, and only Id and Func_Name tell the two apart.
 */
using System;
using System.IO;
using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.ServoFocus
{

    [Response]
    internal class CalculateUserLaserFocusCalibration_Response : DeviceResponse<CalculateUserLaserFocusCalibration_Response>
    {
        private TD64 offset;
        public const byte Id = 15;

        #region Constructors

        public CalculateUserLaserFocusCalibration_Response()
        {
            offset = new TD64();

        }

        /// <summary>
        /// Takes the offset directly instead of reading it from a stream; the parameterless
        /// constructor starts it as a new TD64.
        /// </summary>
        public CalculateUserLaserFocusCalibration_Response(TD64 offset)
        {
            this.offset = offset;

        }

        #endregion

        #region Accessors

        public TD64 Offset { get { return offset; } set { offset = value; } }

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
            try
            {
                offset.ToBinaryStream(writer);

            }
            catch (Exception)
            {

                throw;
            }
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out offset);
                
                
                // Reached only after UnPack returns; any exception there sets Failed instead and
                // is rethrown to the caller.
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
