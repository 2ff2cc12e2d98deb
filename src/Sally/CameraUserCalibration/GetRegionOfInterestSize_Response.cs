/*
 * Response on interface 54 with function Id 4 carrying two TU16 values, width then height, as the
 * answer to GetRegionOfInterestSize_Request. ToBinaryStream emits width before height.
 * ParseBinaryStream unpacks both through Globals.UnPack in that same order and sets Parsed to
 * Complete after both. The parameterless constructor starts both as new TU16 values.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraUserCalibration
{
    [Response]
    internal class GetRegionOfInterestSize_Response : DeviceResponse<GetRegionOfInterestSize_Response>
    {
        #region Variables
        private TU16 width;
        private TU16 height;
        public const byte Id = 4;
        #endregion

        #region Default constructor
        public GetRegionOfInterestSize_Response()
        {
            width = new TU16();
            height = new TU16();
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Stores both values as given. No range or zero check applies, so a zero width or height
        /// passes through unchanged.
        /// </summary>
        public GetRegionOfInterestSize_Response(TU16 width, TU16 height)
        {
            this.width = width;
            this.height = height;
        }
        #endregion

        #region Properties
        public TU16 Width
        {
            get { return width; }
            set { width = value; }
        }
        public TU16 Height
        {
            get { return height; }
            set { height = value; }
        }

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        public override byte Func_Id { get { return Id; } }

        public override string Func_Name { get { return "GetRegionOfInterestSize"; } }

        public override byte Func_InterfaceId { get { return 54; } }

        public override TU16 DefaultTimeOut { get { return 0; } }
        #endregion

        #region Binary Serialization
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Width must stay first. Both fields are TU16, so swapping these writes without
                // swapping the reads would exchange the dimensions with no error.
                width.ToBinaryStream(writer);
                height.ToBinaryStream(writer);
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
                // Reads width then height, matching the write order above. count is not used.
                Globals.UnPack(reader, out width);
                Globals.UnPack(reader, out height);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Parsed goes to Failed before the rethrow. If the height read fails, width
                // already holds its newly read value.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion
    }
}
