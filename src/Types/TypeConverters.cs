/*
 * Holds three converters for property editing. BrimetoConverter turns strings into the listed
 * wrapper types by creating an instance and letting its own ParseString fill it, and turns any
 * value into text through ToString. FlagsEnumConverter makes a flags enum expandable:
 * GetProperties creates one Boolean MyDescriptor per nonzero member. Each descriptor reads its bit
 * from the boxed enum, rewrites the box through reflection and pushes the result back to the
 * owning property, checking against the property's DefaultValue for serialization and reset.
 * TBoolConverter moves values between TBool, Boolean and string.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace Brimeto.Types
{
    internal class BrimetoConverter : MyTypeConverter
    {
        /// <summary>
        /// IsType matches these by exact type identity, so a type derived from one of them is not
        /// recognised and falls to the base converter.
        /// </summary>
        private readonly Type[] objectTypes = new Type[] { typeof(TBool), typeof(TU8), typeof(TS8), typeof(TU16), typeof(TS16),
                                                typeof(TU32), typeof(TS32), typeof(TU64), typeof(TS64), typeof(TD32),
                                                typeof(TD64), typeof(TStringA), typeof(TStringW), typeof(TBlob)
                                                };

        private Boolean IsType(Type sourceType)
        {
            foreach (var t in objectTypes)
            {
                if (t == sourceType)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Strings and the listed wrapper types are reported as sources. ConvertFrom itself handles
        /// only strings and hands any other value to the base class.
        /// </summary>
        public override Boolean CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (IsType(sourceType))
            {
                return true;
            }
            if (sourceType == typeof(String))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Reports the wrapper types and string as targets; ConvertTo handles both itself before
        /// falling back to the base class.
        /// </summary>
        public override Boolean CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (IsType(destinationType))
            {
                return true;
            }
            if (destinationType == typeof(String))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        public override Object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, Object value)
        {
            if (value is String)
            {
                // The target type comes from the property being edited, so context and its
                // PropertyDescriptor must be non-null here.
                return DoConvertFromString(context.PropertyDescriptor.PropertyType, culture, value);
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override Object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, Object value, Type destinationType)
        {
            // Text comes from the value's own ToString, and null becomes an empty string.
            if (destinationType == typeof(String))
            {
                if (value == null)
                {
                    return String.Empty;
                }
                return value.ToString();
            }
            if (IsType(destinationType))
            {
                // Builds the wrapper through its string parser, so a non-string value is passed
                // in its string form.
                if (value != null && !(value is String))
                {
                    value = value.ToString();
                }
                // A null value reaches ParseString as null.
                return DoConvertFromString(destinationType, culture, value);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }


        /// <summary>
        /// Creates the target through its public parameterless constructor and lets
        /// ICalrivoTypeParseString fill it. A type without that interface yields null, and because
        /// of the cast, value must be a string or null.
        /// </summary>
        private Object DoConvertFromString(Type toType, CultureInfo culture, Object value)
        {
            var obj = Activator.CreateInstance(toType);
            var parser = obj as ICalrivoTypeParseString;
            if (parser != null)
            {
                parser.ParseString((string)value);
                return obj;
            }
            return null;
        }
    }

    public class FlagsEnumConverter : EnumConverter
    {
        public FlagsEnumConverter(Type type) : base(type) { }

        /// <summary>
        /// A Boolean pseudo-property for one named enum member. Name is the member name and
        /// ComponentType the enum type. context is the grid entry of the owning property, which
        /// SetValue writes back to.
        /// </summary>
        protected class MyDescriptor : SimplePropertyDescriptor
        {
            private ITypeDescriptorContext context;
            Type enumBaseType = null;

            public MyDescriptor(Type componentType, string name, ITypeDescriptorContext context)
                : base(componentType, name, typeof(bool))
            {
                this.context = context;
                // Cached once, so GetValue and SetValue can pick the matching integer width.
                enumBaseType = Enum.GetUnderlyingType(this.ComponentType);
            }

            /// <summary>
            /// Unboxes the parsed member as its underlying type, so T must be exactly that type;
            /// callers choose it from enumBaseType.
            /// </summary>
            private T GetEnumFlagValue<T>()
            {
                return (T)Enum.Parse(this.ComponentType, this.Name);
            }

            /// <summary>
            /// Only byte, short, ushort, int, uint, long and ulong enums are handled; other
            /// underlying types give null.
            /// </summary>
            public override Object GetValue(Object component)
            {
                // A member reads as set when any of its bits is set. For a member worth 0x06 and a
                // current value of 0x02, 0x02 & 0x06 is 2, so the box shows checked.
                if (enumBaseType == typeof(byte))
                {
                    return (((byte)component) & GetEnumFlagValue<byte>()) != 0;
                }
                if (enumBaseType == typeof(short))
                {
                    return (((short)component) & GetEnumFlagValue<short>()) != 0;
                }
                if (enumBaseType == typeof(ushort))
                {
                    return (((ushort)component) & GetEnumFlagValue<ushort>()) != 0;
                }
                if (enumBaseType == typeof(int))
                {
                    return (((int)component) & GetEnumFlagValue<int>()) != 0;
                }
                if (enumBaseType == typeof(uint))
                {
                    return (((uint)component) & GetEnumFlagValue<uint>()) != 0;
                }
                if (enumBaseType == typeof(long))
                {
                    return (((long)component) & GetEnumFlagValue<long>()) != 0;
                }
                if (enumBaseType == typeof(ulong))
                {
                    return (((ulong)component) & GetEnumFlagValue<ulong>()) != 0;
                }
                return null;
            }

            /// <summary>
            /// Sets the member's bits when bActive, otherwise clears them. With a member worth 0x04
            /// and a = 0x05, clearing gives 0x05 &amp; ~0x04 = 0x01, and setting leaves 0x05.
            /// </summary>
            private byte BitwiseOp(bool bActive, byte a)
            {
                if (bActive)
                {
                    return (byte)(a | GetEnumFlagValue<byte>());
                }
                else
                {
                    return (byte)(a & ~GetEnumFlagValue<byte>());
                }
            }

            /// <summary>
            /// ~ and | on short are computed in int, so this returns an int that SetValue casts
            /// back to short. A negative member keeps its two's-complement bits through that cast.
            /// </summary>
            private int BitwiseOp(bool bActive, short a)
            {
                if (bActive)
                {
                    return (a | GetEnumFlagValue<short>());
                }
                else
                {
                    return (a & ~GetEnumFlagValue<short>());
                }
            }


            private int BitwiseOp(bool bActive, int a)
            {
                if (bActive)
                {
                    return (a | GetEnumFlagValue<int>());
                }
                else
                {
                    return (a & ~GetEnumFlagValue<int>());
                }
            }

            private long BitwiseOp(bool bActive, long a)
            {
                if (bActive)
                {
                    return (a | GetEnumFlagValue<long>());
                }
                else
                {
                    return (a & ~GetEnumFlagValue<long>());
                }
            }
            private ushort BitwiseOp(bool bActive, ushort a)
            {
                if (bActive)
                {
                    return (ushort)(a | GetEnumFlagValue<ushort>());
                }
                else
                {
                    return (ushort)(a & ~GetEnumFlagValue<ushort>());
                }
            }

            private uint BitwiseOp(bool bActive, uint a)
            {
                if (bActive)
                {
                    return (a | GetEnumFlagValue<uint>());
                }
                else
                {
                    return (a & ~GetEnumFlagValue<uint>());
                }
            }


            private ulong BitwiseOp(bool bActive, ulong a)
            {
                if (bActive)
                {
                    return (a | GetEnumFlagValue<ulong>());
                }
                else
                {
                    return (a & ~GetEnumFlagValue<ulong>());
                }
            }


            public override void SetValue(Object component, Object value)
            {
                var bActive = (bool)value;
                // value__ is the instance field the runtime gives every enum. Writing it through
                // reflection changes the boxed component in place.
                FieldInfo valuefield = component.GetType().GetField("value__", BindingFlags.Public | BindingFlags.Instance);

                // The underlying types exclude each other, so at most one branch runs. An enum
                // over a type not listed here, such as sbyte, is written back unchanged.
                if (enumBaseType == typeof(byte))
                {
                    valuefield.SetValue(component, BitwiseOp(bActive, (byte)component));
                }
                if (enumBaseType == typeof(short))
                {
                    valuefield.SetValue(component, (short)BitwiseOp(bActive, (short)component));
                }
                if (enumBaseType == typeof(ushort))
                {
                    valuefield.SetValue(component, BitwiseOp(bActive, (ushort)component));

                }
                if (enumBaseType == typeof(int))
                {
                    valuefield.SetValue(component, BitwiseOp(bActive, (int)component));
                }
                if (enumBaseType == typeof(uint))
                {
                    valuefield.SetValue(component, BitwiseOp(bActive, (uint)component));
                }
                if (enumBaseType == typeof(long))
                {
                    valuefield.SetValue(component, BitwiseOp(bActive, (long)component));
                }
                if (enumBaseType == typeof(ulong))
                {
                    valuefield.SetValue(component, BitwiseOp(bActive, (ulong)component));
                }
                // Passing the modified box to the owner's descriptor stores it on the edited
                // object; this is the step that actually changes the property.
                context.PropertyDescriptor.SetValue(context.Instance, component);
            }

            /// <summary>
            /// Reset is offered exactly when the flag differs from its default.
            /// </summary>
            public override Boolean CanResetValue(Object component)
            {
                return ShouldSerializeValue(component);
            }

            /// <summary>
            /// Reads the owning property's DefaultValue and tests this flag in it. Both values are
            /// compared as 64-bit patterns.
            /// </summary>
            private Boolean GetDefaultValueFromProperty()
            {
                // Without a DefaultValueAttribute, the flag's default counts as cleared.
                Object defaultValue = null;
                string strName = context.PropertyDescriptor.Name;
                // Looks up the property by the grid entry's name on its declaring component type,
                // including non-public instance properties.
                PropertyInfo prop = context.PropertyDescriptor.ComponentType.GetProperty(strName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                DefaultValueAttribute configDefaultAttr = (DefaultValueAttribute)Attribute.GetCustomAttribute(prop, typeof(DefaultValueAttribute));
                if (configDefaultAttr != null)
                {
                    defaultValue = configDefaultAttr.Value;
                }

                // The flag is on by default when the default shares any bit with the member, the
                // same rule GetValue uses.
                return defaultValue != null && (ToBits(defaultValue) & ToBits(Enum.Parse(this.ComponentType, this.Name))) != 0;
            }

            private static ulong ToBits(Object v)
            {
                // Convert.GetTypeCode on an enum reports its underlying type. UInt64 values go
                // through ToUInt64 because large ones would overflow ToInt64. Everything else goes
                // through Int64 and keeps its bit pattern, so an Int32 -1 becomes
                // 0xFFFFFFFFFFFFFFFF.
                return Convert.GetTypeCode(v) == TypeCode.UInt64 ? Convert.ToUInt64(v) : unchecked((ulong)Convert.ToInt64(v));
            }

            public override Boolean ShouldSerializeValue(Object component)
            {
                // True when the current flag state differs from its default, so the grid treats it
                // as changed.
                return ((Boolean)GetValue(component) != GetDefaultValueFromProperty());
            }

            public override void ResetValue(Object component)
            {
                // Routes through SetValue, so resetting one flag also writes the whole enum back
                // to the owning property.
                SetValue(component, GetDefaultValueFromProperty());
            }

            /// <summary>
            ///   Obtain the attributes.  We'll provide a RefreshProperties attribute ALWAYS.
            /// </summary>
            public override AttributeCollection Attributes
            {
                get
                {
                    // RefreshProperties.Repaint makes the grid repaint after a child changes, so
                    // the parent row's displayed enum value follows the edit.
                    return new AttributeCollection(new Attribute[]
                    { RefreshPropertiesAttribute.Repaint });
                }
            }
        }

        /// <summary>
        /// Without a context, the base EnumConverter answers. Otherwise value must be a non-null
        /// enum. Its names and values come back in the same order, so index i pairs a name with its
        /// value.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            if (context != null)
            {
                var type = value.GetType();
                var underlyingType = Enum.GetUnderlyingType(type);

                string[] names = Enum.GetNames(type);
                Array values = Enum.GetValues(type);

                // An enum with no members falls back to the base properties.
                if (names != null && names.Length > 0)
                {
                    var pdc = new PropertyDescriptorCollection(null);
                    for (int i = 0; i < names.Length; i++)
                    {
                        // IsAllFlags returns false for every member, so only members that
                        // IsZeroFlags reports, such as a zero-valued None entry, get no child.
                        if (IsAllFlags(underlyingType, values, i) || IsZeroFlags(underlyingType, values, i))
                        {
                            continue;
                        }
                        string name = names[i];
                        pdc.Add(new MyDescriptor(type, name, context));
                    }

                    return pdc;
                }
            }

            return base.GetProperties(context, value, attributes);
        }

        /// <summary>
        /// Unboxes the value at index as the underlying integer type and tests it for zero. An enum
        /// over sbyte matches no branch and is never treated as zero.
        /// </summary>
        private Boolean IsZeroFlags(Type enumIntType, Array enumValues, Int32 index)
        {
            if (enumIntType == typeof(byte) && ((byte)enumValues.GetValue(index) == 0))
            {
                return true;
            }
            if (enumIntType == typeof(Int16) && ((Int16)enumValues.GetValue(index) == 0))
            {
                return true;
            }
            if (enumIntType == typeof(Int32) && ((Int32)enumValues.GetValue(index) == 0))
            {
                return true;
            }
            if (enumIntType == typeof(Int64) && ((Int64)enumValues.GetValue(index) == 0))
            {
                return true;
            }
            if (enumIntType == typeof(UInt16) && ((UInt16)enumValues.GetValue(index) == 0))
            {
                return true;
            }
            if (enumIntType == typeof(UInt32) && ((UInt32)enumValues.GetValue(index) == 0))
            {
                return true;
            }
            if (enumIntType == typeof(UInt64) && ((UInt64)enumValues.GetValue(index) == 0))
            {
                return true;
            }
            return false;
        }

        private Boolean IsAllFlags(Type enumIntType, Array enumValues, Int32 index)
        {
            return false;
        }

        /// <summary>
        ///   The flags editor should display the properties
        /// </summary>
        /// <param name="context"> </param>
        /// <returns> </returns>
        public override Boolean GetPropertiesSupported(ITypeDescriptorContext context)
        {
            // Returning true when a context exists makes the grid call GetProperties and show the
            // flag children.
            if (context != null)
            {
                return true;
            }
            return base.GetPropertiesSupported(context);
        }

        public override Boolean GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // No drop-down list of members is offered.
            return false;
        }

    } // FlagsEnumConverter

    /// <summary>
    ///   Custom converter for a TBool
    /// </summary>
    public class TBoolConverter : BooleanConverter
    {
        /// <summary>
        ///   Can we convert from the specified type
        /// </summary>
        /// <param name="context"> </param>
        /// <param name="sourceType"> </param>
        /// <returns> </returns>
        public override Boolean CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Only Boolean and string sources are accepted; other types are refused without asking
            // BooleanConverter.
            if (sourceType == typeof(Boolean))
            {
                return true;
            }
            if (sourceType == typeof(string))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        ///   Can we conver what we have to the destination type?
        /// </summary>
        /// <param name="context"> </param>
        /// <param name="destinationType"> </param>
        /// <returns> </returns>
        public override Boolean CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // TBool and string are reported as targets; other types are refused without asking the
            // base class.
            if (destinationType == typeof(TBool))
            {
                return true;
            }
            if (destinationType == typeof(string))
            {
                return true;
            }

            return false;
        }


        /// <summary>
        ///   Convert from something
        /// </summary>
        /// <param name="context"> </param>
        /// <param name="culture"> </param>
        /// <param name="value"> </param>
        /// <returns> </returns>
        public override Object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, Object value)
        {
            if (value is Boolean)
            {
                return new TBool((Boolean)value);
            }
            if (value is String)
            {
                TBool temp = new TBool();
                // A direct cast, so TBool must implement ICalrivoTypeParseString; the string is
                // parsed into the new instance.
                ICalrivoTypeParseString parser = (ICalrivoTypeParseString)temp;
                if (parser != null)
                {
                    parser.ParseString((string)value);
                    return temp;
                }
            }

            // Any other source value, including null, gives null rather than an exception.
            return null;
        }

        /// <summary>
        ///   Convert to something
        /// </summary>
        /// <param name="context"> </param>
        /// <param name="culture"> </param>
        /// <param name="value"> </param>
        /// <param name="destinationType"> </param>
        /// <returns> </returns>
        public override Object ConvertTo(ITypeDescriptorContext context,
                              CultureInfo culture, Object value, Type destinationType)
        {
            // A TBool converts to text through its ToString, or to Boolean through its conversion
            // operator. A plain Boolean goes to BooleanConverter. Every other value and target
            // pair gives null.
            if (value is TBool)
            {
                TBool tb = value as TBool;
                if (destinationType == typeof(string))
                {
                    if (tb == null)
                    {
                        return String.Empty;
                    }
                    return tb.ToString();
                }
                if (destinationType == typeof(bool))
                {
                    // Uses the conversion to Boolean that TBool declares.
                    return (Boolean)tb;
                }
            }
            if (value is bool)
            {
                // BooleanConverter handles a plain Boolean for whatever targets it supports.
                return base.ConvertTo(context, culture, value, destinationType);
            }
            return null;
        }

    } // TBoolConverter
}
