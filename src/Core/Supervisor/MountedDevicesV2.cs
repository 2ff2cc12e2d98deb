/*
 * Lists the mounted devices as record 0xFF0B in the State category, with an array of
 * MountedDeviceV2 entries as its only payload. ParseBinaryStream unpacks the whole array from a
 * BinaryReader into an instance built by the parameterless constructor, and ToBinaryStream writes
 * it back the same way. The Devices property exposes the entries as a plain MountedDeviceV2[] by
 * converting from and to the TArray kept inside. Equality defers to that TArray's own Equals.
 */
using System;
using System.IO;
using Brimeto.Core.CommonTypes;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.Supervisor
{
    [Variable]
    internal class MountedDevicesV2 : VariableType
    {
        public const ushort VariableId = 65291; //0xFF0B

        private TArray<MountedDeviceV2> devices;

        ///
        /// Parameterless constructor for use as UNPACK target.
        ///
        public MountedDevicesV2()
        {
            // Starts empty, so a target that has not yet been parsed still serializes and
            // compares.
            devices = new TArray<MountedDeviceV2>();
        }

        public MountedDevicesV2(TArray<MountedDeviceV2> devices)
        {
            this.devices = devices;
        }

        ///
        /// Devices.
        /// 
        /// 
        /// List of mounted devices.
        /// 
        public MountedDeviceV2[] Devices
        {
            // The casts rely on conversion operators defined on TArray, since an array and TArray
            // are otherwise unrelated. Assigning replaces the whole list.
            get { return (MountedDeviceV2[])this.devices; }
            set { this.devices = (TArray<MountedDeviceV2>)value; }
        }

        public override ushort Variable_Id { get { return VariableId; } }

        public override ushort Category { get { return (ushort)VariableCategory.State; } }

        public override byte Func_InterfaceId { get { return (byte)StInterfaceType.Both; } }

        public override int GetHashCode()
        {
            // One constant for all instances keeps hashing consistent with the array-based Equals.
            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Only an exact MountedDevicesV2 is compared by its array; other types go to
            // base.Equals.
            if (obj.GetType() == typeof(MountedDevicesV2))
            {
                MountedDevicesV2 var = (MountedDevicesV2)obj;
                if (!devices.Equals(var.devices))
                    return false;
                return true;
            }

            return base.Equals(obj);
        }

        public static bool operator ==(MountedDevicesV2 a, MountedDevicesV2 b)
        {
            // Both null gives true and a null left side alone gives false. Otherwise the result
            // comes from Equals, which is false for a null right side.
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

        public static bool operator !=(MountedDevicesV2 a, MountedDevicesV2 b)
        {
            return !(a == b);
        }

        #region Other custom methods

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                devices.ToBinaryStream(writer);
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
                Globals.UnPack<TArray<MountedDeviceV2>>(reader, out devices);
                // Complete only after the array is unpacked. An exception marks Failed and
                // propagates.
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
