/*
 * Holds one camera exposure setting (an on/off flag, an exposure time, a gain and a white balance)
 * and moves it to and from the instrument's binary stream. ToBinaryStream writes the four fields
 * in a fixed order, and ParseBinaryStream reads them back in that same order, recording Complete
 * or Failed in Parsed. Equals compares the four fields one by one. The == and != operators handle
 * null and identical references first, then rely on Equals.
 */
using Brimeto.Sally.CameraS;
using Brimeto.Types;
using System;
using System.IO;

namespace Brimeto.Sally.CameraSTest
{
    [Data]
    class ExposureSetting : Brimeto.Types.Devices.DeviceValueType
    {
        private Brimeto.Types.TBool used;
        private Brimeto.Types.TD32 exposureTime;
        private Brimeto.Types.TD32 gain;
        private Brimeto.Sally.CameraS.WhiteBalance whiteBalance;
        /// <summary>
        /// Returned through Type_Id; BrightnessLimit and ExposureLimit use 9986 and 9987, so the
        /// three types never share a value.
        /// </summary>
        public const ushort TypeId = 9985;

        /// <summary>
        /// Gives every field an object, with the flag off, so that ToBinaryStream and Equals can
        /// call into each field on a freshly built setting.
        /// </summary>
        public ExposureSetting()
        {
            used = new Brimeto.Types.TBool(false);
            exposureTime = new Brimeto.Types.TD32();
            gain = new Brimeto.Types.TD32();
            whiteBalance = new CameraS.WhiteBalance();
        }
        /// <summary>
        /// Stores the four arguments as given, with no checks; a null argument makes ToBinaryStream
        /// or Equals throw once they reach that field.
        /// </summary>
        public ExposureSetting(Brimeto.Types.TBool used, Brimeto.Types.TD32 exposureTime, Brimeto.Types.TD32 gain, CameraS.WhiteBalance whiteBalance)
        {
            this.used = used;
            this.exposureTime = exposureTime;
            this.gain = gain;
            this.whiteBalance = whiteBalance;
        }
        public Brimeto.Types.TBool Used
        {
            get { return used; } set { used = value; }
        }
        public Brimeto.Types.TD32 ExposureTime
        {
            get { return exposureTime; } set { exposureTime = value; }
        }
        public Brimeto.Types.TD32 Gain
        {
            get { return gain; } set { gain = value; }
        }
        public CameraS.WhiteBalance WhiteBalance
        {
            get { return whiteBalance; } set { whiteBalance = value; }
        }
        public override ushort Type_Id
        {
            get { return ExposureSetting.TypeId; }
        }
        /// <summary>
        /// Every instance hashes to 0, which stays consistent with the field-by-field Equals
        /// whatever values the fields hold.
        /// </summary>
        public override int GetHashCode()
        {
            // Overwriting hash code to prevent warning message.
            return 0;
        }
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            // Requires the exact runtime type, so an instance of a derived class never reaches the
            // field comparison, even when its fields match.
            if (typeof(ExposureSetting) == obj.GetType())
            {
                ExposureSetting tstruct = (ExposureSetting)obj;
                // Comparison stops at the first field that differs; for example, two settings with
                // the same flag and exposure time but different gains return false without
                // comparing white balance.
                if (used.Equals(tstruct.used) == false)
                    return false;
                if (exposureTime.Equals(tstruct.exposureTime) == false)
                    return false;
                if (gain.Equals(tstruct.gain) == false)
                    return false;
                if (whiteBalance.Equals(tstruct.whiteBalance) == false)
                    return false;
                return true;
            }
            else //if the object we are comparing to is not this type we just do the default .net equals that will compare the object handle.
            {
                return base.Equals(obj);
            }
        }

        /// <summary>
        /// With a set and b null, ReferenceEquals fails, a is not null, and a.Equals(null) returns
        /// false at its null check, so only the left operand needs an explicit null test.
        /// </summary>
        public static bool operator ==(ExposureSetting a, ExposureSetting b)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)a == null))
            {
                return false;
            }

            // Return true if the fields match:
            return a.Equals(b);
        }
        public static bool operator !=(ExposureSetting a, ExposureSetting b)
        {
            return !(a == b);
        }
        /// <summary>
        /// The write order here (flag, exposure time, gain, white balance) is the layout
        /// ParseBinaryStream reads; reordering one method without the other shifts every later
        /// field.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                used.ToBinaryStream(writer);
                exposureTime.ToBinaryStream(writer);
                gain.ToBinaryStream(writer);
                whiteBalance.ToBinaryStream(writer);
            }
            catch (System.Exception)
            {
                // A bare throw passes the original exception and stack trace on unchanged.
                throw;
            }
        }
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out used);
                Globals.UnPack(reader, out exposureTime);
                Globals.UnPack(reader, out gain);
                Globals.UnPack(reader, out whiteBalance);
                // Reached only after all four reads have succeeded.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (System.Exception)
            {
                // A failure partway leaves the fields read before it with their new values and the
                // rest with their old ones; Failed is what marks that mixed state before the
                // exception propagates.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}; //namespace CameraSTest
