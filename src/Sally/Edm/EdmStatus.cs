/*
 * Reports the laser distance unit's state as four enum values: power state, measure mode, laser
 * status and measurement status. Two reports are equal only when all four values match. Each field
 * crosses the binary stream through CalrivoSerializeRoot's enum helpers in the order power, mode,
 * laser, measure. ParseBinaryStream must read in exactly the order ToBinaryStream writes, because
 * each read takes the next value off the stream. It sets Parsed to Complete after the fourth
 * value, or to Failed before rethrowing.
 */
using System;
using Brimeto.Core.CommonTypes;
using Brimeto.Core.XnpInternal;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.Edm
{
    [Data]
    class EdmStatus : DeviceValueType
    {
        DevicePowerState deviceState;
        MeasureMode mode;
        SenderLaserStatus laserStatus;
        MeasureStatus measure;

        public const ushort TypeId = 2820;

        /// <summary>
        /// A fresh report starts as power None, Prism mode, laser On and measurement Idle; a parsed
        /// report replaces all four.
        /// </summary>
        public EdmStatus()
        {
            deviceState = DevicePowerState.None;
            mode = MeasureMode.Prism;
            laserStatus = SenderLaserStatus.On;
            measure = MeasureStatus.Idle;
        }

        public EdmStatus(DevicePowerState deviceState, MeasureMode mode, SenderLaserStatus laserStatus, MeasureStatus measure)
        {
            this.deviceState = deviceState;
            this.mode = mode;
            this.laserStatus = laserStatus;
            this.measure = measure;
        }

        public DevicePowerState DeviceState
        {
            get { return deviceState; }
            set { deviceState = value; }
        }
        public MeasureMode Mode
        {
            get { return mode; }
            set { mode = value; }
        }
        public SenderLaserStatus LaserStatus
        {
            get { return laserStatus; }
            set { laserStatus = value; }
        }
        public MeasureStatus Measure
        {
            get { return measure; }
            set { measure = value; }
        }

        public override ushort Type_Id { get { return TypeId; } }

        public override int GetHashCode()
        {
            // Every instance gives the same hash code, which meets the rule that equal objects
            // have equal hashes.
            return 0;
        }

        public override bool Equals(Object obj)
        {
            if (obj == null)
                return false;

            // Compared field by field only when the exact runtime type is EdmStatus; other types
            // go to the base Equals.
            if (obj.GetType() == typeof(EdmStatus))
            {
              EdmStatus typedObj = (EdmStatus)obj;
              if (!deviceState.Equals(typedObj.deviceState)) return false;
              if (!mode.Equals(typedObj.mode)) return false;
              if (!laserStatus.Equals(typedObj.laserStatus)) return false;
              if (!measure.Equals(typedObj.measure)) return false;
              return true;
            }
            return base.Equals(obj);
        }

        /// <summary>
        /// The casts to object compare references, so two nulls give true and a null left side
        /// gives false.
        /// </summary>
        public static bool operator ==(EdmStatus a, EdmStatus b)
        {
            if ((object)a == null && (object)b == null)
                return true;
            if ((object)a == null)
                return false;

            return a.Equals(b);
        }

        public static bool operator !=(EdmStatus a, EdmStatus b)
        {
            return !(a == b);
        }

        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                #region Write code
                CalrivoSerializeRoot.WriteEnum<DevicePowerState>(deviceState, writer);
                CalrivoSerializeRoot.WriteEnum<MeasureMode>(mode, writer);
                CalrivoSerializeRoot.WriteEnum<SenderLaserStatus>(laserStatus, writer);
                CalrivoSerializeRoot.WriteEnum<MeasureStatus>(measure, writer);
                #endregion
            }
            catch (Exception)
            {
                // Rethrows as is, with no status change after a failed write.
                throw;
            }
        }

        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                #region read code
                // A read that throws partway leaves earlier fields with their new values and later
                // ones with their old, so Parsed is the value to check.
                deviceState = (DevicePowerState)CalrivoSerializeRoot.ReadEnum<DevicePowerState>(reader);
                mode = (MeasureMode)CalrivoSerializeRoot.ReadEnum<MeasureMode>(reader);
                laserStatus = (SenderLaserStatus)CalrivoSerializeRoot.ReadEnum<SenderLaserStatus>(reader);
                measure = (MeasureStatus)CalrivoSerializeRoot.ReadEnum<MeasureStatus>(reader);
                Parsed = ParsedStatus.Complete;
                #endregion
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
