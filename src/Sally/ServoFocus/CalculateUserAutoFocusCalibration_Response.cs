/*
 * Carries one TD64 offset as the reply payload for function 12 on interface 22, and moves it to
 * and from a binary stream. ToBinaryStream writes the offset, and ParseBinaryStream reads it back
 * through Globals.UnPack, so the two methods must keep the same field order. The Func_ properties
 * supply the identifiers that the DeviceResponse base type exposes.
 */
using System;
using System.IO;
using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.ServoFocus
{

    [Response]
    internal class CalculateUserAutoFocusCalibration_Response : DeviceResponse<CalculateUserAutoFocusCalibration_Response>
    {
        /// <summary>
        /// The parameterless constructor starts this as a new TD64, so it holds a value before any
        /// parse overwrites it.
        /// </summary>
        private TD64 offset;
        public const byte Id = 12;

        #region Constructors

        public CalculateUserAutoFocusCalibration_Response()
        {
            offset = new TD64();

        }

        public CalculateUserAutoFocusCalibration_Response(TD64 offset)
        {
            this.offset = offset;

        }

        #endregion

        #region Accessors

        public TD64 Offset { get { return offset; } set { offset = value; } }

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        public override Byte Func_Id { get { return Id; } }

        public override String Func_Name { get { return "CalculateUserAutoFocusCalibration"; } }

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
                // If UnPack throws, Parsed is set to Failed before the exception goes on, so
                // Complete is reached only after the offset was read.
                Globals.UnPack(reader, out offset);
                
                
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
