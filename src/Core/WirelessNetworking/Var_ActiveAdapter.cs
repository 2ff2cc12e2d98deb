/*
 * Wraps a single LinkTypeInstance as the serializable variable that names the active adapter.
 * Serialization delegates entirely to the instance's own ToBinaryStream, and parsing unpacks one
 * LinkTypeInstance through Globals.UnPack. The wire form is therefore whatever LinkTypeInstance
 * defines, and equality reduces to comparing the wrapped instance.
 */
namespace Brimeto.Core.WirelessNetworking
{
    using System;
    using System.IO;
    using Brimeto.Types;
    using Brimeto.Core;
    using Brimeto.Types.Devices;

    /// <summary>
    /// Type: <see href="Brimeto.Core.Supervisor.LinkTypeInstance">Brimeto.Core.Supervisor.LinkTypeInstance</see> .
    /// </summary>
    [Variable]
    internal class Var_ActiveAdapter : VariableType
    {
        Brimeto.Core.Supervisor.LinkTypeInstance adapter;

        public const ushort VariableId = 64772;

        public Var_ActiveAdapter()
        {
            // The field starts as a fresh LinkTypeInstance, so it is non-null unless a null is
            // passed in or assigned.
            this.adapter = new Brimeto.Core.Supervisor.LinkTypeInstance();
        }

        /// <summary>
        /// The argument must be non-null, since Equals and ToBinaryStream call members on it.
        /// </summary>
        public Var_ActiveAdapter(
                    Brimeto.Core.Supervisor.LinkTypeInstance adapter)
        {
            this.adapter = adapter;
        }

        public Brimeto.Core.Supervisor.LinkTypeInstance Adapter
        {
            set { adapter = value; }
            get { return adapter; }
        }

        public override ushort Variable_Id { get { return VariableId; } }
        /// <summary>
        /// The category is 2, shared with Var_AllowedChannels and Var_CirronetAdapter. The other
        /// variables in this group use 16.
        /// </summary>
        public override ushort Category { get { return 2; } }
        public override byte Func_InterfaceId { get { return 253; } }

        //! Auto generated code
        public override int GetHashCode()
        {
            // The value is the same for every instance, which keeps it consistent with Equals.
            return 0;
        }

        //! Auto generated code
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // A derived type or any other type skips the field comparison and goes to base.Equals.
            if (obj.GetType() == typeof(Var_ActiveAdapter))
            {
                Var_ActiveAdapter var = (Var_ActiveAdapter)obj;

                if (!adapter.Equals(var.adapter))
                {
                    return false;
                }

                return true;
            }
            return base.Equals(obj);

        }

        //! Auto generated code
        public static bool operator ==(Var_ActiveAdapter a, Var_ActiveAdapter b)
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
        public static bool operator !=(Var_ActiveAdapter a, Var_ActiveAdapter b)
        {
            return !(a == b);
        }


        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {

                // The whole payload is the adapter's own encoding; nothing is added before or
                // after it here.
                this.adapter.ToBinaryStream(writer);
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

                // This unpacks exactly one LinkTypeInstance; the type's own format decides how
                // many bytes that takes.
                Globals.UnPack<Brimeto.Core.Supervisor.LinkTypeInstance>(reader, out this.adapter);
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // The status is marked Failed before rethrowing, so callers see the failure both
                // ways.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
