/*
 * Models an error reply as an error code plus a text and streams both in binary form. The code is
 * written before the text, and ParseBinaryStream reads them in that order and sets the base Parsed
 * status. Equality compares code, then text.
 */
using System;
using System.IO;

namespace Brimeto.Core.XnpProtocol
{
    [Brimeto.Types.Data]
    internal class GenericError : Brimeto.Types.Devices.DeviceValueType
    {
        #region Constructors

        /// <summary>
        /// Both fields get parameterless instances, so neither is null after construction.
        /// </summary>
        public GenericError() : base ()
        {
ErrorCode = new Brimeto.Types.TU8();
ErrorString = new Brimeto.Types.TStringA();

        }

        public GenericError(Brimeto.Types.TU8 errorCode, Brimeto.Types.TStringA errorString) : base()
        {
            ErrorCode = errorCode;
            ErrorString = errorString;
        }
        #endregion

        #region Fields

        private Brimeto.Types.TU8 errorCode;
        private Brimeto.Types.TStringA errorString;
        #endregion

        #region Properties
        public Brimeto.Types.TU8 ErrorCode
        {
            get { return errorCode; }
            set { errorCode = value; }
        }

        public Brimeto.Types.TStringA ErrorString
        {
            get { return errorString; }
            set { errorString = value; }
        }
        #endregion

        #region Accessors overrides
        /// <summary>
        /// This TypeId differs from the others in these files.
        /// </summary>
        public const UInt16 TypeId = (UInt16)56178;
        public override UInt16 Type_Id
        {get {return TypeId;}}
        /// <summary>
        /// The hash is the same constant for every instance, so it never contradicts Equals.
        /// </summary>
        public override int GetHashCode()
        {
return 0;}
        public override bool Equals(Object obj)
        {
// Only an exact GenericError is compared field by field, with the code checked before the text.
// Any other type defers to base.Equals.
if (obj == null)
    return false;
else if (obj.GetType() == typeof(GenericError))
{
GenericError castObj = (GenericError)obj;if (!errorCode.Equals(castObj.errorCode))
return false;
if (!errorString.Equals(castObj.errorString))
return false;

return true;}
else
return base.Equals(obj);
}
        public static bool operator == (GenericError a, GenericError b)
        {    
// Both operands null means equal, and only the left null means unequal.
if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null))
    return true;
if (System.Object.ReferenceEquals(a, null))
    return false;
    
return a.Equals(b);
        }
        public static bool operator != (GenericError a, GenericError b)
        {return !(a == b);}
        #endregion

public override void ToBinaryStream(BinaryWriter writer)
{
try
{
// The code precedes the string, and ParseBinaryStream expects that order.
errorCode.ToBinaryStream(writer);
errorString.ToBinaryStream(writer);
}
catch (Exception)
{throw;}
}
public override void ParseBinaryStream(BinaryReader reader, int count)
{
try
{
Brimeto.Types.Globals.UnPack(reader, out errorCode);
Brimeto.Types.Globals.UnPack(reader, out errorString);

Parsed = Brimeto.Types.ParsedStatus.Complete;
}
catch (Exception)
{
// A failure leaves Parsed as Failed and the exception propagates.
Parsed = Brimeto.Types.ParsedStatus.Failed;
throw;
}}}}
