/*
 * Carries the reply to GetCapabilitiesV2 (function 30, interface 255) as two arrays, the detected
 * capability lists and the actual capabilities. Each array serializes itself through TArray,
 * detected first and actual second, and ParseBinaryStream unpacks them in that order, so swapping
 * either pair would shift every byte after the first array. GetCapabilities_Response has the same
 * shape with CapabilityList and Capability elements under function 15, but this class is not
 * marked Obsolete.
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
    internal class GetCapabilitiesV2_Response : DeviceResponse<GetCapabilitiesV2_Response>
    {
        public GetCapabilitiesV2_Response()
        {
            // Empty arrays rather than null, so each field holds an array before any serialize or
            // parse call.
            this.detectedCapabilities = new TArray<CapabilityListV2>();
            this.actualCapabilities = new TArray<CapabilityV2>();
        }

        public GetCapabilitiesV2_Response(TArray<CapabilityListV2> detectedCapabilities, TArray<CapabilityV2> actualCapabilities)
        {
            this.detectedCapabilities = detectedCapabilities;
            this.actualCapabilities = actualCapabilities;
        }

        private TArray<CapabilityListV2> detectedCapabilities;
        /// <summary>
        /// The property exposes a plain array while the field is a TArray; the get and set rely on
        /// conversions between the two types, so callers never handle TArray directly.
        /// </summary>
        public CapabilityListV2[] DetectedCapabilities { get { return this.detectedCapabilities; } set { this.detectedCapabilities = value; } }

        private TArray<CapabilityV2> actualCapabilities;
        public CapabilityV2[] ActualCapabilities { get { return this.actualCapabilities; } set { this.actualCapabilities = value; } }

        /// <summary>
        /// True when message is only for internal TPL use.
        /// </summary>
        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        public const byte Id = 30;
        /// <summary>
        /// Function Id for GetCapabilitiesV2
        /// </summary>
        public override byte Func_Id { get { return 30; } }

        /// <summary>
        /// Function Name for GetCapabilitiesV2
        /// </summary>
        public override string Func_Name { get { return "GetCapabilitiesV2"; } }

        /// <summary>
        /// Function Interface Id for GetCapabilitiesV2
        /// </summary>
        public override byte Func_InterfaceId { get { return 255; } }

        /// <summary>
        /// The request default timeout in x100ms
        /// </summary>
        public override TU16 DefaultTimeOut { get { return 3; } }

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

                // UnPack takes the field by out, so on a normal return it replaces the field with
                // what was read and the arrays from the constructor are dropped.
                Globals.UnPack(reader, out this.detectedCapabilities);

                Globals.UnPack(reader, out this.actualCapabilities);


                // Set only after both arrays were read; a failure in either marks the message
                // Failed and the exception goes on to the caller.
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
