/*
 * Sends two TD64 offsets, labelled Face1 and Face2, as the request for function 13 on interface
 * 22. Its reply, SetUserLaserFocusCalibration_Response, carries no data. The values come from the
 * two-argument constructor or the setters, and ToBinaryStream writes them in field order.
 * ParseBinaryStream reads them back in the same order, so the payload layout matches
 * GetUserLaserFocusCalibration_Response.
 */
using System;
using System.IO;
using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.ServoFocus
{

    [Request]
    internal class SetUserLaserFocusCalibration_Request : DeviceRequest<SetUserLaserFocusCalibration_Request>
    {
        private TD64 offsetFace1;
        private TD64 offsetFace2;
        public const byte Id = 13;

        #region Constructors

        public SetUserLaserFocusCalibration_Request()
        {
            offsetFace1 = new TD64();
            offsetFace2 = new TD64();

        }

        /// <summary>
        /// Takes both offsets as given; the parameterless constructor instead starts them as new
        /// TD64 values to be set later.
        /// </summary>
        public SetUserLaserFocusCalibration_Request(TD64 offsetFace1, TD64 offsetFace2)
        {
            this.offsetFace1 = offsetFace1;
            this.offsetFace2 = offsetFace2;

        }

        #endregion

        #region Accessors

        public TD64 OffsetFace1 { get { return offsetFace1; } set { offsetFace1 = value; } }
        public TD64 OffsetFace2 { get { return offsetFace2; } set { offsetFace2 = value; } }

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        public override Byte Func_Id { get { return Id; } }

        public override String Func_Name { get { return "SetUserLaserFocusCalibration"; } }

        public override Byte Func_InterfaceId { get { return 22; } }

        public override TU16 DefaultTimeOut { get { return (TU16)0; } }

        #endregion

        #region Methods

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Face1 goes first; reordering these two lines without reordering the UnPack calls
                // would swap the faces when the bytes are parsed.
                offsetFace1.ToBinaryStream(writer);
                offsetFace2.ToBinaryStream(writer);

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
                Globals.UnPack(reader, out offsetFace1);
                Globals.UnPack(reader, out offsetFace2);
                
                
                // Reached only when both UnPack calls return; a failure in either leaves Parsed as
                // Failed and rethrows.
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
