/*
 * Wraps one collimation error value as an instrument-manager variable that can be compared by
 * value and written to or read from a binary stream. ToBinaryStream hands the error to its own
 * serializer, and ParseBinaryStream reads it back with Globals.UnPack and records in Parsed
 * whether the read finished. The == and != operators deal with nulls first and then defer to
 * Equals, which compares the wrapped error.
 */
using Brimeto.Types;
using Brimeto.Types.Devices;
using System;
using System.IO;

namespace Brimeto.Sally.InstrumentManager
{
    [Brimeto.Types.Variable()]
    class LaserPointerCollimationError : VariableType
    {
        /// <summary>
        /// The property, the equality checks and both stream methods all use this field; the
        /// parameterless constructor fills it so they have a value before any parse.
        /// </summary>
        private CollimationError error;
        public const ushort VariableId = 3594;

        public LaserPointerCollimationError()
        {
            error = new CollimationError();
        }
        /// <param name="error">
        /// <para>the collimation error</para>
        /// </param>
        public LaserPointerCollimationError(CollimationError error)
        {
            this.error = error;
        }

        public CollimationError Error
        {
            get { return error; }
            set { error = value; }
        }


        /// <summary>
        /// Returns the constant, so the instance identifier and VariableId cannot disagree.
        /// </summary>
        public override ushort Variable_Id
        {
            get { return VariableId; }
        }

        public override ushort Category
        {
            get { return 8; }
        }

        public override byte Func_InterfaceId
        {
            get { return 14; }
        }

        /// <summary>
        /// A constant hash stays consistent with Equals whatever the error holds, since equal
        /// instances always get the same value.
        /// </summary>
        public override int GetHashCode()
        {
            return (0);
        }
        public override bool Equals(System.Object obj)
        {
            // If parameter is null return false.
            if (obj == null)
            {
                return false;
            }

            // This is an exact type match, so a derived class is not compared by error here and
            // goes to the VariableType comparison instead.
            if (obj.GetType() == typeof(LaserPointerCollimationError))
            {
                LaserPointerCollimationError p = (LaserPointerCollimationError)obj;


                if (error.Equals(p.error) == false)
                {
                    return false;
                }

                return true;
            }
            else
                return base.Equals(obj);
        }

        /// <summary>
        /// The null checks cast to object so that they do not call this operator again.
        /// </summary>
        public static bool operator ==(LaserPointerCollimationError a, LaserPointerCollimationError b)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            return a.Equals(b);

        }
        public static bool operator !=(LaserPointerCollimationError a, LaserPointerCollimationError b)
        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {

                error.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Parsed becomes Complete only after the error has been unpacked. If unpacking throws,
        /// Parsed is set to Failed and the same exception is rethrown.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out error);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }

    }
}
