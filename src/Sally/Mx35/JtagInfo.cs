/*
 * Carries a chip's device text, identity code and user code as one value for the instrument link.
 * The binary layout is device text, then identity code, then user code. It is written by
 * ToBinaryStream and read back in the same order by ParseBinaryStream. Equality compares those
 * three fields, and the == and != operators are built on Equals.
 */
using System;
using System.IO;

using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.Mx35
{
    [Brimeto.Types.Data]
    internal class JtagInfo : DeviceValueType
    {
        /// <summary>
        /// Fixed identifier returned by Type_Id for every JtagInfo.
        /// </summary>
        public const ushort TypeId = 12803;

        TStringA deviceInfo;
        TU32 idCode;
        TU32 userCode;
        
        #region Constructors
        /// <summary>
        /// Default Constructor
        /// </summary>
        public JtagInfo()
        {
            // A default instance holds the text "None" and zero for both codes, not empty values,
            // and Equals compares against exactly these.
            deviceInfo = new TStringA("None");
            idCode = new TU32(0);
            userCode = new TU32(0);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="deviceInfo">A structure containing the JTAG device information.</param>
        /// <param name="idCode">Returns the IDCODE for the current device.</param>
        /// <param name="userCode">Returns the USER_CODE for the current device.</param>
        public JtagInfo(TStringA deviceInfo, TU32 idCode, TU32 userCode)
        {
            // The arguments are kept as given, and a null field would throw once Equals or
            // ToBinaryStream calls into it.
            this.deviceInfo = deviceInfo;
            this.idCode = idCode;
            this.userCode = userCode;
        }
        #endregion

        #region Properties
        public TStringA DeviceInfo
        {
            get { return deviceInfo; }
            set { deviceInfo = value; }
        }
        public TU32 IdCode
        {
            get { return idCode; }
            set { idCode = value; }
        }

        public TU32 UserCode
        {
            get { return userCode; }
            set { userCode = value; }
        }
        #endregion

        #region Device Interface Functions

        public override ushort Type_Id
        {
            get
            {
                return TypeId;
            }
        }

        public override int GetHashCode()
        {
            // Every instance hashes to the same value, which stays consistent with the field-based
            // Equals while the setters change those fields.
            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Field comparison applies only when the runtime type is exactly JtagInfo, and other
            // types go to the base Equals.
            if (obj.GetType() != typeof(JtagInfo))
            {
                return base.Equals(obj);
            }

            JtagInfo b = (JtagInfo)obj;
            if (!deviceInfo.Equals(b.deviceInfo)) return false;
            if (!idCode.Equals(b.idCode)) return false;
            if (!userCode.Equals(b.userCode)) return false;
            return true;
        }

        public static bool operator ==(JtagInfo a, JtagInfo b)
        {
            // Casting to object avoids recursing into this operator. Two nulls compare equal, and
            // a null left side against a non-null compares unequal; otherwise Equals decides.
            if (((object)a == null) && ((object)b == null))
            {
                return true;
            }
            if ((object)a == null)
            {
                return false;
            }
            return a.Equals(b);
        }

        public static bool operator !=(JtagInfo a, JtagInfo b)
        {
            // This is the negation of ==, so it follows the same null rules.
            return (a == b) ? false : true;
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The write order (device text, identity code, user code) is the wire format that
                // ParseBinaryStream expects.
                deviceInfo.ToBinaryStream(writer);
                idCode.ToBinaryStream(writer);
                userCode.ToBinaryStream(writer);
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
                Globals.UnPack(reader, out deviceInfo);
                Globals.UnPack(reader, out idCode);
                Globals.UnPack(reader, out userCode);
                // Complete is set only when all three fields were read; on an exception the status
                // becomes Failed and the exception propagates.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion
    }
}
