/*
 * Holds the two TD64 offsets, labelled Face1 and Face2, returned for function 14 on interface 22,
 * and serializes them in a fixed order. ToBinaryStream writes offsetFace1 then offsetFace2, and
 * ParseBinaryStream reads them in that same order, so swapping either pair would exchange the
 * faces in the bytes. The two-field layout matches SetUserLaserFocusCalibration_Request.
 */
using System;
using System.IO;
using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.ServoFocus
{

    [Response]
    internal class GetUserLaserFocusCalibration_Response : DeviceResponse<GetUserLaserFocusCalibration_Response>
    {
        private TD64 offsetFace1;
        private TD64 offsetFace2;
        public const byte Id = 14;

        #region Constructors

        public GetUserLaserFocusCalibration_Response()
        {
            // Both offsets start as new TD64 values, so the accessors return a value before any
            // parse.
            offsetFace1 = new TD64();
            offsetFace2 = new TD64();

        }

        public GetUserLaserFocusCalibration_Response(TD64 offsetFace1, TD64 offsetFace2)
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

        public override String Func_Name { get { return "GetUserLaserFocusCalibration"; } }

        public override Byte Func_InterfaceId { get { return 22; } }

        public override TU16 DefaultTimeOut { get { return (TU16)0; } }

        #endregion

        #region Methods

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                offsetFace1.ToBinaryStream(writer);
                // Written second; ParseBinaryStream must unpack offsetFace2 after offsetFace1 to
                // read it back correctly.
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
                // If this first read throws, offsetFace2 is not read, and Parsed is set to Failed
                // before the rethrow.
                Globals.UnPack(reader, out offsetFace1);
                Globals.UnPack(reader, out offsetFace2);
                
                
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
