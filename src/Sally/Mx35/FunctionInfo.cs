/*
 * Holds a function number, a process number and a process name as one value that travels over the
 * instrument link. ToBinaryStream writes the three fields in a fixed order, and ParseBinaryStream
 * reads them back in that same order, so the two methods must change together. Equals compares the
 * fields one by one, and the == and != operators route through it.
 */
using System;
using System.IO;

using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.Mx35
{
    [Brimeto.Types.Data]
    internal class FunctionInfo : DeviceValueType
    {
        /// <summary>
        /// Fixed identifier returned by Type_Id, so every FunctionInfo reports the same value
        /// whatever its contents.
        /// </summary>
        public const ushort TypeId = 5001;

        TU8 functionId;
        TU32 processId;
        TStringA processName;

        #region Constructors
        /// <summary>
        /// Default Constructor
        /// </summary>
        public FunctionInfo()
        {
            // Each field gets its own empty instance, so the properties, Equals and ToBinaryStream
            // never find a null after default construction.
            functionId = new TU8();
            processId = new TU32();
            processName = new TStringA();
        }

        /// <summary>
        /// The Constructor.
        /// </summary>
        /// <param name="functionId">Function id</param>
        /// <param name="processId">Process id</param>
        /// <param name="processName">Name of the process</param>
        public FunctionInfo(TU8 functionId, TU32 processId, TStringA processName)
        {
            // The given objects are stored as they are, and a null here would make Equals or
            // ToBinaryStream throw when they dereference that field.
            this.functionId = functionId;
            this.processId = processId;
            this.processName = processName;
        }
        #endregion

        #region Properties

        public TU8 FunctionId
        {
            get { return functionId; }
            set { functionId = value; }
        }
        public TU32 ProcessId
        {
            get { return processId; }
            set { processId = value; }
        }
        public TStringA ProcessName
        {
            get { return processName; }
            set { processName = value; }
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
            // A constant hash keeps equal objects hashing alike, even though the compared fields
            // can be replaced through the setters.
            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Only an exact FunctionInfo is compared field by field, while a derived type or any
            // other object is left to the base comparison.
            if (obj.GetType() != typeof(FunctionInfo))
            {
                return base.Equals(obj);
            }

            FunctionInfo b = (FunctionInfo)obj;
            if (!functionId.Equals(b.functionId)) return false;
            if (!processId.Equals(b.processId)) return false;
            if (!processName.Equals(b.processName)) return false;
            return true;
        }

        public static bool operator ==(FunctionInfo a, FunctionInfo b)
        {
            // The casts to object stop this operator from calling itself. Two nulls are equal, and
            // a null left side is unequal to anything else; otherwise Equals decides, and it
            // returns false for a null right side.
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

        public static bool operator !=(FunctionInfo a, FunctionInfo b)
        {
            return (a == b) ? false : true;
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // This order is the wire layout (function, process number, process name) and must
                // mirror ParseBinaryStream.
                functionId.ToBinaryStream(writer);
                processId.ToBinaryStream(writer);
                processName.ToBinaryStream(writer);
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
                // The fields are filled in place, so if a later read throws, the fields read
                // earlier already hold the new values.
                Globals.UnPack(reader, out functionId);
                Globals.UnPack(reader, out processId);
                Globals.UnPack(reader, out processName);
                // Complete is set only after all three reads succeed, and any exception marks the
                // object Failed and is rethrown to the caller.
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
