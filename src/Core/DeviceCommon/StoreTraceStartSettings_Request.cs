/*
 * Carries a list of TraceStoreStartSetting entries for StoreTraceStartSettings, held in the field
 * maskSetting; its response under Id 221 has no payload. The list is the whole body.
 * ToBinaryStream hands the writer to the TArray's own ToBinaryStream, and ParseBinaryStream fills
 * the field through Globals.UnPack. Parsed records Complete, or Failed when reading throws.
 */
namespace Brimeto.Core.DeviceCommon
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using Brimeto.Types;
    using Brimeto.Types.Devices;


    [Request]
    internal class StoreTraceStartSettings_Request : Brimeto.Types.Devices.DeviceRequest<StoreTraceStartSettings_Request>
    {
        /// <summary>
        /// The list goes out as one TArray, so the layout of its entries on the wire is decided by
        /// TArray, not by this class.
        /// </summary>
        private TArray<TraceStoreStartSetting> maskSetting;
        public const byte Id = 221;

        public StoreTraceStartSettings_Request()
        {
            // An empty list by default, so a request sent without setting MaskSetting carries no
            // entries.
            this.maskSetting = new TArray<TraceStoreStartSetting>();
        }

        public StoreTraceStartSettings_Request(TArray<TraceStoreStartSetting> maskSetting)
        {
            this.maskSetting = maskSetting;
        }

        /// <summary>
        /// Converts in both directions, through TArray's cast operators, between the array callers
        /// see and the TArray kept here.
        /// </summary>
        public TraceStoreStartSetting[] MaskSetting
        {
            get { return (TraceStoreStartSetting[])maskSetting; }
            set { this.maskSetting = (TArray<TraceStoreStartSetting>)value; }
        }



        /// <summary>
        /// Gets the value that specifies whether it is internal or not
        /// </summary>
        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the functional Id
        /// </summary>
        public override byte Func_Id
        {
            get { return StoreTraceStartSettings_Request.Id; }
        }

        /// <summary>
        /// Gets the functional name
        /// </summary>
        public override string Func_Name
        {
            get { return "StoreTraceStartSettings"; }
        }

        /// <summary>
        /// Gets the interface Id
        /// </summary>
        public override byte Func_InterfaceId
        {
            get { return 2; }
        }

        /// <summary>
        /// Gets the default timeout
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            get { return (TU16)(ushort)2; }
        }


        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                this.maskSetting.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                // Replaces maskSetting with the list read from the stream; Parsed is set to
                // Complete only after this returns.
                Globals.UnPack(reader, out this.maskSetting);
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
