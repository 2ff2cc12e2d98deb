/*
 * Holds two 32-bit timeouts as record 0xFF0F in the Communication category: one for detaching
 * device drivers while the system is idle and one for suspend. Unlike the other records, the
 * parameterless constructor seeds non-zero defaults, so an instance created for unpacking but
 * never parsed still carries them. ToBinaryStream writes the idle-detach value and then the
 * suspend value, and ParseBinaryStream reads them back in the same order, replacing the defaults.
 * Equality is by value over both timeouts.
 */
using System;
using System.IO;

using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.Supervisor
{
    [Variable]
    internal class StateTimeOutsV1 : VariableType
    {
        public const ushort VariableId = 65295; //0xFF0F

        private TU32 systemIdleDetachDevices;
        private TU32 systemSuspend;

        ///
        /// Parameterless constructor for use as UNPACK target.
        ///
        public StateTimeOutsV1()
        {
            // The defaults are 300 for idle detach and 4000000000 for suspend. The literal
            // 4000000000 is above int's maximum of 2147483647, so C# types it as uint, and it
            // stays below uint's maximum of 4294967295.
            systemIdleDetachDevices = new TU32(300);
            systemSuspend = new TU32(4000000000);
        }

        public StateTimeOutsV1(TU32 systemIdleDetachDevices, TU32 systemSuspend)
        {
            this.systemIdleDetachDevices = systemIdleDetachDevices;
            this.systemSuspend = systemSuspend;
        }


        ///
        /// SystemIdleDetachDevices.
        /// 
        /// Detach the device drivers when system is not in RUN.
        /// 
        public TU32 SystemIdleDetachDevices
        {
            get { return this.systemIdleDetachDevices; }
            set { this.systemIdleDetachDevices = value; }
        }

        ///
        /// SystemSuspend.
        /// 
        /// go from Suspend.
        /// 
        public TU32 SystemSuspend
        {
            get { return this.systemSuspend; }
            set { this.systemSuspend = value; }
        }

        public override ushort Variable_Id { get { return VariableId; } }

        public override ushort Category { get { return (ushort)VariableCategory.Communication; } }

        public override byte Func_InterfaceId { get { return (byte)StInterfaceType.Both; } }

        public override int GetHashCode()
        {
            // A constant hash is consistent with the value-based Equals, because records with
            // equal timeouts always hash the same.
            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Only an exact StateTimeOutsV1 has both timeouts compared; other types fall through
            // to base.Equals.
            if (obj.GetType() == typeof(StateTimeOutsV1))
            {
                StateTimeOutsV1 var = (StateTimeOutsV1)obj;
                if (!this.systemIdleDetachDevices.Equals((Object)var.systemIdleDetachDevices))
                    return false;
                if (!this.systemSuspend.Equals((Object)var.systemSuspend))
                    return false;
                return true;
            }

            return base.Equals(obj);
        }

        public static bool operator ==(StateTimeOutsV1 a, StateTimeOutsV1 b)
        {
            // Two nulls are equal and a null left side alone is not. Otherwise Equals decides and
            // rejects a null right side.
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

        public static bool operator !=(StateTimeOutsV1 a, StateTimeOutsV1 b)
        {
            return !(a == b);
        }

        #region Other custom methods

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Idle detach is written first, then suspend, the same order ParseBinaryStream
                // reads them in.
                systemIdleDetachDevices.ToBinaryStream(writer);
                systemSuspend.ToBinaryStream(writer);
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
                Globals.UnPack<TU32>(reader, out systemIdleDetachDevices);
                Globals.UnPack<TU32>(reader, out systemSuspend);
                // The status becomes Complete only after both timeouts are read. An exception sets
                // Failed and is rethrown.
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
