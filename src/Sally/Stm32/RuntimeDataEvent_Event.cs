/*
 * Carries a snapshot of fourteen runtime counters as an event sent from server to client. The
 * counters come in through either constructor or the properties. ToBinaryStream writes them in one
 * fixed order, and ParseBinaryStream reads them back through Globals.UnPack in that same order, so
 * the two lists must change together. Parsed tells the caller whether a read got through every
 * field. Thirteen fields are TU32 and one, idleRate, is TD32.
 */
using System;
using System.ComponentModel;
using System.IO;

using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.Stm32
{
    /// <summary>
    /// Event from Server to Client.
    /// </summary>
    [DeviceEvent]
    internal class RuntimeDataEvent_Event : DeviceEventFromServer<RuntimeDataEvent_Event>
    {
        // Constructors for the type.

        public RuntimeDataEvent_Event()
        {
            // Gives each of the fourteen fields a freshly constructed default value, so an event
            // built this way has every field set before a property assignment or a parse replaces
            // it.
            this.msp = new TU32();
            this.psp = new TU32();
            this.heapSize = new TU32();
            this.heapCurrentAllocatedSize = new TU32();
            this.heapMaxAllocatedSize = new TU32();
            this.heapCurrentAllocatedCnt = new TU32();
            this.heapMaxAllocatedCnt = new TU32();
            this.simpleMsgCurrentCnt = new TU32();
            this.simpleMsgMaxCnt = new TU32();
            this.stdMsgCurrentCnt = new TU32();
            this.stdMsgMaxCnt = new TU32();
            // idleRate is the only TD32 among the fields, and its type decides how it is written
            // and read; the other fields all share the TU32 handling.
            this.idleRate = new TD32();
            this.timersCurrentCnt = new TU32();
            this.timersMaxCnt = new TU32();
        }

        /// <summary>
        /// Stores each argument as given, with no checks. The parameter order matches the order
        /// ToBinaryStream writes and ParseBinaryStream reads, with idleRate twelfth. Because
        /// thirteen parameters share one type, swapped arguments still compile and silently land in
        /// the wrong fields.
        /// </summary>
        public RuntimeDataEvent_Event(
            TU32 msp, 
            TU32 psp, 
            TU32 heapSize, 
            TU32 heapCurrentAllocatedSize, 
            TU32 heapMaxAllocatedSize, 
            TU32 heapCurrentAllocatedCnt, 
            TU32 heapMaxAllocatedCnt, 
            TU32 simpleMsgCurrentCnt, 
            TU32 simpleMsgMaxCnt, 
            TU32 stdMsgCurrentCnt, 
            TU32 stdMsgMaxCnt, 
            TD32 idleRate, 
            TU32 timersCurrentCnt, 
            TU32 timersMaxCnt)
        {
            this.msp = msp;
            this.psp = psp;
            this.heapSize = heapSize;
            this.heapCurrentAllocatedSize = heapCurrentAllocatedSize;
            this.heapMaxAllocatedSize = heapMaxAllocatedSize;
            this.heapCurrentAllocatedCnt = heapCurrentAllocatedCnt;
            this.heapMaxAllocatedCnt = heapMaxAllocatedCnt;
            this.simpleMsgCurrentCnt = simpleMsgCurrentCnt;
            this.simpleMsgMaxCnt = simpleMsgMaxCnt;
            this.stdMsgCurrentCnt = stdMsgCurrentCnt;
            this.stdMsgMaxCnt = stdMsgMaxCnt;
            this.idleRate = idleRate;
            this.timersCurrentCnt = timersCurrentCnt;
            this.timersMaxCnt = timersMaxCnt;
        }

        // Properties of the type.

        private TU32 msp;
        public TU32 Msp
        {
            get
            {
                return this.msp;
            }
            set
            {
                this.msp = value;
            }
        }

        private TU32 psp;
        public TU32 Psp
        {
            get
            {
                return this.psp;
            }
            set
            {
                this.psp = value;
            }
        }

        private TU32 heapSize;
        public TU32 HeapSize
        {
            get
            {
                return this.heapSize;
            }
            set
            {
                this.heapSize = value;
            }
        }

        private TU32 heapCurrentAllocatedSize;
        public TU32 HeapCurrentAllocatedSize
        {
            get
            {
                return this.heapCurrentAllocatedSize;
            }
            set
            {
                this.heapCurrentAllocatedSize = value;
            }
        }

        private TU32 heapMaxAllocatedSize;
        public TU32 HeapMaxAllocatedSize
        {
            get
            {
                return this.heapMaxAllocatedSize;
            }
            set
            {
                this.heapMaxAllocatedSize = value;
            }
        }

        private TU32 heapCurrentAllocatedCnt;
        public TU32 HeapCurrentAllocatedCnt
        {
            get
            {
                return this.heapCurrentAllocatedCnt;
            }
            set
            {
                this.heapCurrentAllocatedCnt = value;
            }
        }

        private TU32 heapMaxAllocatedCnt;
        public TU32 HeapMaxAllocatedCnt
        {
            get
            {
                return this.heapMaxAllocatedCnt;
            }
            set
            {
                this.heapMaxAllocatedCnt = value;
            }
        }

        private TU32 simpleMsgCurrentCnt;
        public TU32 SimpleMsgCurrentCnt
        {
            get
            {
                return this.simpleMsgCurrentCnt;
            }
            set
            {
                this.simpleMsgCurrentCnt = value;
            }
        }

        private TU32 simpleMsgMaxCnt;
        public TU32 SimpleMsgMaxCnt
        {
            get
            {
                return this.simpleMsgMaxCnt;
            }
            set
            {
                this.simpleMsgMaxCnt = value;
            }
        }

        private TU32 stdMsgCurrentCnt;
        public TU32 StdMsgCurrentCnt
        {
            get
            {
                return this.stdMsgCurrentCnt;
            }
            set
            {
                this.stdMsgCurrentCnt = value;
            }
        }

        private TU32 stdMsgMaxCnt;
        public TU32 StdMsgMaxCnt
        {
            get
            {
                return this.stdMsgMaxCnt;
            }
            set
            {
                this.stdMsgMaxCnt = value;
            }
        }

        private TD32 idleRate;
        public TD32 IdleRate
        {
            get
            {
                return this.idleRate;
            }
            set
            {
                this.idleRate = value;
            }
        }

        private TU32 timersCurrentCnt;
        public TU32 TimersCurrentCnt
        {
            get
            {
                return this.timersCurrentCnt;
            }
            set
            {
                this.timersCurrentCnt = value;
            }
        }

        private TU32 timersMaxCnt;
        public TU32 TimersMaxCnt
        {
            get
            {
                return this.timersMaxCnt;
            }
            set
            {
                this.timersMaxCnt = value;
            }
        }



        /// <summary>
        /// Function Identifier.
        /// </summary>
        public const byte Id = 0x01;
        /// <summary>
        /// Returns Id, 0x01. SetRuntimeDataEventRate_Request and SetRuntimeDataEventRate_Response
        /// use the same 0x01 on the same interface 19, so this identifier and interface together do
        /// not tell the event apart from them.
        /// </summary>
        public override byte Func_Id
        {
            get
            {
                return Id;
            }
        }


        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {
                return false;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "RuntimeDataEvent";
            }
        }

        /// <summary>
        /// Interface 19 is shared by every Stm32 message here. Unlike those requests and responses,
        /// this event overrides no DefaultTimeOut, so it inherits whatever the base class provides.
        /// </summary>
        public override byte Func_InterfaceId
        {
            get
            {
                return 19;
            }
        }

        /// <summary>
        /// This is the override of the default ToBinaryStream() function used as part
        /// of the serialization process for supporting interface API.
        /// </summary>
        /// <param name="writer">
        /// The binary writer to which the output is streamed.
        /// </param>
        /// <returns>
        /// None
        /// </returns>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            // Each field serializes itself onto the same writer, in the same order
            // ParseBinaryStream expects. If one field throws, the fields before it are already in
            // the writer's output.
            try
            {
                this.msp.ToBinaryStream(writer);
                this.psp.ToBinaryStream(writer);
                this.heapSize.ToBinaryStream(writer);
                this.heapCurrentAllocatedSize.ToBinaryStream(writer);
                this.heapMaxAllocatedSize.ToBinaryStream(writer);
                this.heapCurrentAllocatedCnt.ToBinaryStream(writer);
                this.heapMaxAllocatedCnt.ToBinaryStream(writer);
                this.simpleMsgCurrentCnt.ToBinaryStream(writer);
                this.simpleMsgMaxCnt.ToBinaryStream(writer);
                this.stdMsgCurrentCnt.ToBinaryStream(writer);
                this.stdMsgMaxCnt.ToBinaryStream(writer);
                this.idleRate.ToBinaryStream(writer);
                this.timersCurrentCnt.ToBinaryStream(writer);
                this.timersMaxCnt.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                // Rethrows the exception with its original stack trace intact. Unlike the parse
                // path, nothing is recorded here on failure.
                throw;
            }
        }

        /// <summary>
        /// This is the override of the default ParseBinaryStream function() used as part
        /// of the de-serialization process for supporting interface API.
        /// </summary>
        /// <param name="reader">
        /// The binary reader from which the stream is deserialized.
        /// </param>
        /// <param name="count">
        /// The number of requests or responses
        /// to de-serialize.
        /// </param>
        /// <returns>
        /// None
        /// </returns>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // The read order must match the write order in ToBinaryStream exactly. If two
                // same-typed lines were swapped, parsing would still succeed but the two values
                // would be exchanged. For example, reading heapMaxAllocatedCnt before
                // heapCurrentAllocatedCnt would put each count into the other's field.
                Globals.UnPack(reader, out this.msp);
                Globals.UnPack(reader, out this.psp);
                Globals.UnPack(reader, out this.heapSize);
                Globals.UnPack(reader, out this.heapCurrentAllocatedSize);
                Globals.UnPack(reader, out this.heapMaxAllocatedSize);
                Globals.UnPack(reader, out this.heapCurrentAllocatedCnt);
                Globals.UnPack(reader, out this.heapMaxAllocatedCnt);
                Globals.UnPack(reader, out this.simpleMsgCurrentCnt);
                Globals.UnPack(reader, out this.simpleMsgMaxCnt);
                Globals.UnPack(reader, out this.stdMsgCurrentCnt);
                Globals.UnPack(reader, out this.stdMsgMaxCnt);
                // This read uses the TD32 overload of UnPack, so it consumes a TD32 from the
                // stream where the neighbouring lines each consume a TU32.
                Globals.UnPack(reader, out this.idleRate);
                Globals.UnPack(reader, out this.timersCurrentCnt);
                Globals.UnPack(reader, out this.timersMaxCnt);

                // Set only after all fourteen reads return, so Complete means every field came
                // from this stream.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Any exception from a read lands here. Fields read before the failure keep their
                // newly parsed values, and the later fields keep whatever they held before the
                // call, so the object mixes old and new data. Failed flags that state, and the
                // rethrow passes the original exception on to the caller.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
