using System;
using System.Linq;
using Brimeto.Types;
using Brimeto.Types.Devices;
using Brimeto.Core.CommonTypes;

namespace Brimeto.Sally.Deflection
{
    [DeviceEvent]
    internal class EnterStatic_Event : DeviceEventFromServer<EnterStatic_Event>
    {
        public EnterStatic_Event()
        { }

        /// <summary>
        /// Id of the function
        /// </summary>
        public override byte Func_Id
        {
            get { return Id; }
        }

        /// <summary>
        /// States if this is a function handled only by Strategies, and not externally
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }


        /// <summary>
        /// Name of the function
        /// </summary>
        public override string Func_Name
        {
            get { return "EnterStatic"; }
        }

        /// <summary>
        /// Id of the interface that declares this function
        /// </summary>
        public override byte Func_InterfaceId
        {
            get { return 17; }
        }

        /// <summary>
        /// Writes the function into a byte serialized stream
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        { }


        /// <summary>
        /// Parses the function parameters from a byte serialized stream
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                Parsed = ParsedStatus.Complete;

            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        public const byte Id = 1;
    }


}
