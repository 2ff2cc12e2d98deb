/*
 * Carries the single TU32 value that answers SendLocallyStoredTrace. It shares Id 218, the name,
 * interface Id 2 and the timeout of 100 with the request. ToBinaryStream writes that one value,
 * and ParseBinaryStream reads it back with Globals.UnPack. Parsed becomes Complete on success, or
 * Failed before the exception is rethrown when the read throws.
 */
namespace Brimeto.Core.DeviceCommon
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using Brimeto.Types;
    using Brimeto.Types.Devices;

    [Response]
    internal class SendLocallyStoredTrace_Response : Brimeto.Types.Devices.DeviceResponse<SendLocallyStoredTrace_Response>
    {
        /// <summary>
        /// The only payload field, so its wire form comes entirely from TU32's own ToBinaryStream
        /// and from Globals.UnPack.
        /// </summary>
        private TU32 numberOfTraceEvents;
        public const byte Id = 218;

        public SendLocallyStoredTrace_Response()
        {
            // A fresh TU32, so a response built for sending always has a value to write.
            this.numberOfTraceEvents = new TU32();
        }

        public SendLocallyStoredTrace_Response(TU32 numberOfTraceEvents)
        {
            this.numberOfTraceEvents = numberOfTraceEvents;
        }

        public TU32 NumberOfTraceEvents
        {
            get { return numberOfTraceEvents; }
            set { this.numberOfTraceEvents = value; }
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
            get { return SendLocallyStoredTrace_Response.Id; }
        }

        /// <summary>
        /// Gets the functional name
        /// </summary>
        public override string Func_Name
        {
            get { return "SendLocallyStoredTrace"; }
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
            get { return (TU16)(ushort)100; }
        }


        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                this.numberOfTraceEvents.ToBinaryStream(writer);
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
                // If this read throws, the Complete assignment is skipped and Parsed is set to
                // Failed instead.
                Globals.UnPack(reader, out this.numberOfTraceEvents);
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
