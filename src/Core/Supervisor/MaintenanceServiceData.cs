/*
 * Records the maintenance schedule as record 0xFF0D in the State category: a 32-bit service period
 * followed by a variable-length array of TSyncTime entries for the services performed.
 * ToBinaryStream writes the period and then the array. ParseBinaryStream reads them back in the
 * same order into an instance made by the parameterless constructor, marking the parse status as
 * it goes. Callers see the entries as a plain TSyncTime[] through a property that converts to and
 * from the TArray held inside, and equality is by value over both fields.
 */
using System;
using System.IO;

using Brimeto.Core.CommonTypes;

using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.Supervisor
{
    [Variable]
    internal class MaintenanceServiceData : VariableType
    {
        public const ushort VariableId = 65293; //0xFF0D

        private TU32 servicePeriod;
        private TArray<TSyncTime> performedServices;

        ///
        /// Parameterless constructor for use as UNPACK target.
        ///
        public MaintenanceServiceData()
        {
            servicePeriod = new TU32();
            // An empty TArray gives serialization and Equals an array to use before any parse or
            // assignment.
            performedServices = new TArray<TSyncTime>();
        }

        public MaintenanceServiceData(TU32 servicePeriod, TArray<TSyncTime> performedServices)
        {
            this.servicePeriod = servicePeriod;
            this.performedServices = performedServices;
        }


        ///
        /// ServicePeriod.
        /// 
        /// 
        /// time between maintenance periods (seconds)
        /// 
        public TU32 ServicePeriod
        {
            get { return this.servicePeriod; }
            set { this.servicePeriod = value; }
        }

        ///
        /// performedServices.
        /// 
        /// 
        /// time  service has been performed
        /// 
        public TSyncTime[] PerformedServices
        {
            // TArray and an array are unrelated types, so these casts compile only through
            // conversion operators defined on TArray. The setter replaces the whole stored array
            // rather than editing it.
            get { return (TSyncTime[])this.performedServices; }
            set { this.performedServices = (TArray<TSyncTime>)value; }
        }

        public override ushort Variable_Id { get { return VariableId; } }

        public override ushort Category { get { return (ushort)VariableCategory.State; } }

        public override byte Func_InterfaceId { get { return (byte)StInterfaceType.Both; } }

        public override int GetHashCode()
        {
            // A constant hash stays consistent with the field-by-field Equals below.
            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (obj.GetType() == typeof(MaintenanceServiceData))
            {
                MaintenanceServiceData var = (MaintenanceServiceData)obj;
                // The period is compared first and the array only if the periods match. The array
                // comparison is whatever TArray's own Equals defines.
                if (!this.servicePeriod.Equals((Object)var.servicePeriod))
                    return false;
                if (!this.performedServices.Equals(var.performedServices))
                    return false;
                return true;
            }

            return base.Equals(obj);
        }

        public static bool operator ==(MaintenanceServiceData a, MaintenanceServiceData b)
        {
            // Two nulls are equal and a null left side is unequal to anything else. A live left
            // side defers to Equals, which rejects a null right side.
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

        public static bool operator !=(MaintenanceServiceData a, MaintenanceServiceData b)
        {
            return !(a == b);
        }

        #region Other custom methods

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                servicePeriod.ToBinaryStream(writer);
                // The array is written after the period, matching the order ParseBinaryStream
                // reads them in.
                performedServices.ToBinaryStream(writer);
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
                Globals.UnPack<TU32>(reader, out servicePeriod);
                Globals.UnPack<TArray<TSyncTime>>(reader, out performedServices);
                // Complete only after both the period and the array are read. Any exception sets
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
