/*
 * Carries one boolean flag, record 0xFF0A in the General category, telling whether the time for
 * device service has passed. The parameterless constructor gives an empty target for
 * ParseBinaryStream, which reads the flag from a BinaryReader, and ToBinaryStream writes it back
 * as the record's only payload. Equality is by value over the flag, and the == and != operators
 * handle nulls before deferring to Equals.
 */
using System;
using System.IO;

using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.Supervisor
{
    [Variable]
    internal class MaintenanceServiceNeeded : VariableType
    {
        public const ushort VariableId = 65290; //0xFF0A

        private TBool serviceNeeded;

        ///
        /// Parameterless constructor for use as UNPACK target.
        ///
        public MaintenanceServiceNeeded()
        {
            // A fresh TBool gives Equals and ToBinaryStream a flag to use before any parse or
            // assignment.
            serviceNeeded = new TBool();
        }

        public MaintenanceServiceNeeded(TBool serviceNeeded)
        {
            this.serviceNeeded = serviceNeeded;
        }


        ///
        /// ServiceNeeded.
        /// 
        /// 
        /// time for device service has passed
        /// 
        public TBool ServiceNeeded
        {
            get { return this.serviceNeeded; }
            set { this.serviceNeeded = value; }
        }

        public override ushort Variable_Id { get { return VariableId; } }

        public override ushort Category { get { return (ushort)VariableCategory.General; } }

        public override byte Func_InterfaceId { get { return (byte)StInterfaceType.Both; } }

        /// <summary>
        /// A constant hash for every instance stays consistent with Equals, since two records whose
        /// flags are equal always hash the same.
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

            // Flags are compared only on an exact type match; anything else, including a subclass,
            // goes to base.Equals.
            if (obj.GetType() == typeof(MaintenanceServiceNeeded))
            {
                MaintenanceServiceNeeded var = (MaintenanceServiceNeeded)obj;
                if (!this.serviceNeeded.Equals(var.serviceNeeded))
                    return false;
                return true;
            }

            return base.Equals(obj);
        }

        public static bool operator ==(MaintenanceServiceNeeded a, MaintenanceServiceNeeded b)
        {
            // Both null gives true and only the left null gives false. Otherwise Equals decides,
            // and it returns false for a null right side.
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

        public static bool operator !=(MaintenanceServiceNeeded a, MaintenanceServiceNeeded b)
        {
            return !(a == b);
        }

        #region Other custom methods

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                serviceNeeded.ToBinaryStream(writer);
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
                Globals.UnPack<TBool>(reader, out serviceNeeded);
                // Complete is set only after the flag is read. On any exception the status becomes
                // Failed and the exception is rethrown.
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
