/*
 * Carries a single server channel as a TU16 variable, written and read as that one value. The same
 * kind of value also appears as the last field of Var_ChannelRange, but this variable sends it
 * alone under its own id. Equality compares the one field, and Parsed records whether the last
 * read succeeded.
 */
namespace Brimeto.Core.WirelessNetworking
{
    using System;
    using System.IO;
    using Brimeto.Types;
    using Brimeto.Core;
    using Brimeto.Types.Devices;

    /// <summary>
    /// Represents the set HaLow server channel. \n
    /// </summary>
    [Variable]
    internal class Var_HaLowServerChannel : VariableType
    {
        TU16 serverChannel;

        public const ushort VariableId = 64776;

        public Var_HaLowServerChannel()
        {
            // The field starts as a new TU16, so a default instance can be serialized.
            this.serverChannel = new TU16();
        }

        /// <summary>
        /// The argument must be non-null, since Equals and ToBinaryStream call members on it.
        /// </summary>
        public Var_HaLowServerChannel(
                    TU16 serverChannel)
        {
            this.serverChannel = serverChannel;
        }

        public TU16 ServerChannel
        {
            set { serverChannel = value; }
            get { return serverChannel; }
        }

        public override ushort Variable_Id { get { return VariableId; } }
        /// <summary>
        /// The category is 16, as with the other channel and power variables here.
        /// </summary>
        public override ushort Category { get { return 16; } }
        public override byte Func_InterfaceId { get { return 253; } }

        //! Auto generated code
        public override int GetHashCode()
        {
            // The value is constant for every instance, consistent with Equals.
            return 0;
        }

        //! Auto generated code
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Only an exact type match compares the channel.
            if (obj.GetType() == typeof(Var_HaLowServerChannel))
            {
                Var_HaLowServerChannel var = (Var_HaLowServerChannel)obj;

                if (!serverChannel.Equals(var.serverChannel))
                {
                    return false;
                }

                return true;
            }
            return base.Equals(obj);

        }

        //! Auto generated code
        public static bool operator ==(Var_HaLowServerChannel a, Var_HaLowServerChannel b)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(a, null) &&
                System.Object.ReferenceEquals(b, null))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (System.Object.ReferenceEquals(a, null))
            {
                return false;
            }

            return a.Equals(b);
        }

        //! Auto generated code
        public static bool operator !=(Var_HaLowServerChannel a, Var_HaLowServerChannel b)
        {
            return !(a == b);
        }


        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {

                // The payload is exactly one TU16 in its own encoding.
                this.serverChannel.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }


        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {

                Globals.UnPack<TU16>(reader, out this.serverChannel);
                // Complete is set only after the channel value has been unpacked.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // On failure the field keeps whatever value UnPack left, and the exception
                // propagates.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
