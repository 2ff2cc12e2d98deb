/*
 * Keeps a List of elements that reads and writes itself as a binary count followed by each
 * element's own encoding, and compares by content. ParseBinaryStream reads a TU32 count and builds
 * that many items through UnArray, each created with new T() and asked to parse one value.
 * ToBinaryStream writes the count and then each element. Parsed records whether the last parse
 * completed or failed. Equality, ==, != and the array conversions all work element by element,
 * while the hash is one value per closed type.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;

namespace Brimeto.Types
{
[TypeConverter(typeof(System.ComponentModel.TypeConverter))]
    internal class TArray<T> : List<T>, ICalrivoTypeSerialize
        where T : class, new()
    {
        /// <summary>
        /// Backs Parsed; within this class only ParseBinaryStream assigns it.
        /// </summary>
        ParsedStatus _parsed;
        #region Constructors

        public TArray() : base() { }
        public TArray(Int32 capacity) : base(capacity) { }
        /// <summary>
        /// Pre-sizes the list to the array length; a null array gives an empty list.
        /// </summary>
        public TArray(T[] values) : base(values == null ? 0 : values.Length)
        {
            if (values != null)
            {
                this.AddRange(values);
            }
        }
        public TArray(Int32 capacity, T[] values) : base(capacity)
        {
            if (values != null)
            {
                this.AddRange(values);
            }
        }

        #endregion

        #region IBrimetoGenericType

        /// <summary>
        ///   Did we parse a tree?
        /// </summary>
        [Browsable(false)]
        public ParsedStatus Parsed
        {
            get { return _parsed; }
            protected set { _parsed = value; }
        }

        /// <summary>
        ///   Did we parse a tree?
        /// </summary>
        [Browsable(false)]
        public Boolean ParsedOk
        {
            get { return this.Parsed == ParsedStatus.Complete; }
        }

        #endregion IBrimetoGenericType
        
        /// <summary>
        /// Returns null for a length of zero or less. Otherwise it returns exactly length new
        /// items, each filling itself from the next bytes of reader.
        /// </summary>
        protected static T[] UnArray(BinaryReader reader, Int32 length)
        {
            if (length > 0)
            {
                var retVal = new List<T>();
                for (var i = 0; i < length; i++)
                {
                    // An item that does not implement ICalrivoTypeSerialize is added with default
                    // content and consumes no bytes.
                    var item = new T();
                    var si = item as ICalrivoTypeSerialize;
                    if (si != null)
                    {
                        si.ParseBinaryStream(reader, 1);
                    }
                    retVal.Add(item);
                }
                return retVal.ToArray();
            }

            return null;
        }

        /// <summary>
        /// Parsed items are appended to whatever the list already holds. Any exception marks the
        /// list Failed and is rethrown unchanged.
        /// </summary>
        public void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
                TU32 itemCount = new TU32();
                itemCount.ParseBinaryStream(reader, 1);

                // An empty array counts as a complete parse, with nothing appended.
                if (itemCount == 0)
                {
                    this.Parsed = ParsedStatus.Complete;
                    return;
                }

                T[] items = UnArray(reader, itemCount);

                if (items != null && items.Length > 0)
                {
                    this.AddRange(items);
                    Parsed = ParsedStatus.Complete;
                }
            }
            catch (Exception)
            {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        public void ToBinaryStream(BinaryWriter writer)
        {
            // BinaryWriter writes the Int32 count as four little-endian bytes; an empty list
            // writes nothing more.
            writer.Write(this.Count);
            if (this.Count == 0)
            {
                return;
            }
            foreach (var i in this)
            {
                // A direct cast: an element that does not implement ICalrivoTypeSerialize throws here
                // rather than being skipped.
                var si = (ICalrivoTypeSerialize)i;
                if (si != null)
                {
                    si.ToBinaryStream(writer);
                }
            }
        }

        public override Boolean Equals(Object obj)
        {
            var b = obj as TArray<T>;
            if (b == null)
            {
                return false;
            }
            // Compares element by element in order, using T's default equality; lists of different
            // lengths give false.
            return this.SequenceEqual(b);
        }

        public static implicit operator T[](TArray<T> other)
        {
            if (other == null)
            {
                return null;
            }
            // List.ToArray copies, so later changes to the array do not reach the list.
            return other.ToArray();
        }

        public static implicit operator TArray<T>(T[] other)
        {
            if (other == null)
            {
                return null;
            }
            // The elements are copied into a new list sized to the array.
            return new TArray<T>(other.Length, other);
        }

        /// <summary>
        ///   Overloads the == operator so that two arrays are compared by their elements
        /// </summary>
        public static Boolean operator ==(TArray<T> a, TArray<T> b)
        {
            if ((object)a == null)
            {
                if ((object)b == null)
                {
                    return true;
                }
                return false;
            }

            // b is typed TArray<T>, so this calls the Equals(TArray<T>) overload, where a null b
            // gives false.
            return a.Equals(b);
        }

        /// <summary>
        ///   Overloads the != operator so that two arrays are compared by their elements
        /// </summary>
        public static Boolean operator !=(TArray<T> a, TArray<T> b)
        {
            if ((object)a == null)
            {
                if ((object)b == null)
                {
                    return false;
                }
                return true;
            }

            return !a.Equals(b);
        }

        public static TArray<T> FromBinaryStream(BinaryReader reader)
        {
            TArray<T> retVal;
            Globals.UnPack(reader, out retVal);
            return retVal;
        }

        public Boolean Equals(TArray<T> other)
        {
            if ((object)other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            return this.SequenceEqual(other);
        }

        /// <summary>
        /// One value is shared by every instance of the same closed type, such as all
        /// TArray&lt;X&gt;. The hash comes from the type name alone, so lists that compare equal
        /// always hash equal whatever their contents. It is computed on first use.
        /// </summary>
        private static Int32 s_hash = 0;
        public override Int32 GetHashCode()
        {
            if (s_hash == 0)
            {
                s_hash = this.GetType().FullName.GetHashCode();
            }
            return s_hash;
        }
    }
}
