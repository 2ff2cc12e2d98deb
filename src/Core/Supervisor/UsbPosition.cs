/*
 * Pairs a TU32 hub chain value with a DeviceInstance and serializes the pair as the hub chain
 * followed by the instance. ParseBinaryStream reads the same two values in the same order and sets
 * Parsed to Complete or Failed. Equals, == and != all compare the two fields.
 */
namespace Brimeto.Core.Supervisor
{
    using System;
    using System.IO;
    using Brimeto.Types.Xml;
    using Brimeto.Types;
    using Brimeto.Types.Devices;
    using Brimeto.Core.CommonTypes;

    [Data]
    internal class UsbPosition : DeviceValueType
    {
        private TU32 xnpHubChain;
        private DeviceInstance instance;

        /// <summary>
        /// Must stay equal to the value returned by Type_Id, because 0xFF02 is 65282.
        /// </summary>
        public const UInt16 TypeId = 0xFF02;

        /// <summary>
        /// Default state is an empty hub chain and a newly built DeviceInstance.
        /// </summary>
        public UsbPosition()
        {
            this.xnpHubChain = new TU32();
            this.instance = new DeviceInstance();
        }

        /// <summary>
        /// Both arguments are stored as given, with no checks.
        /// </summary>
        public UsbPosition(TU32 xnpHubChain, DeviceInstance instance)
        {
            this.xnpHubChain = xnpHubChain;
            this.instance = instance;
        }

        public TU32 XnpHubChain
        {
            get { return this.xnpHubChain; }
            set { this.xnpHubChain = value; }
        }

        public DeviceInstance Instance
        {
            get { return this.instance; }
            set { this.instance = value; }
        }

        public override UInt16 Type_Id { get { return 65282; } }
        /// <summary>
        /// Constant for every instance, so objects that Equals treats as equal always share a hash
        /// code, whatever their mutable fields hold.
        /// </summary>
        public override int GetHashCode() { return 0; }
        /// <summary>
        /// For an object of exactly this type, compares xnpHubChain first and then instance; every
        /// other non-null type falls back to base.Equals.
        /// </summary>
        public override bool Equals(System.Object obj)
        {
            // If parameter is null return false.
            if (obj == null)
            {
                return false;
            }

            // If parameter is of the same type compare the fields.
            if (obj.GetType() == typeof(UsbPosition))
            {
                UsbPosition p = (UsbPosition)obj;

                if (!this.xnpHubChain.Equals(p.xnpHubChain))
                {
                    return false;
                }

                if (!this.instance.Equals(p.instance))
                {
                    return false;
                }

                return true;
            }
            else
            {
                return base.Equals(obj);
            }
        }

        /// <summary>
        /// Null on both sides compares equal, and null on the left only compares unequal; every
        /// other case is decided by Equals.
        /// </summary>
        public static bool operator ==(UsbPosition a, UsbPosition b)
        {
            // If both are null, return true.
            if (((object)a == null) && ((object)b == null))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)a == null))
            {
                return false;
            }

            // Return true if the fields match:
            return a.Equals(b);
        }

        public static bool operator !=(UsbPosition a, UsbPosition b)
        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                this.xnpHubChain.ToBinaryStream(writer);
                this.instance.ToBinaryStream(writer);
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Reads the hub chain before the instance, mirroring ToBinaryStream. On any exception,
        /// Parsed becomes Failed and the exception propagates to the caller.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out this.xnpHubChain);
                Globals.UnPack(reader, out this.instance);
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
