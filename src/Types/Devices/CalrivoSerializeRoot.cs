using System;
using System.IO;

namespace Brimeto.Types.Devices
{
    /// <summary>
    /// Root of every message, variable and value type: the parse status and the enum helpers.
    /// An enum goes on the wire at the width of its underlying type, little-endian.
    /// </summary>
    internal abstract class CalrivoSerializeRoot : ICalrivoTypeSerialize
    {
        protected CalrivoSerializeRoot()
        {
        }

        public ParsedStatus Parsed { get; protected set; }

        public bool ParsedOk
        {
            get { return Parsed == ParsedStatus.Complete; }
        }

        public abstract void ParseBinaryStream(BinaryReader reader, int count);

        public abstract void ToBinaryStream(BinaryWriter writer);

        /// <summary>
        /// Parses with the bytes left in the stream as the count.
        /// </summary>
        public void ParseBinaryStream(BinaryReader reader)
        {
            ParseBinaryStream(reader, (int)(reader.BaseStream.Length - reader.BaseStream.Position));
        }

        /// <summary>
        /// Writes value, an enum or a number, at the width of T's underlying type.
        /// </summary>
        public static void WriteEnum<T>(object value, BinaryWriter writer)
        {
            WriteNumber(Enum.GetUnderlyingType(typeof(T)), value, writer);
        }

        /// <summary>
        /// Writes the enum at the width of its own underlying type.
        /// </summary>
        public static void WriteEnum(Enum value, BinaryWriter writer)
        {
            WriteNumber(Enum.GetUnderlyingType(value.GetType()), value, writer);
        }

        /// <summary>
        /// Reads an enum of type T at the width of its underlying type and returns it boxed.
        /// </summary>
        public static object ReadEnum<T>(BinaryReader reader)
        {
            object raw;
            switch (Type.GetTypeCode(Enum.GetUnderlyingType(typeof(T))))
            {
                case TypeCode.Byte: raw = reader.ReadByte(); break;
                case TypeCode.SByte: raw = reader.ReadSByte(); break;
                case TypeCode.UInt16: raw = reader.ReadUInt16(); break;
                case TypeCode.Int16: raw = reader.ReadInt16(); break;
                case TypeCode.UInt32: raw = reader.ReadUInt32(); break;
                case TypeCode.Int32: raw = reader.ReadInt32(); break;
                case TypeCode.UInt64: raw = reader.ReadUInt64(); break;
                default: raw = reader.ReadInt64(); break;
            }
            return Enum.ToObject(typeof(T), raw);
        }

        protected static void UnPack<T>(BinaryReader reader, out T value) where T : ICalrivoTypeSerialize, new()
        {
            Globals.UnPack(reader, out value);
        }

        private static void WriteNumber(Type underlying, object value, BinaryWriter writer)
        {
            // Enum values are converted through their numeric value, so a value of another enum
            // or a plain number of any width is accepted.
            object number = value is Enum ? Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType())) : value;
            switch (Type.GetTypeCode(underlying))
            {
                case TypeCode.Byte: writer.Write(unchecked((byte)Convert.ToInt64(number))); break;
                case TypeCode.SByte: writer.Write(unchecked((sbyte)Convert.ToInt64(number))); break;
                case TypeCode.UInt16: writer.Write(unchecked((ushort)Convert.ToInt64(number))); break;
                case TypeCode.Int16: writer.Write(unchecked((short)Convert.ToInt64(number))); break;
                case TypeCode.UInt32: writer.Write(unchecked((uint)Convert.ToInt64(number))); break;
                case TypeCode.Int32: writer.Write(unchecked((int)Convert.ToInt64(number))); break;
                case TypeCode.UInt64: writer.Write(number is ulong ? (ulong)number : unchecked((ulong)Convert.ToInt64(number))); break;
                default: writer.Write(Convert.ToInt64(number)); break;
            }
        }
    }
}
