/*
 * Names the fallback radio link as record 0xFF12 in the Communication category. The record holds a
 * single LinkTypes enum value rather than an array. The parameterless constructor sets it to
 * LinkTypes.Any, ToBinaryStream writes it through CalrivoSerializeRoot.WriteEnum, and
 * ParseBinaryStream reads it back through ReadEnum. Equality compares the single enum value, and
 * the == and != operators handle nulls first.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.Supervisor
{
    [Variable]
    internal class Var_ActiveRadioFallback : VariableType
    {
        public const ushort VariableId = 65298; //0xFF12

        private LinkTypes radio;

        ///
        /// Parameterless constructor for use as UNPACK target.
        ///
        public Var_ActiveRadioFallback()
        {
            // LinkTypes.Any is the value an unparsed target keeps until ParseBinaryStream or the
            // Radio setter replaces it.
            radio = LinkTypes.Any;
        }

        public Var_ActiveRadioFallback(LinkTypes radio)
        {
            this.radio = radio;
        }

        ///
        /// Radio.
        /// 
        /// 
        /// Radio Link.
        /// 
        public LinkTypes Radio
        {
            get { return this.radio; }
            set { this.radio = value; }
        }

        public override ushort Variable_Id { get { return VariableId; } }

        public override ushort Category { get { return (ushort)VariableCategory.Communication; } }

        public override byte Func_InterfaceId { get { return (byte)StInterfaceType.Both; } }

        public override int GetHashCode()
        {
            // A constant hash is consistent with the enum-based Equals.
            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (obj.GetType() == typeof(Var_ActiveRadioFallback))
            {
                Var_ActiveRadioFallback var = (Var_ActiveRadioFallback)obj;
                // The field is an enum, so Equals boxes the other value and returns true only for
                // the same LinkTypes type holding the same underlying value.
                if (!radio.Equals(var.radio))
                    return false;
                return true;
            }

            return base.Equals(obj);
        }

        public static bool operator ==(Var_ActiveRadioFallback a, Var_ActiveRadioFallback b)
        {
            // Both null gives true and a null left side alone gives false. Otherwise Equals
            // decides, returning false for a null right side.
            if (((Object)a == null) && ((Object)b == null))
            {
                return true;
            }

            if ((Object)a == null)
            {
                return false;
            }

            return a.Equals((Object)b);
        }

        public static bool operator !=(Var_ActiveRadioFallback a, Var_ActiveRadioFallback b)
        {
            return !(a == b);
        }

        #region Other custom methods

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The enum is written with LinkTypes as the type argument, the same one
                // ParseBinaryStream passes to ReadEnum, so both sides agree on what they carry.
                CalrivoSerializeRoot.WriteEnum<LinkTypes>(this.radio, writer);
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
                radio = (LinkTypes)CalrivoSerializeRoot.ReadEnum<LinkTypes>(reader);
                // Complete only after the enum is read and cast back to LinkTypes. An exception
                // sets Failed and is rethrown.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        #endregion Other custom methods
    }
}
