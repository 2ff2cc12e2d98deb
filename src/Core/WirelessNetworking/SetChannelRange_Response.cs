/*
 * Empty acknowledgment for SetChannelRange_Request, sharing its Id 6, name and interface number.
 * Neither serialization method moves any bytes.
 */
#pragma warning disable 1591

using System;
namespace Brimeto.Core.WirelessNetworking {
    using Brimeto.Types;
    using Brimeto.Types.Devices;
    [Response()]
    internal class SetChannelRange_Response : DeviceResponse<SetChannelRange_Response> {
        
        /// <summary>
        /// Kept equal to SetChannelRange_Request.Id; the two classes declare the value
        /// independently.
        /// </summary>
        public const byte Id = 6;
        
        public SetChannelRange_Response() {
        }
        
        #region Call Constants
        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal {
            get {
                return false;
            }
        }
        #region FUNCTION CAPABILITIES
        public override byte Func_Id {
            get {
                return Id;
            }
        }
        public override string Func_Name {
            get {
                return "SetChannelRange";
            }
        }
        public override byte Func_InterfaceId {
            get {
                return 253;
            }
        }
        public override TU16 DefaultTimeOut {
            get {
                return 2;
            }
        }
        #endregion
        #endregion
        #region Serialization/Deserialization
        
        /// <summary>
        /// The reply has no body, so the channel range is not echoed back; GetChannelRange_Request
        /// is the call that reads it.
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer) {
        }
        
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count) {
            try {
                // Only the status changes; the reader's position stays where it was.
                Parsed = ParsedStatus.Complete;
            }
            catch (System.Exception) {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion
    }
}
#pragma warning restore 1591
