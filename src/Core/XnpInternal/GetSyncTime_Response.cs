/*
 * Holds the GetSyncTime reply, function 113 on interface 1, whose only content is an array of
 * UnitSyncTime entries. ToBinaryStream writes the array. ParseBinaryStream unpacks one array in
 * the same layout and sets Parsed to Complete, or to Failed before rethrowing.
 */
namespace Brimeto.Core.XnpInternal
{
    using Brimeto.Types;
    using Brimeto.Types.Devices;
    using System;
    using System.ComponentModel;
    using System.IO;

    [Brimeto.Types.Response]
    internal class GetSyncTime_Response : DeviceResponse<GetSyncTime_Response>
    {
        public const byte Id = 113;

        //Response contents.
        private TArray<UnitSyncTime> unit;
        public GetSyncTime_Response()
        {
            // An empty array means a newly constructed response has contents to write.
            unit = new TArray<UnitSyncTime>();
        }

        public GetSyncTime_Response(TArray<UnitSyncTime> unit)
        {

            this.unit = unit;
        }


        /// <summary>
        /// The field is a TArray while the property is UnitSyncTime[], so get and set depend on
        /// conversions that TArray defines.
        /// </summary>
        public UnitSyncTime[] Unit
        {
            get { return unit; }
            set { unit = value; }
        }
        
        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        public override byte Func_Id
        {
            get { return 113; }
        }

        public override string Func_Name
        {
            get { return "GetSyncTime"; }
        }

        public override byte Func_InterfaceId
        {
            get { return 1; }
        }

        public override TU16 DefaultTimeOut
        {
            get { return 3; }
        }
        
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                unit.ToBinaryStream(writer);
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
                // Replaces the array with the one decoded from the stream.
                reader.UnPack(out unit);

                // Set parsed property to complete
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
