/*
 * Holds the list of trace-store start settings for boot and reports a fixed variable id, category
 * and interface id to the framework. Callers build it from a given list or an empty default, and
 * can swap the list through an array-typed property. The framework writes it with ToBinaryStream
 * and fills it with ParseBinaryStream. The list is the only field, so equality and the binary form
 * both come down to the list wrapper's own Equals and stream methods.
 */
#region Using Directives

using System;
using System.IO;


using Brimeto.Core.DeviceCommon;

using Brimeto.Types.Devices;
using Brimeto.Types;

#endregion

namespace Brimeto.Sally.Stm32
{
    #region BootTraceSettings

    [Variable]
    internal class BootTraceSettings : VariableType
    {
        #region Ctor

        public BootTraceSettings()
        {
            // Starting from an empty list rather than null lets a fresh instance be compared or
            // serialized before any settings are assigned.
            traceSettingList = new TArray< TraceStoreStartSetting >();
        }

        public BootTraceSettings( TArray< TraceStoreStartSetting > traceSettingList )
        {
            // The given list is kept as passed; a null argument is stored unchecked, and Equals
            // and ToBinaryStream then dereference it.
            this.traceSettingList = traceSettingList;
        }

        #endregion

        #region Instance Members

        /// <summary>
        /// Every instance reports this same id through Variable_Id.
        /// </summary>
        public const UInt16 VariableId = 0x1301;

        private TArray< TraceStoreStartSetting > traceSettingList;

        public TraceStoreStartSetting[] TraceSettingList
        {
            // The getter and setter convert between the internal TArray wrapper and a plain array
            // through the casts those types define, so callers never handle the wrapper.
            get { return (TraceStoreStartSetting[]) traceSettingList; }
            set { traceSettingList = (TArray< TraceStoreStartSetting >) value; }
        }

        public override UInt16 Variable_Id
        {
            get { return VariableId; }
        }

        public override UInt16 Category
        {
            get { return 32; }
        }

        public override Byte Func_InterfaceId
        {
            get { return 19; }
        }

        /// <summary>
        /// 	Default implementation of the GetHashCode method. Implementing this because the compiler
        /// 	generates a warning if not implemented. This method should not be used.
        /// </summary>
        /// <returns>
        /// 	integer hash code value
        /// </returns>
        public override int GetHashCode()
        {
            // Every instance returns the same constant, so the hash stays consistent with Equals
            // whatever the list holds.
            return 0;
        }

        /// <summary>
        /// 	Overrides the default implementation for comparing for equality.
        /// </summary>
        /// <param name="obj">
        /// 	The object to be compared for equal to this object.
        /// </param>
        /// <returns>
        /// 	returns true if successful
        /// </returns>
        public override Boolean Equals( Object obj )
        {
            if ( obj == null )
            {
                return false;
            }

            // Only an exact BootTraceSettings is compared by its list; any other type, a subclass
            // included, falls through to base.Equals.
            if ( obj.GetType() == typeof ( BootTraceSettings ) )
            {
                BootTraceSettings rhs = (BootTraceSettings) obj;

                // Equality rests entirely on the list wrapper's Equals, since the list is the only
                // field.
                if ( this.traceSettingList.Equals( rhs.traceSettingList ) == false ) return false;

                return true;
            }

            return base.Equals( obj );
        }

        /// <summary>
        /// 	Overrides the default implementation to compare for equality.
        /// </summary>
        /// <param name="a">left side argument</param>
        /// <param name="b">right side argument</param>
        /// <returns>
        /// 	true if the objects hold the same value
        /// </returns>
        public static Boolean operator ==( BootTraceSettings a, BootTraceSettings b )
        {
            // Two nulls are equal, and a null left side against a non-null right side is not; a
            // non-null left side goes to Equals, which returns false for a null right side.
            if ( ( (Object) a == null ) && ( (Object) b == null ) )
            {
                return true;
            }
            if ( (Object) a == null )
            {
                return false;
            }

            return a.Equals( b );
        }

        /// <summary>
        /// 	Overrides the default implementation to compare for inequality.
        /// </summary>
        /// <param name="a">left side argument</param>
        /// <param name="b">right side argument</param>
        /// <returns>
        /// 	false if the objects hold the same value
        /// </returns>
        public static Boolean operator !=( BootTraceSettings a, BootTraceSettings b )
        {
            return !( a == b );
        }

        /// <summary>
        /// 	Function used by the RWC framework to serialize this type to binary. Members are packed
        /// 	to the <c> BinaryWriter </c> in the order they appear in the RWC schema.
        /// </summary>
        /// <param name="writer">
        /// 	A <see cref="System.IO.BinaryWriter" /> to serialize the data to.
        /// </param>
        public override void ToBinaryStream( BinaryWriter writer )
        {
            try
            {
                // The list is the whole payload, and ParseBinaryStream must read back the same
                // shape.
                traceSettingList.ToBinaryStream( writer );
            }
            catch ( Exception )
            {
                throw;
            }
        }

        /// <summary>
        /// 	Function used by the RWC framework to deserialize the datatype from binary form.
        /// 	Members are read from the stream in the schema order.
        /// </summary>
        /// <param name="reader">
        /// 	The <see cref="System.IO.BinaryReader" /> stream to read data from.
        /// </param>
        /// <param name="count">
        /// </param>
        public override void ParseBinaryStream( BinaryReader reader, Int32 count )
        {
            try
            {
                reader.UnPack( out traceSettingList );
                // Marked complete only after the list has been read without error.
                Parsed = ParsedStatus.Complete;
            }
            catch ( Exception )
            {
                // The failure is recorded in Parsed before the exception propagates; nothing here
                // restores the previous list.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        #endregion
    }

    #endregion
}
