/*
 * Describes one local process entry: an enabled flag, a device type, a TStringA path, a primary
 * list of ProcessParameter records, a fail action enum, an alternative parameter list and a TU32
 * hub chain. ToBinaryStream writes these seven fields in exactly that order, and ParseBinaryStream
 * reads them back in the same order. The enum is written through the CalrivoSerializeRoot
 * helpers, while the two lists use TArray's own serialization. Equals walks all seven fields, and
 * the list properties expose the TArray fields as plain arrays.
 */
namespace Brimeto.Core.Supervisor
{
    using System;
    using System.IO;
    using Brimeto.Types.Xml;
    using Brimeto.Types;
    using Brimeto.Types.Devices;

    [Data]
    internal class LocalProcessInfo : DeviceValueType
    {
        private TBool enabled;
        private TU8 deviceType;
        private TStringA path;
        /// <summary>
        /// One of two lists of the same type, and its place in the stream is what tells it apart
        /// from alternativeParameters.
        /// </summary>
        private TArray<ProcessParameter> parameters;
        /// <summary>
        /// Written between the two lists; its encoded width decides where alternativeParameters
        /// starts.
        /// </summary>
        private ProcessFailAct failAction;
        /// <summary>
        /// Because it shares a type with parameters, a reordering of the two lists in either method
        /// would not fail; each list would silently load into the other's field.
        /// </summary>
        private TArray<ProcessParameter> alternativeParameters;
        /// <summary>
        /// Last field in the stream, so it is read only after both lists and the enum have been
        /// consumed.
        /// </summary>
        private TU32 hubChain;

        /// <summary>
        /// 0xFF06 is 65286, the number Type_Id returns; the two must change together.
        /// </summary>
        public const UInt16 TypeId = 0xFF06;

        /// <summary>
        /// Fields default to a parameterless TBool, ProcessFailAct.Nothing and two empty lists
        /// rather than nulls.
        /// </summary>
        public LocalProcessInfo()
        {
            this.enabled = new TBool();
            this.deviceType = new TU8();
            this.path = new TStringA();
            this.parameters = new TArray<ProcessParameter>();
            this.failAction = ProcessFailAct.Nothing;
            this.alternativeParameters = new TArray<ProcessParameter>();
            this.hubChain = new TU32();
        }

        /// <summary>
        /// All seven arguments are stored as given, without checks.
        /// </summary>
        public LocalProcessInfo(TBool enabled, TU8 deviceType, TStringA path, TArray<ProcessParameter> parameters, ProcessFailAct failAction, TArray<ProcessParameter> alternativeParameters, TU32 hubChain)
        {
            this.enabled = enabled;
            this.deviceType = deviceType;
            this.path = path;
            this.parameters = parameters;
            this.failAction = failAction;
            this.alternativeParameters = alternativeParameters;
            this.hubChain = hubChain;
        }

        public TBool Enabled
        {
            get { return this.enabled; }
            set { this.enabled = value; }
        }

        public TU8 DeviceType
        {
            get { return this.deviceType; }
            set { this.deviceType = value; }
        }

        public TStringA Path
        {
            get { return this.path; }
            set { this.path = value; }
        }

        /// <summary>
        /// Converts through TArray's cast operators in both directions. Setting a new array
        /// replaces the list that ToBinaryStream and Equals use.
        /// </summary>
        public ProcessParameter[] Parameters
        {
            get { return (ProcessParameter[])this.parameters; }
            set { this.parameters = (TArray<ProcessParameter>)value; }
        }

        public ProcessFailAct FailAction
        {
            get { return this.failAction; }
            set { this.failAction = value; }
        }

        public ProcessParameter[] AlternativeParameters
        {
            get { return (ProcessParameter[])this.alternativeParameters; }
            set { this.alternativeParameters = (TArray<ProcessParameter>)value; }
        }

        public TU32 HubChain
        {
            get { return this.hubChain; }
            set { this.hubChain = value; }
        }

        public override UInt16 Type_Id { get { return 65286; } }
        /// <summary>
        /// Every instance hashes to 0, matching Equals whichever of the seven fields differ.
        /// </summary>
        public override int GetHashCode() { return 0; }
        /// <summary>
        /// Compares the fields in stream order and returns false at the first mismatch. Both lists
        /// are compared through TArray's Equals, and the enum through the boxed enum's Equals.
        /// </summary>
        public override bool Equals(System.Object obj)
        {
            // If parameter is null return false.
            if (obj == null)
            {
                return false;
            }

            // If parameter is of the same type compare the fields.
            if (obj.GetType() == typeof(LocalProcessInfo))
            {
                LocalProcessInfo p = (LocalProcessInfo)obj;

                if (!this.enabled.Equals(p.enabled))
                {
                    return false;
                }

                if (!this.deviceType.Equals(p.deviceType))
                {
                    return false;
                }

                if (!this.path.Equals(p.path))
                {
                    return false;
                }

                if (!this.parameters.Equals(p.parameters))
                {
                    return false;
                }

                if (!this.failAction.Equals(p.failAction))
                {
                    return false;
                }

                if (!this.alternativeParameters.Equals(p.alternativeParameters))
                {
                    return false;
                }

                if (!this.hubChain.Equals(p.hubChain))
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
        /// Null on both sides is equal and null on the left alone is not; otherwise Equals decides.
        /// </summary>
        public static bool operator ==(LocalProcessInfo a, LocalProcessInfo b)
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

        public static bool operator !=(LocalProcessInfo a, LocalProcessInfo b)
        {
            return !(a == b);
        }

        /// <summary>
        /// The write order here is the wire layout that ParseBinaryStream expects.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                this.enabled.ToBinaryStream(writer);
                this.deviceType.ToBinaryStream(writer);
                this.path.ToBinaryStream(writer);
                this.parameters.ToBinaryStream(writer);
                CalrivoSerializeRoot.WriteEnum<ProcessFailAct>(this.failAction, writer);
                this.alternativeParameters.ToBinaryStream(writer);
                this.hubChain.ToBinaryStream(writer);
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Follows the write order field for field. Parsed becomes Complete only after hubChain,
        /// the last field, is read.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out this.enabled);
                Globals.UnPack(reader, out this.deviceType);
                Globals.UnPack(reader, out this.path);
                Globals.UnPack(reader, out this.parameters);
                // The enum is read back through ReadEnum and cast to ProcessFailAct, matching the
                // WriteEnum call above.
                this.failAction = (ProcessFailAct)CalrivoSerializeRoot.ReadEnum<ProcessFailAct>(reader);
                Globals.UnPack(reader, out this.alternativeParameters);
                Globals.UnPack(reader, out this.hubChain);
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Fields unpacked before the exception keep their new values, and Failed records
                // the partial read before the exception is rethrown.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
