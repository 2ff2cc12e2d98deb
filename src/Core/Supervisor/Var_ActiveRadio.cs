/*
 * Lists the active radio links as record 0xFF11 in the Communication category. It uses the same
 * LinkTypeWrap array as Var_Links, but under its own identifier and category. ParseBinaryStream
 * fills the array from a BinaryReader on an instance built by the parameterless constructor, and
 * ToBinaryStream writes it back unchanged. The Radios property exposes the entries as a plain
 * LinkTypeWrap[], and equality defers to the TArray's Equals.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.Supervisor
{
    [Variable]
    internal class Var_ActiveRadio : VariableType
    {
        public const ushort VariableId = 65297; //0xFF11

        private TArray<LinkTypeWrap> radios;

        ///
        /// Parameterless constructor for use as UNPACK target.
        ///
        public Var_ActiveRadio()
        {
            // Starting empty lets the record be written or compared before any parse.
            radios = new TArray<LinkTypeWrap>();
        }

        public Var_ActiveRadio(TArray<LinkTypeWrap> radios)
        {
            this.radios = radios;
        }

        ///
        /// Radios.
        /// 
        /// 
        /// List of Radio Links.
        /// 
        public LinkTypeWrap[] Radios
        {
            // Both casts rely on conversion operators defined on TArray. A set replaces the whole
            // radio list.
            get { return (LinkTypeWrap[])this.radios; }
            set { this.radios = (TArray<LinkTypeWrap>)value; }
        }

        public override ushort Variable_Id { get { return VariableId; } }

        public override ushort Category { get { return (ushort)VariableCategory.Communication; } }

        public override byte Func_InterfaceId { get { return (byte)StInterfaceType.Both; } }

        public override int GetHashCode()
        {
            // A constant hash for all instances matches the array-based Equals.
            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Only an exact Var_ActiveRadio is compared by its array, so a Var_Links with the same
            // entries still goes to base.Equals.
            if (obj.GetType() == typeof(Var_ActiveRadio))
            {
                Var_ActiveRadio var = (Var_ActiveRadio)obj;
                if (!radios.Equals(var.radios))
                    return false;
                return true;
            }

            return base.Equals(obj);
        }

        public static bool operator ==(Var_ActiveRadio a, Var_ActiveRadio b)
        {
            // Two nulls are equal and a lone null on the left is not. A live left side defers to
            // Equals, which rejects a null right side.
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

        public static bool operator !=(Var_ActiveRadio a, Var_ActiveRadio b)
        {
            return !(a == b);
        }

        #region Other custom methods

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                radios.ToBinaryStream(writer);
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
                Globals.UnPack<TArray<LinkTypeWrap>>(reader, out radios);
                // Marked Complete only after the array is read. Any exception marks Failed and is
                // rethrown.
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
