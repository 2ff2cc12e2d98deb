/*
 * Defines a protocol variable that carries one value of each base type: unsigned and signed
 * integers, the two floating types, a blob, a flag, a string, a sync time and a TU32 array.
 * ToBinaryStream writes the thirteen fields in a fixed order, and ParseBinaryStream reads them
 * back through Globals.UnPack in that same order. The two lists must change together, because each
 * field is read from the position where it was written. Equals compares the fields one by one, and
 * the == and != operators route through it. Variable_Id, Category and Func_InterfaceId return
 * constants that identify the variable to VariableType.
 */
using System;
using System.IO;
using Brimeto.Types.Devices;
using Brimeto.Types;
using Brimeto.Core.CommonTypes;

namespace Brimeto.Core.DeviceCommon
{   
    /// <summary>
    /// Summary description for Var_TestBaseTypes.
    /// </summary>     
    [Variable]
    class Var_TestBaseTypes : VariableType
    {
        /// <summary>
        /// Each field starts as a fresh default instance in the parameterless constructor. The
        /// setters, the full constructor and ParseBinaryStream each replace a field wholesale
        /// rather than changing it in place.
        /// </summary>
        private Brimeto.Types.TU8 u8;
        private Brimeto.Types.TU16 u16;
        private Brimeto.Types.TU32 u32;
        private Brimeto.Types.TS8 s8;
        private Brimeto.Types.TS16 s16;
        private Brimeto.Types.TS32 s32;
        private Brimeto.Types.TD32 d32;
        private Brimeto.Types.TD64 d64;
        private Brimeto.Types.TBlob blob;
        private Brimeto.Types.TBool trueOrFalse;
        private Brimeto.Types.TStringA stringA;
        private Brimeto.Core.CommonTypes.TSyncTime syncTime;
        /// <summary>
        /// Kept as a TArray so it can serialise itself, while the Array property exposes it as a
        /// plain TU32 array through TArray's conversions.
        /// </summary>
        private Brimeto.Types.TArray<Brimeto.Types.TU32> array;

        /// <summary>
        /// Variable_Id returns this value, and because it is a public constant other code can read
        /// it without an instance.
        /// </summary>
        public const ushort VariableId = 0x0201;

        /// <summary>
        /// Builds every field, so Equals and ToBinaryStream, which call into each field, can run on
        /// a newly created instance.
        /// </summary>
        public Var_TestBaseTypes()
        {
            u8 = new Brimeto.Types.TU8();
            u16 = new Brimeto.Types.TU16();
            u32 = new Brimeto.Types.TU32();
            s8 = new Brimeto.Types.TS8();
            s16 = new Brimeto.Types.TS16();
            s32 = new Brimeto.Types.TS32();
            d32 = new Brimeto.Types.TD32();
            d64 = new Brimeto.Types.TD64();
            blob = new Brimeto.Types.TBlob();
            trueOrFalse = new Brimeto.Types.TBool();
            stringA = new Brimeto.Types.TStringA();
            syncTime = new Brimeto.Core.CommonTypes.TSyncTime();
            array = new Brimeto.Types.TArray<Brimeto.Types.TU32>();
        }

        /// <summary>
        /// Stores the arguments as given, without null checks. A null argument makes Equals or
        /// ToBinaryStream throw when it reaches that field.
        /// </summary>
        public Var_TestBaseTypes(Brimeto.Types.TU8 u8, Brimeto.Types.TU16 u16, Brimeto.Types.TU32 u32, Brimeto.Types.TS8 s8, Brimeto.Types.TS16 s16, Brimeto.Types.TS32 s32, Brimeto.Types.TD32 d32, Brimeto.Types.TD64 d64, Brimeto.Types.TBlob blob, Brimeto.Types.TBool trueOrFalse, Brimeto.Types.TStringA stringA, Brimeto.Core.CommonTypes.TSyncTime syncTime, Brimeto.Types.TArray<Brimeto.Types.TU32> array)
        {
            this.u8 = u8;
            this.u16 = u16;
            this.u32 = u32;
            this.s8 = s8;
            this.s16 = s16;
            this.s32 = s32;
            this.d32 = d32;
            this.d64 = d64;
            this.blob = blob;
            this.trueOrFalse = trueOrFalse;
            this.stringA = stringA;
            this.syncTime = syncTime;
            this.array = array;
        }

        public Brimeto.Types.TU8 U8
        {
            get{ return u8; }
            set { u8 = value; }
        }

        public Brimeto.Types.TU16 U16
        {
            get{ return u16; }
            set { u16 = value; }
        }

        public Brimeto.Types.TU32 U32
        {
            get{ return u32; }
            set { u32 = value; }
        }

        public Brimeto.Types.TS8 S8
        {
            get{ return s8; }
            set { s8 = value; }            
        }

        public Brimeto.Types.TS16 S16
        {
            get{ return s16; }
            set { s16 = value; } 
        }

        public Brimeto.Types.TS32 S32
        {
            get{ return s32; }
            set { s32 = value; } 
        }

        public Brimeto.Types.TD32 D32
        {
            get{ return d32; }
            set { d32 = value; } 
        }

