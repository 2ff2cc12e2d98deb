/*
 * Holds one channel's lens shading correction, which is an X offset, a Y offset and an array of
 * coefficients, passed to and from the instrument as one value. The parameterless constructor
 * gives zero offsets and an empty array for ParseBinaryStream to fill from a reader.
 * ToBinaryStream writes the same three fields in the same order, so a value written and read back
 * has the same fields. Equals checks every field, and the operators go through Equals, so ==
 * compares contents rather than references.
 */
namespace Brimeto.Sally.CameraS
{
    using Brimeto.Types;
    using Brimeto.Types.Devices;
    using System;
    using System.IO;

    /// <summary>
    /// LensShading correction parameters, single channel per instance.
    /// 
    /// Voffset  = (128 Ц center) + YOffset
    /// Uoffset  = (128 Ц center) + XOffset
    /// 
    /// dist = sqrt(Voffset * Voffset + Uoffset * Uoffset) / 128;
    /// gainCorrection = Coefficients[0] * dist^6 + Coefficients[1] * dist^5 + Coefficients[2] * dist^4 + Coefficients[3] * dist^3 + Coefficients[4] * dist^2 + Coefficients[5] * dist + Coefficients[6];
    /// </summary>
    [Data]
    internal class LensShadingChannelSettings : DeviceValueType
    {
        /// <summary>
        /// xOffset
        /// </summary>
        private TS32 xOffset;

        /// <summary>
        /// yOffset
        /// </summary>
        private TS32 yOffset;

        /// <summary>
        /// single coefficient field for this channel, coefficient[0] maps to P0 in the description, length is 7
        /// </summary>
        private TArray<TD64> coefficients;

        /// <summary>
        /// type id
        /// </summary>
        public const ushort TypeId = 6936;

        /// <summary>
        /// Initializes a new instance of the <see cref="LensShadingChannelSettings"/> class.
        /// </summary>
        public LensShadingChannelSettings()
        {
            // New instances start with zero offsets and an empty coefficient array; a parse or a
            // setter replaces these.
            this.xOffset = new TS32(0);
            this.yOffset = new TS32(0);
            this.coefficients = new TArray<TD64>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LensShadingChannelSettings"/> class with parameters.
        /// </summary>
        /// <param name="xOffset">Item definition <see cref="LensShadingChannelSettings.XOffset"/></param>
        /// <param name="yOffset">Item definition <see cref="LensShadingChannelSettings.YOffset"/></param>
        /// <param name="coefficients">Item definition <see cref="LensShadingChannelSettings.Coefficients"/></param>
        public LensShadingChannelSettings(TS32 xOffset, TS32 yOffset, TArray<TD64> coefficients)
        {
            // The arguments are stored as given. The coefficient count is not checked here, so
            // keeping it right is up to the caller.
            this.xOffset = xOffset;
            this.yOffset = yOffset;
            this.coefficients = coefficients;
        }

        /// <summary>
        /// Gets or sets item <see cref="LensShadingChannelSettings.XOffset"/>.
        /// </summary>
        public TS32 XOffset
        {
            get
            {
                return this.xOffset;
            }

            set
            {
                this.xOffset = value;
            }
        }

        /// <summary>
        /// Gets or sets item <see cref="LensShadingChannelSettings.YOffset"/>.
        /// </summary>
        public TS32 YOffset
        {
            get
            {
                return this.yOffset;
            }

            set
            {
                this.yOffset = value;
            }
        }

        /// <summary>
        /// Gets or sets item <see cref="LensShadingChannelSettings.Coefficients"/>.
        /// </summary>
        public TD64[] Coefficients
        {
            get
            {
                // The stored TArray becomes a plain array through TArray's explicit conversion, so
                // what the returned array shares with the field depends on TArray.
                return (TD64[])this.coefficients;
            }

            set
            {
                // Assigning replaces the whole field by converting the array to TArray, so the
                // next ToBinaryStream writes the new length and values.
                this.coefficients = (TArray<TD64>)value;
            }
        }

        /// <summary>
        /// Gets the TypeID of this instance.
        /// </summary>
        public override ushort Type_Id
        {
            get
            {
                // Every instance reports the same constant, so the identifier belongs to the type
                // and not to any value.
                return LensShadingChannelSettings.TypeId;
            }
        }

        /// <summary>
        /// Gets the hash code this.
        /// </summary>
        /// <returns>
        /// int Hash
        /// </returns>
        public override int GetHashCode()
        {
            // A constant hash keeps equal instances hashing alike even though every field can
            // change through a setter; as a result, all instances fall in the same bucket of a
            // hash table.
            return 0;
        }

        /// <summary>
        /// Compares equals.
        /// </summary>
        /// <param name="obj"><see cref="LensShadingChannelSettings"/> object</param>
        /// <returns>
        /// returns true or false
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Only an object of exactly this type is compared field by field. A derived type fails
            // this test and falls through to the base comparison.
            if (obj.GetType() == typeof(LensShadingChannelSettings))
            {
                LensShadingChannelSettings _to = (LensShadingChannelSettings)obj;

                // Fields are checked in serialization order, and the first mismatch returns false
                // at once.
                if (this.xOffset.Equals(_to.xOffset) == false)
                {
                    return false;
                }

                if (this.yOffset.Equals(_to.yOffset) == false)
                {
                    return false;
                }

                // The coefficient arrays are compared by TArray's own Equals.
                if (!this.coefficients.Equals(_to.coefficients))
                {
                    return false;
                }

                return true;
            }

            return base.Equals(obj);
        }

        /// <summary>
        /// Compares equals
        /// </summary>
        /// <param name="type1">object A</param>
        /// <param name="type2">object B</param>
        /// <returns>
        /// returns true or false
        /// </returns>
        public static bool operator ==(LensShadingChannelSettings type1, LensShadingChannelSettings type2)
        {
            // The casts to object force reference checks, because == on the typed parameters would
            // call this operator again and recurse without end.
            if ((object)type1 == null && (object)type2 == null)
            {
                return true;
            }

            if ((object)type1 == null)
            {
                return false;
            }

            // When type1 is not null, a null type2 reaches Equals and returns false. So x == null
            // is false, null == x is false, and null == null is true.
            return type1.Equals(type2);
        }

        /// <summary>
        /// Compares not equal
        /// </summary>
        /// <param name="type1">object A</param>
        /// <param name="type2">object B</param>
        /// <returns>
        /// returns true or false
        /// </returns>
        public static bool operator !=(LensShadingChannelSettings type1, LensShadingChannelSettings type2)
        {
            return !(type1 == type2);
        }

        /// <summary>
        /// Serializes to a binary stream.
        /// </summary>
        /// <param name="writer">binary writer</param>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The wire layout is x offset, y offset, coefficients, in that order.
                // ParseBinaryStream reads in the same order, so the two methods must change
                // together.
                this.xOffset.ToBinaryStream(writer);
                this.yOffset.ToBinaryStream(writer);
                this.coefficients.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// UnPacks binary stream.
        /// </summary>
        /// <param name="reader">binary reader</param>
        /// <param name="count">number of stream bytes</param>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // Each UnPack overwrites its field directly. If a later read throws, the earlier
                // fields keep their newly read values while Parsed is set to Failed.
                Globals.UnPack<TS32>(reader, out this.xOffset);
                Globals.UnPack<TS32>(reader, out this.yOffset);
                Globals.UnPack<TArray<TD64>>(reader, out this.coefficients);
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // The status is recorded before the exception is rethrown, so a caller that
                // catches it can see that this instance holds a partial read.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
