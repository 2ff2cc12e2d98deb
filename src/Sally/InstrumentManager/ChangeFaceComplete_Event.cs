/*
 * Defines device event 0x05 on interface 0x0E, which carries no payload, so its arrival is all it
 * reports. ToBinaryStream writes no bytes. ParseBinaryStream reads none and only sets Parsed to
 * Complete.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager
{
    /// <summary>
    /// [StyleCop.CSharp.ReadabilityRules.SA1649:FileHeaderMustContainSummary, StyleCop.CSharp.ReadabilityRules.SA1600:ElementsMustBeDocumented]
    /// </summary>
    [DeviceEvent]
    internal class ChangeFaceComplete_Event : DeviceEventFromServer<ChangeFaceComplete_Event>
    {
        public ChangeFaceComplete_Event()
        {
          
        }
    
        /// <summary>
        /// Hides the base Id. Func_Id returns this class's constant rather than the base one.
        /// Across the six events here, ids 0x01 to 0x06 are each used once on interface 0x0E.
        /// </summary>
        public new const byte Id = 0x05;

        public override byte Func_Id
        {
            get { return Id; }
        }

        /// <summary>
        /// The getter always returns false, so the value always equals the declared default.
        /// </summary>
        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        public override string Func_Name
        {
            get { return "ChangeFaceComplete"; }
        }

        public override byte Func_InterfaceId
        {
            get { return 0x0E; }
        }

        /// <summary>
        /// Leaving this body empty gives a zero-length payload, which matches a parse that consumes
        /// nothing.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
    
        }
        
        /// <summary>
        /// The reader is not touched, so its position stays where the caller left it.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Parsed = ParsedStatus.Complete;

            }
            catch (System.Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;                
            }
        }
    }
}
