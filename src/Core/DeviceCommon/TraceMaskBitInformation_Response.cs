/*
 * Carries the list of TraceBitInformation entries returned for TraceMaskBitInformation. It shares
 * Id 237, the name, interface Id 2 and timeout 2 with the request, which sends one TU16 channel.
 * The list is the whole body. ToBinaryStream delegates to the TArray, and ParseBinaryStream fills
 * the field through Globals.UnPack, leaving Parsed at Complete after a successful read or Failed
 * when the read throws.
 */
namespace Brimeto.Core.DeviceCommon
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using Brimeto.Types;
    using Brimeto.Types.Devices;

    [Response]
    internal class TraceMaskBitInformation_Response : Brimeto.Types.Devices.DeviceResponse<TraceMaskBitInformation_Response>
    {
        /// <summary>
        /// Held as a TArray and exposed as a plain array through BitDescriptionList.
        /// </summary>
        private TArray<TraceBitInformation> bitDescriptionList;
        public const byte Id = 237;

        public TraceMaskBitInformation_Response()
        {
            // Starts empty, so the response can be written even when no entries have been
            // assigned.
            this.bitDescriptionList = new TArray<TraceBitInformation>();
        }

        /// <summary>
        /// Uses the given TArray as the field value without checking it.
        /// </summary>
        public TraceMaskBitInformation_Response(TArray<TraceBitInformation> bitDescriptionList)
        {
            this.bitDescriptionList = bitDescriptionList;
        }

        public TraceBitInformation[] BitDescriptionList
        {
            get { return (TraceBitInformation[])bitDescriptionList; }
            // The setter converts the array back into a TArray, so ToBinaryStream always works
            // from the TArray form.
            set { this.bitDescriptionList = (TArray<TraceBitInformation>)value; }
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
            get { return TraceMaskBitInformation_Response.Id; }
        }

        /// <summary>
        /// Gets the functional name
        /// </summary>
        public override string Func_Name
        {
            get { return "TraceMaskBitInformation"; }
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
                this.bitDescriptionList.ToBinaryStream(writer);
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
                // Replaces bitDescriptionList with the list read, so once this succeeds, entries
                // from any earlier parse do not carry over.
                Globals.UnPack(reader, out this.bitDescriptionList);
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