        public Brimeto.Types.TD64 D64
        {
            get{ return d64; }
            set { d64 = value; } 
        }

        public Brimeto.Types.TBlob Blob
        {
            get{ return blob; }
            set { blob = value; } 
        }

        public Brimeto.Types.TBool TrueOrFalse
        {
            get{ return trueOrFalse; }
            set { trueOrFalse = value; } 
        }

        public Brimeto.Types.TStringA StringA
        {
            get{ return stringA; }
            set { stringA = value; } 
        }

        public Brimeto.Core.CommonTypes.TSyncTime SyncTime
        {
            get{ return syncTime; }
            set { syncTime = value; } 
        }

        /// <summary>
        /// Both directions go through explicit conversions between TArray&lt;TU32&gt; and TU32[],
        /// and assigning here replaces the whole stored array.
        /// </summary>
        public Brimeto.Types.TU32[] Array
        {
            get{ return (Brimeto.Types.TU32[])array; }
            set{ array = (Brimeto.Types.TArray<Brimeto.Types.TU32>) value; }
        }

        public override ushort Variable_Id
        {
            get { return Var_TestBaseTypes.VariableId; }
        }

        public override ushort Category
        {
            get { return 0x0020; }
        }


        public override byte Func_InterfaceId { get { return 0x02; } }

        /// <summary>
        /// Every instance hashes to 0, so equal instances always share a hash code, and hashed
        /// collections rely on Equals to tell instances apart.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }
        /// <summary>
        /// Only an object whose runtime type is exactly Var_TestBaseTypes is compared field by
        /// field, and the comparison stops at the first field that differs. Any other type,
        /// including a derived type, is passed to base.Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (obj.GetType() == typeof(Var_TestBaseTypes))
            {
                Var_TestBaseTypes _obj = (Var_TestBaseTypes)obj;
                if (!this.u8.Equals(_obj.u8)) return false;
                if (!this.u16.Equals(_obj.u16)) return false;
                if (!this.u32.Equals(_obj.u32)) return false;
                if (!this.s8.Equals(_obj.s8)) return false;
                if (!this.s16.Equals(_obj.s16)) return false;
                if (!this.s32.Equals(_obj.s32)) return false;
                if (!this.d32.Equals(_obj.d32)) return false;
                if (!this.d64.Equals(_obj.d64)) return false;
                if (!this.blob.Equals(_obj.blob)) return false;
                if (!this.trueOrFalse.Equals(_obj.trueOrFalse)) return false;
                if (!this.stringA.Equals(_obj.stringA)) return false;
                if (!this.syncTime.Equals(_obj.syncTime)) return false;
                if (!this.array.Equals(_obj.array)) return false;
                return true;
            }
            else
                return base.Equals(obj);
        }

        /// <summary>
        /// Two null references are equal, and a null left side against a non-null right side is
        /// unequal. Otherwise Equals decides, so a non-null x == null gives false through Equals'
        /// obj == null check.
        /// </summary>
        public static bool operator ==(Var_TestBaseTypes a, Var_TestBaseTypes b)
        {
            if ((object)a == null && (object)b == null)
                return true;
            if ((object)a == null)
                return false;
            return a.Equals(b);
        }

        public static bool operator !=(Var_TestBaseTypes a, Var_TestBaseTypes b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Writes the fields one after another in declaration order. An exception from any field
        /// propagates unchanged, and the fields before it are already in the stream.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                this.u8.ToBinaryStream(writer);
                this.u16.ToBinaryStream(writer);
                this.u32.ToBinaryStream(writer);
                this.s8.ToBinaryStream(writer);
                this.s16.ToBinaryStream(writer);
                this.s32.ToBinaryStream(writer);
                this.d32.ToBinaryStream(writer);
                this.d64.ToBinaryStream(writer);
                this.blob.ToBinaryStream(writer);
                this.trueOrFalse.ToBinaryStream(writer);
                this.stringA.ToBinaryStream(writer);
                this.syncTime.ToBinaryStream(writer);
                this.array.ToBinaryStream(writer);
            }
            catch(Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the fields in exactly the order ToBinaryStream writes them, and replaces each
        /// field with the unpacked instance.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
                Globals.UnPack(reader, out this.u8);
                Globals.UnPack(reader, out this.u16);
                Globals.UnPack(reader, out this.u32);
                Globals.UnPack(reader, out this.s8);
                Globals.UnPack(reader, out this.s16);
                Globals.UnPack(reader, out this.s32);
                Globals.UnPack(reader, out this.d32);
                Globals.UnPack(reader, out this.d64);
                Globals.UnPack(reader, out this.blob);
                Globals.UnPack(reader, out this.trueOrFalse);
                Globals.UnPack(reader, out this.stringA);
                Globals.UnPack(reader, out this.syncTime);
                Globals.UnPack(reader, out this.array);
                // Parsed is set to Complete only after all thirteen fields have been read.
                Parsed = ParsedStatus.Complete;
            }
            catch(Exception)
            {
                // On failure the status becomes Failed before the exception is rethrown. Fields
                // unpacked before the failing one keep their newly read values.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
