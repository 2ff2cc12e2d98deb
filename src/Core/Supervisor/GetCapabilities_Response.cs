/*
 * Older form of the capabilities reply, function 15 on interface 255, marked Obsolete so each use
 * raises a compiler warning. It holds detected capability lists and actual capabilities as TArray
 * fields; ToBinaryStream writes detected then actual and ParseBinaryStream reads them in that
 * order, so the two methods must stay in step. GetCapabilitiesV2_Response has the same layout with
 * V2 element types under function 30.
 */
namespace Brimeto.Core.Supervisor
{
    using System;
    using System.IO;
    using System.ComponentModel;
    using Brimeto.Types;
    using Brimeto.Types.Devices;
    using Brimeto.Core.CommonTypes;

    [Response()]
    [Obsolete]
    internal class GetCapabilities_Response : DeviceResponse<GetCapabilities_Response>
    {
        /// <summary>
        /// Both arrays start empty, so a response made by the parameterless constructor can be
        /// written before anything is assigned.
        /// </summary>
        public GetCapabilities_Response()
        {
            this.detectedCapabilities = new TArray<CapabilityList>();
            this.actualCapabilities = new TArray<Capability>();
        }

        /// <summary>
        /// Takes the two arrays as given; no null or length check is made.
        /// </summary>
        public GetCapabilities_Response(TArray<CapabilityList> detectedCapabilities, TArray<Capability> actualCapabilities)
        {
            this.detectedCapabilities = detectedCapabilities;
            this.actualCapabilities = actualCapabilities;
        }

        private TArray<CapabilityList> detectedCapabilities;
        /// <summary>
        /// The getter and setter convert between TArray and a plain array, so callers see
        /// CapabilityList[] while serialization keeps working on the TArray field.
        /// </summary>
        public CapabilityList[] DetectedCapabilities { get { return this.detectedCapabilities; } set { this.detectedCapabilities = value; } }

        private TArray<Capability> actualCapabilities;
        public Capability[] ActualCapabilities { get { return this.actualCapabilities; } set { this.actualCapabilities = value; } }

        /// <summary>
        /// True when message is only for internal TPL use.
        /// </summary>
        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        public const byte Id = 15;
        /// <summary>
        /// Function Id for GetCapabilities
        /// </summary>
        public override byte Func_Id { get { return 15; } }

        /// <summary>
        /// Function Name for GetCapabilities
        /// </summary>
        public override string Func_Name { get { return "GetCapabilities"; } }

        /// <summary>
        /// Function Interface Id for GetCapabilities
        /// </summary>
        public override byte Func_InterfaceId { get { return 255; } }

        /// <summary>
        /// The request default timeout in x100ms
        /// </summary>
        public override TU16 DefaultTimeOut { get { return 2; } }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                this.detectedCapabilities.ToBinaryStream(writer);
                this.actualCapabilities.ToBinaryStream(writer);
            }
            catch (Exception ex)
            {
                throw;
            }

        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {

                // Because UnPack takes the field by out, a normal return overwrites it, so the
                // empty arrays set in the constructor are replaced by the ones read from the
                // stream.
                Globals.UnPack(reader, out this.detectedCapabilities);

                Globals.UnPack(reader, out this.actualCapabilities);


                // Reached only once both arrays are read; an exception from either sets Failed and
                // is rethrown.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception ex)
            {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }

    }
}
