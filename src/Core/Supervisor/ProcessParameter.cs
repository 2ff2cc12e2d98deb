/*
 * A name and value pair of TStringA strings. LocalProcessInfo in this document holds lists of
 * these. The name is written before the value and read back in that order, and Equals requires
 * both strings to match.
 */
namespace Brimeto.Core.Supervisor
{
    using System;
    using System.IO;
    using Brimeto.Types;
    using Brimeto.Types.Devices;

    [Data]
    internal class ProcessParameter : DeviceValueType
    {
        private TStringA name;
        /// <summary>
        /// Both fields share one type, so a swapped order in ToBinaryStream or ParseBinaryStream
        /// would not fail; the name and value would simply trade places.
        /// </summary>
        private TStringA value;

        /// <summary>
        /// 0xFF07 is 65287, which Type_Id returns; keep both in agreement.
        /// </summary>
        public const UInt16 TypeId = 0xFF07;

        public ProcessParameter()
        {
            this.name = new TStringA();
            this.value = new TStringA();
        }

        /// <summary>
        /// Stores both strings as given, without checks.
        /// </summary>
        public ProcessParameter(TStringA name, TStringA value)
        {
            this.name = name;
            this.value = value;
        }

        public TStringA Name
        {
            get { return this.name; }
            // Here the bare word value is the setter's argument, so the field is named through
            // this.
            set { this.name = value; }
        }

        public TStringA Value
        {
            get { return this.value; }
            set { this.value = value; }
        }

        public override UInt16 Type_Id { get { return 65287; } }
        /// <summary>
        /// Constant for every instance, which is consistent with Equals by construction.
        /// </summary>
        public override int GetHashCode() { return 0; }
        /// <summary>
        /// Matches only an object of exactly this type whose name and value each compare equal
        /// through TStringA.Equals.
        /// </summary>
        public override bool Equals(System.Object obj)
        {
            // If parameter is null return false.
            if (obj == null)
            {
                return false;
            }

            // If parameter is of the same type compare the fields.
            if (obj.GetType() == typeof(ProcessParameter))
            {
                ProcessParameter p = (ProcessParameter)obj;

                if (!this.name.Equals(p.name))
                {
                    return false;
                }

                if (!this.value.Equals(p.value))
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
        /// Only a null left side is handled here; a null right side reaches Equals, which returns
        /// false.
        /// </summary>
        public static bool operator ==(ProcessParameter a, ProcessParameter b)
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

        public static bool operator !=(ProcessParameter a, ProcessParameter b)
        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                this.name.ToBinaryStream(writer);
                this.value.ToBinaryStream(writer);
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Reads the name, then the value. Any exception marks Parsed as Failed and is rethrown.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out this.name);
                Globals.UnPack(reader, out this.value);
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
