/*
 * Lists the supported links as record 0xFF10 in the State category, with an array of LinkTypeWrap
 * entries as its only payload. ParseBinaryStream unpacks the array from a BinaryReader into an
 * instance made by the parameterless constructor, and ToBinaryStream writes it back the same way.
 * The Links property presents the entries as a plain LinkTypeWrap[], converting to and from the
 * TArray stored inside. Equality defers to that TArray's Equals.
 */
using System;
using System.IO;

using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.Supervisor
{
    [Variable]
    internal class Var_Links : VariableType
    {
        public const ushort VariableId = 65296; //0xFF10

        private TArray<LinkTypeWrap> links;

        ///
        /// Parameterless constructor for use as UNPACK target.
        ///
        public Var_Links()
        {
            // The empty array lets an unparsed instance serialize and compare.
            links = new TArray<LinkTypeWrap>();
        }

        public Var_Links(TArray<LinkTypeWrap> links)
        {
            this.links = links;
        }

        ///
        /// Links.
        /// 
        /// List of supporting links.
        /// 
        public LinkTypeWrap[] Links
        {
            // The casts go through conversion operators on TArray, since the two types are
            // unrelated. Assigning swaps in the whole list.
            get { return (LinkTypeWrap[])this.links; }
            set { this.links = (TArray<LinkTypeWrap>)value; }
        }

        public override ushort Variable_Id { get { return VariableId; } }

        public override ushort Category { get { return (ushort)VariableCategory.State; } }

        public override byte Func_InterfaceId { get { return (byte)StInterfaceType.Both; } }

        public override int GetHashCode()
        {
            // A constant hash keeps equal records hashing alike.
            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Only an exact Var_Links is compared by its array; anything else goes to base.Equals.
            if (obj.GetType() == typeof(Var_Links))
            {
                Var_Links var = (Var_Links)obj;
                if (!links.Equals(var.links))
                    return false;
                return true;
            }

            return base.Equals(obj);
        }

        public static bool operator ==(Var_Links a, Var_Links b)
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

        public static bool operator !=(Var_Links a, Var_Links b)
        {
            return !(a == b);
        }

        #region Other custom methods

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                links.ToBinaryStream(writer);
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
                Globals.UnPack<TArray<LinkTypeWrap>>(reader, out links);
                // Complete only once the array is read. On any exception the status becomes Failed
                // and the exception propagates.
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
