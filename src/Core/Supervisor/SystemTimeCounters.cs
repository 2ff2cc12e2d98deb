/*
 * Carries two 32-bit counters, the seconds since power-up and the seconds since the last service,
 * as record 0xFF09 in the General category on both interface sides. An instance made with the
 * parameterless constructor is the empty target that ParseBinaryStream fills from a BinaryReader,
 * and ToBinaryStream writes the same two fields back. The field order in those two methods is the
 * whole wire layout, so the two methods must stay in step. Equality is by value over both
 * counters, and the == and != operators handle nulls before deferring to Equals.
 */
using System;
using System.IO;

using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.Supervisor
{
    [Variable]
    internal class SystemTimeCounters : VariableType
    {
        public const ushort VariableId = 65289; //0xFF09

        private TU32 systemUptime;
        private TU32 lastServiceUptime;

        ///
        /// Parameterless constructor for use as UNPACK target.
        ///
        public SystemTimeCounters()
        {
            // Both counters start as fresh TU32 values, so Equals and ToBinaryStream have fields
            // to work on before any parse.
            systemUptime = new TU32();
            lastServiceUptime = new TU32();
        }

        public SystemTimeCounters(TU32 systemUptime, TU32 lastServiceUptime)
        {
            this.systemUptime = systemUptime;
            this.lastServiceUptime = lastServiceUptime;
        }


        ///
        /// System Uptime.
        /// 
        /// 
        /// Time in seconds from system powerup
        /// 
        public TU32 SystemUptime
        {
            get { return this.systemUptime; }
            set { this.systemUptime = value; }
        }

        ///
        /// LastServiceUptime.
        /// 
        /// 
        /// Time in seconds from last service
        /// 
        public TU32 LastServiceUptime
        {
            get { return this.lastServiceUptime; }
            set { this.lastServiceUptime = value; }
        }

        public override ushort Variable_Id { get { return VariableId; } }

        public override ushort Category { get { return (ushort)VariableCategory.General; } }

        public override byte Func_InterfaceId { get { return (byte)StInterfaceType.Both; } }

        /// <summary>
        /// Every instance returns the same constant, which keeps the hash consistent with the
        /// value-based Equals: records with equal counters always hash alike.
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

            // Only an exact SystemTimeCounters is compared field by field; an instance of a
            // subclass falls through to base.Equals.
            if (obj.GetType() == typeof(SystemTimeCounters))
            {
                SystemTimeCounters var = (SystemTimeCounters)obj;
                if (!this.systemUptime.Equals((Object)var.systemUptime))
                    return false;
                if (!this.lastServiceUptime.Equals((Object)var.lastServiceUptime))
                    return false;
                return true;
            }

            return base.Equals(obj);
        }

        public static bool operator ==(SystemTimeCounters a, SystemTimeCounters b)
        {
            // Two nulls compare equal and a null left side against a live right side is unequal.
            // Otherwise Equals decides, and it returns false when only the right side is null.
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

        public static bool operator !=(SystemTimeCounters a, SystemTimeCounters b)
        {
            return !(a == b);
        }

        #region Other custom methods

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // System uptime goes first, then last-service uptime, which is the order
                // ParseBinaryStream reads them in.
                systemUptime.ToBinaryStream(writer);
                lastServiceUptime.ToBinaryStream(writer);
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
                Globals.UnPack<TU32>(reader, out systemUptime);
                Globals.UnPack<TU32>(reader, out lastServiceUptime);
                // The status is set only after both counters are read. Any exception marks the
                // record Failed and is rethrown unchanged.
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
