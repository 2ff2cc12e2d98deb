/*
 * Carries one TU16 trace channel number for TraceMaskBitInformation, whose response under the same
 * Id 237 returns a list of TraceBitInformation entries. ToBinaryStream writes the channel, and
 * ParseBinaryStream reads it back with Globals.UnPack. Parsed is set to Complete on success, or to
 * Failed before the exception is rethrown.
 */
namespace Brimeto.Core.DeviceCommon
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using Brimeto.Types;
    using Brimeto.Types.Devices;


    [Request]
    internal class TraceMaskBitInformation_Request : Brimeto.Types.Devices.DeviceRequest<TraceMaskBitInformation_Request>
    {
        /// <summary>
        /// Typed TU16 rather than TU32, which the indexes and stream identifier elsewhere use, so
        /// its encoding follows TU16.
        /// </summary>
        private TU16 traceChannel;
        public const byte Id = 237;

        public TraceMaskBitInformation_Request()
        {
            // Defaults to a fresh TU16, so a request made without arguments still has a channel to
            // write.
            this.traceChannel = new TU16();
        }

        public TraceMaskBitInformation_Request(TU16 traceChannel)
        {
            this.traceChannel = traceChannel;
        }

        public TU16 TraceChannel
        {
            get { return traceChannel; }
            set { this.traceChannel = value; }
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
            get { return TraceMaskBitInformation_Request.Id; }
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
                // The channel is the whole body; nothing comes before or after it in this message.
                this.traceChannel.ToBinaryStream(writer);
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
                // Overwrites traceChannel. On an exception Parsed becomes Failed and the exception
                // is rethrown.
                Globals.UnPack(reader, out this.traceChannel);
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
