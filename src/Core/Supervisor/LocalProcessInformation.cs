/*
 * Reports the locally running processes as record 0xFF0C in the State category, carrying an array
 * of LocalProcessInfo entries and nothing else. ParseBinaryStream fills the array from a
 * BinaryReader on an instance created by the parameterless constructor, and ToBinaryStream writes
 * it back unchanged in the same form. The ProcessInfoList property hands out and accepts a plain
 * LocalProcessInfo[], converting to and from the internal TArray. Equality defers to that TArray's
 * Equals.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.Supervisor
{
    [Variable]
    internal class LocalProcessInformation : VariableType
    {
        public const ushort VariableId = 65292; //0xFF0C

        private TArray<LocalProcessInfo> processInfoList;

        ///
        /// Parameterless constructor for use as UNPACK target.
        ///
        public LocalProcessInformation()
        {
            // The empty array lets an unparsed target serialize and compare without special cases.
            processInfoList = new TArray<LocalProcessInfo>();
        }

        public LocalProcessInformation(TArray<LocalProcessInfo> processInfoList)
        {
            this.processInfoList = processInfoList;
        }

        ///
        /// List of Local Process Information.
        /// 
        public LocalProcessInfo[] ProcessInfoList
        {
            // Both directions go through conversion operators on TArray, as an array and TArray
            // are unrelated types. The setter swaps in a whole new list.
            get { return (LocalProcessInfo[])this.processInfoList; }
            set { this.processInfoList = (TArray<LocalProcessInfo>)value; }
        }

        public override ushort Variable_Id { get { return VariableId; } }

        public override ushort Category { get { return (ushort)VariableCategory.State; } }
        public override byte Func_InterfaceId { get { return (byte)StInterfaceType.Both; } }
        /// <summary>
        /// A constant hash keeps equal records hashing alike, as Equals requires.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // An exact type match is needed for the array comparison; any other type falls back to
            // base.Equals.
            if (obj.GetType() == typeof(LocalProcessInformation))
            {
                LocalProcessInformation var = (LocalProcessInformation)obj;
                if (!processInfoList.Equals(var.processInfoList))
                    return false;
                return true;
            }

            return base.Equals(obj);
        }

        public static bool operator ==(LocalProcessInformation a, LocalProcessInformation b)
        {
            // Two nulls are equal and a lone null on the left is not. Otherwise Equals decides,
            // which returns false if the right side is null.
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

        public static bool operator !=(LocalProcessInformation a, LocalProcessInformation b)
        {
            return !(a == b);
        }

        #region Other custom methods

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                processInfoList.ToBinaryStream(writer);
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
                Globals.UnPack<TArray<LocalProcessInfo>>(reader, out processInfoList);
                // Set to Complete only after the array is read. Any failure marks Failed and
                // rethrows.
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
