/*
 * Carries a BounceMode and a TU32 timeout for SetClientBounceMode, whose response has no payload.
 * ToBinaryStream writes the mode through CalrivoSerializeRoot.WriteEnum and then the timeout.
 * ParseBinaryStream reads them back in that same order with ReadEnum and Globals.UnPack. Unlike
 * the other messages shown, it uses Id 1, though it shares interface Id 2 with them.
 */
namespace Brimeto.Core.DeviceCommon
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using Brimeto.Types;
    using Brimeto.Types.Devices;


    [Request]
    internal class SetClientBounceMode_Request : Brimeto.Types.Devices.DeviceRequest<SetClientBounceMode_Request>
    {
        private BounceMode mode;
        private TU32 timeOut;
        public const byte Id = 1;

        public SetClientBounceMode_Request()
        {
            // A request made with this constructor asks for NoBounce and carries a default TU32
            // timeout until the properties are set.
            this.mode = BounceMode.NoBounce;
            this.timeOut = new TU32();
        }

        public SetClientBounceMode_Request(BounceMode mode, TU32 timeOut)
        {
            this.mode = mode;
            this.timeOut = timeOut;
        }

        public BounceMode Mode
        {
            get { return mode; }
            set { this.mode = value; }
        }

        /// <summary>
        /// TimeOut is payload written to the stream. It is separate from DefaultTimeOut below,
        /// which is a fixed 2 that ToBinaryStream does not write.
        /// </summary>
        public TU32 TimeOut
        {
            get { return timeOut; }
            set { this.timeOut = value; }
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
            get { return SetClientBounceMode_Request.Id; }
        }

        /// <summary>
        /// Gets the functional name
        /// </summary>
        public override string Func_Name
        {
            get { return "SetClientBounceMode"; }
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
                // The mode must come before timeOut, because ParseBinaryStream reads the enum
                // first; swapping these lines would misread both fields.
                Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<BounceMode>(mode, writer);
                this.timeOut.ToBinaryStream(writer);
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
                // The value from ReadEnum is cast to BounceMode, and this cast does not itself
                // check that the number is a defined BounceMode member.
                this.mode = (BounceMode)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<BounceMode>(reader);
                Globals.UnPack(reader, out this.timeOut);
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
