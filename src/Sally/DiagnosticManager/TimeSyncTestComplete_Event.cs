using System;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.DiagnosticManager
{
    [DeviceEvent]
    internal class TimeSyncTestComplete_Event : DeviceEventFromServer<TimeSyncTestComplete_Event>
    {
        public TimeSyncTestComplete_Event()
        {
            result = new TBool();
        }

        public TimeSyncTestComplete_Event(TBool result)
        {
            this.result = result;
        }

        TBool result;
        public TBool Result
        {
            get { return result; }
            set { result = value; }
        }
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
            get { return "TimeSyncTestComplete"; }
        }

        /// <summary>
        /// Id of the interface that declares this function
        /// </summary>
        public override byte Func_InterfaceId
        {
            get { return 26; }
        }

        /// <summary>
        /// Writes the function into a byte serialized stream
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                result.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// Parses the function parameters from a byte serialized stream
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack<TBool>(reader, out result);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        public const byte Id = 4;
    }


}
