/*
 * Carries one TU32 stream identifier for StopStreamWithData, whose response under the same Id 212
 * has no payload. ToBinaryStream writes the identifier, and ParseBinaryStream reads it back.
 * Parsed is set to Complete after the read, or to Failed before an exception is rethrown.
 */
namespace Brimeto.Core.DeviceCommon
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using Brimeto.Types;
    using Brimeto.Types.Devices;


    [Request]
    internal class StopStreamWithData_Request : Brimeto.Types.Devices.DeviceRequest<StopStreamWithData_Request>
    {
        /// <summary>
        /// The only payload field, so the serialized body is exactly the TU32 encoding of this
        /// value.
        /// </summary>
        private TU32 streamId;
        public const byte Id = 212;

        public StopStreamWithData_Request()
        {
            // Starts from a default TU32, so a request made without arguments can still be
            // written.
            this.streamId = new TU32();
        }

        /// <summary>
        /// Keeps the caller's TU32 as given, without checking its value.
        /// </summary>
        public StopStreamWithData_Request(TU32 streamId)
        {
            this.streamId = streamId;
        }

        public TU32 StreamId
        {
            get { return streamId; }
            set { this.streamId = value; }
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
            get { return StopStreamWithData_Request.Id; }
        }

        /// <summary>
        /// Gets the functional name
        /// </summary>
        public override string Func_Name
        {
            get { return "StopStreamWithData"; }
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
                this.streamId.ToBinaryStream(writer);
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
                // Overwrites streamId with the value read. If UnPack throws, Parsed becomes Failed
                // and the exception goes on to the caller.
                Globals.UnPack(reader, out this.streamId);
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
