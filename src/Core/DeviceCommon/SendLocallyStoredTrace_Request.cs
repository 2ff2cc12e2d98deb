/*
 * Carries a start index, a stop index and a list of TraceCodeWindow filters for
 * SendLocallyStoredTrace, under Id 218. ToBinaryStream writes startIndex, then stopIndex, then the
 * filter list. ParseBinaryStream reads them back in that same order, so the two methods must
 * change together or fields will be read into the wrong places. Its DefaultTimeOut of 100 is the
 * largest of the device messages here, and the response uses the same value.
 */
namespace Brimeto.Core.DeviceCommon
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using Brimeto.Types;
    using Brimeto.Types.Devices;


    [Request]
    internal class SendLocallyStoredTrace_Request : Brimeto.Types.Devices.DeviceRequest<SendLocallyStoredTrace_Request>
    {
        private TU32 startIndex;
        private TU32 stopIndex;
        private TArray<TraceCodeWindow> traceCodeFilterList;
        public const byte Id = 218;

        public SendLocallyStoredTrace_Request()
        {
            // Each field gets a fresh default value, so a request made with this constructor can
            // be written before any setter runs.
            this.startIndex = new TU32();
            this.stopIndex = new TU32();
            this.traceCodeFilterList = new TArray<TraceCodeWindow>();
        }

        /// <summary>
        /// Stores the given values as they are; nothing here checks that startIndex is at most
        /// stopIndex.
        /// </summary>
        public SendLocallyStoredTrace_Request(TU32 startIndex, TU32 stopIndex, TArray<TraceCodeWindow> traceCodeFilterList)
        {
            this.startIndex = startIndex;
            this.stopIndex = stopIndex;
            this.traceCodeFilterList = traceCodeFilterList;
        }

        public TU32 StartIndex
        {
            get { return startIndex; }
            set { this.startIndex = value; }
        }

        public TU32 StopIndex
        {
            get { return stopIndex; }
            set { this.stopIndex = value; }
        }

        public TraceCodeWindow[] TraceCodeFilterList
        {
            get { return (TraceCodeWindow[])traceCodeFilterList; }
            set { this.traceCodeFilterList = (TArray<TraceCodeWindow>)value; }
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
            get { return SendLocallyStoredTrace_Request.Id; }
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
                // Field order here is the wire order: the two indexes come first and the filter
                // list last.
                this.startIndex.ToBinaryStream(writer);
                this.stopIndex.ToBinaryStream(writer);
                this.traceCodeFilterList.ToBinaryStream(writer);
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
                // If a later UnPack throws, startIndex or stopIndex may already hold newly read
                // values while Parsed ends at Failed.
                Globals.UnPack(reader, out this.startIndex);
                Globals.UnPack(reader, out this.stopIndex);
                Globals.UnPack(reader, out this.traceCodeFilterList);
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
