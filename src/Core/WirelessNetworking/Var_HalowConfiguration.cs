/*
 * Wraps a HalowConfiguration as one serializable variable. All encoding is delegated:
 * ToBinaryStream calls the configuration's own ToBinaryStream, and ParseBinaryStream unpacks a
 * whole HalowConfiguration through Globals.UnPack. Equality reduces to HalowConfiguration.Equals,
 * and Parsed records the outcome of the last read.
 */
namespace Brimeto.Core.WirelessNetworking
{
    using System;
    using System.IO;
    using Brimeto.Types;
    using Brimeto.Core;
    using Brimeto.Types.Devices;

    /// <summary>
    /// Represents the HaLow configuration. \n
    /// Type: <see href="Brimeto.Core.WirelessNetworking.HalowConfiguration">Brimeto.Core.WirelessNetworking.HalowConfiguration</see> .
    /// </summary>
    [Variable]
    internal class Var_HalowConfiguration : VariableType
    {
        /// <summary>
        /// The configuration object is held by reference, so the property getter exposes the same
        /// instance, not a copy.
        /// </summary>
        HalowConfiguration configuration;

        public const ushort VariableId = 64780;

        public Var_HalowConfiguration()
        {
            // The field starts as a fresh HalowConfiguration, so it is non-null unless null is
            // passed or assigned.
            this.configuration = new HalowConfiguration();
        }

        /// <summary>
        /// The argument must be non-null, because Equals and ToBinaryStream call members on it.
        /// </summary>
        public Var_HalowConfiguration(
                    HalowConfiguration configuration)
        {
            this.configuration = configuration;
        }

        public HalowConfiguration Configuration
        {
            set { configuration = value; }
            get { return configuration; }
        }

        public override ushort Variable_Id { get { return VariableId; } }
        /// <summary>
        /// The category is 16, shared with the other HaLow variables.
        /// </summary>
        public override ushort Category { get { return 16; } }
        public override byte Func_InterfaceId { get { return 253; } }

        //! Auto generated code
        public override int GetHashCode()
        {
            // The value is constant for all instances, consistent with Equals.
            return 0;
        }

        //! Auto generated code
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (obj.GetType() == typeof(Var_HalowConfiguration))
            {
                Var_HalowConfiguration var = (Var_HalowConfiguration)obj;

                // Which configuration fields take part in the comparison is decided by
                // HalowConfiguration.Equals.
                if (!configuration.Equals(var.configuration))
                {
                    return false;
                }

                return true;
            }
            return base.Equals(obj);

        }

        //! Auto generated code
        public static bool operator ==(Var_HalowConfiguration a, Var_HalowConfiguration b)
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
        public static bool operator !=(Var_HalowConfiguration a, Var_HalowConfiguration b)
        {
            return !(a == b);
        }


        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {

                // The configuration's own format is the whole payload.
                this.configuration.ToBinaryStream(writer);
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

                // This unpacks one complete HalowConfiguration, however many bytes its format
                // spans.
                Globals.UnPack<HalowConfiguration>(reader, out this.configuration);
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // The status is recorded as Failed, and the exception goes on to the caller.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
