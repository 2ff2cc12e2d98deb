/*
 * Defines the request and response message pairs for a set of supervisor functions, plus one
 * response for client registration. These functions are capability root-cause lookup, PIN and PUK
 * unlock, reading and setting the lowest allowed firmware version, the next service date and the
 * hardware warranty date. Each class reports its function id, name, interface id and default
 * timeout through overrides, and the request and response of a function share the same Id
 * constant, name and timeout value. ToBinaryStream writes the fields in a fixed order and
 * ParseBinaryStream reads them back in that same order, so the two methods of a class must change
 * together. Parsing sets Parsed to Complete only after every field has been read, and sets it to
 * Failed before an exception is rethrown.
 */
namespace Brimeto.Core.Supervisor
{
    using Brimeto.Core.CommonTypes;
    using Brimeto.Types;
    using Brimeto.Types.Devices;
    using System;
    using System.ComponentModel;
    using System.IO;

    /// <summary>
    /// The request body on the wire is a single CapabilityStatusType value. Nothing else is written
    /// or read.
    /// </summary>
    [Request]
    internal class CapabilityRootCause_Request : DeviceRequest<CapabilityRootCause_Request>
    {
        /// <summary>
        /// Holds the status type to ask about. The parameterless constructor sets it to None, so a
        /// freshly built request still serializes a defined enum value.
        /// </summary>
        CapabilityStatusType capabilityStatusType;

        /// <summary>
        /// Function id 44. The matching response class declares the same value, and that shared id
        /// is what ties the pair together.
        /// </summary>
        public const Byte Id = 44;

        public CapabilityStatusType CapabilityStatusType
        {
            get => capabilityStatusType;
            set => capabilityStatusType = value;
        }

        /// <summary>
        /// Builds a request whose status type is None. ParseBinaryStream can later overwrite it
        /// with the value read from the stream.
        /// </summary>
        public CapabilityRootCause_Request()
        {
            capabilityStatusType = CapabilityStatusType.None;
        }

        /// <summary>
        /// Stores the given status type unchanged. Any value of the enum is accepted, including
        /// None.
        /// </summary>
        public CapabilityRootCause_Request(CapabilityStatusType capabilityStatusType)
        {
            this.capabilityStatusType = capabilityStatusType;
        }

        [DefaultValue(false)]
        public override Boolean IsInternal { get { return false; } }
        public override Byte Func_Id { get { return Id; } }
        public override String Func_Name { get { return "CapabilityRootCause"; } }
        /// <summary>
        /// Returns interface id 255. Every request and response in this namespace returns this same
        /// value.
        /// </summary>
        public override Byte Func_InterfaceId { get { return 255; } }
        /// <summary>
        /// Returns a default timeout of 0, the same value as the matching response. The value is
        /// passed on as given and not interpreted here.
        /// </summary>
        public override TU16 DefaultTimeOut { get { return (TU16)0; } }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            // An exception from the writer reaches the caller unchanged. Bytes already written
            // before the failure stay in the stream.
            try
            {
                // The enum is encoded by CalrivoSerializeRoot.WriteEnum. ParseBinaryStream must
                // decode it with the matching ReadEnum so the byte layout agrees.
                CalrivoSerializeRoot.WriteEnum<CapabilityStatusType>(capabilityStatusType, writer);
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// The count argument is not used. The reader stops after one enum because ReadEnum alone
        /// decides how many bytes to consume.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
                // ReadEnum's result is cast back to CapabilityStatusType before it is stored in
                // the field.
                capabilityStatusType =  (CapabilityStatusType)CalrivoSerializeRoot.ReadEnum<CapabilityStatusType>(reader);
                // This line is reached only if ReadEnum returned normally. If it throws, the catch
                // sets Parsed to Failed instead and rethrows.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception) { Parsed = ParsedStatus.Failed; throw; }
        }
    }

    /// <summary>
    /// The response body is two TU16 arrays, written and read in this order: root causes first,
    /// then main capabilities.
    /// </summary>
    [Response]
    internal class CapabilityRootCause_Response : DeviceResponse<CapabilityRootCause_Response>
    {
        /// <summary>
        /// This field is serialized first, so its length and content must be fully consumed before
        /// mainCapabilities can be read.
        /// </summary>
        TArray<TU16> rootCauses;
        TArray<TU16> mainCapabilities;

        public const Byte Id = 44;

        /// <summary>
        /// Converts between TArray&lt;TU16&gt; and TU16[] using the explicit casts in both
        /// directions. A value assigned here is the one the next ToBinaryStream writes.
        /// </summary>
        public TU16[] RootCauses
        {
            get => (TU16[])rootCauses;
            set => rootCauses = (TArray<TU16>)value;
        }

        /// <summary>
        /// Works the same way as RootCauses. The converted array replaces the field as a whole.
        /// </summary>
        public TU16[] MainCapabilities
        {
            get => (TU16[])mainCapabilities;
            set => mainCapabilities = (TArray<TU16>)value;
        }

        /// <summary>
        /// Starts both arrays empty so that ToBinaryStream can run on a default-built response
        /// without meeting a null field.
        /// </summary>
        public CapabilityRootCause_Response()
        {
            rootCauses = new TArray<TU16>();
            mainCapabilities = new TArray<TU16>();
        }

        /// <summary>
        /// Stores both references exactly as given. A null argument would make ToBinaryStream throw
        /// when it calls ToBinaryStream on that field.
        /// </summary>
        public CapabilityRootCause_Response(TArray<TU16> rootCauses, TArray<TU16> mainCapabilities)
        {
            this.rootCauses = rootCauses;
            this.mainCapabilities = mainCapabilities;
        }

        [DefaultValue(false)]
        public override Boolean IsInternal { get { return false; } }
        public override Byte Func_Id { get { return Id; } }
        public override String Func_Name { get { return "CapabilityRootCause"; } }
        public override Byte Func_InterfaceId { get { return 255; } }
        public override TU16 DefaultTimeOut { get { return (TU16)0; } }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Writes rootCauses before mainCapabilities. ParseBinaryStream unpacks them in the
                // same order, and swapping either side would make each array be read as the other.
                rootCauses.ToBinaryStream(writer);
                mainCapabilities.ToBinaryStream(writer);
            }
            catch (Exception) { throw; }
        }

        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
                // Globals.UnPack fills the field directly through the out parameter. The field's
                // type selects which overload runs.
                Globals.UnPack(reader, out rootCauses);
                // Runs only after rootCauses has been unpacked successfully. It then consumes the
                // second array from the same reader.
                Globals.UnPack(reader, out mainCapabilities);
                // Marks the parse Complete only when both arrays have been read. A failure in
                // either UnPack goes to the catch instead.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception) { Parsed = ParsedStatus.Failed; throw; }
        }
    }

    /// <summary>
    /// The request body is one TStringA holding the code, function id 45. Its default timeout of 2
    /// differs from the 0 that most functions here return.
    /// </summary>
    [Request]
    internal class TryUnlockWithPin_Request : DeviceRequest<TryUnlockWithPin_Request>
    {
        TStringA code;

        public const Byte Id = 45;

        public TStringA Code
        {
            get => code;
            set => code = value;
        }

        public TryUnlockWithPin_Request()
        {
            // The default code is an empty TStringA rather than null, so a request built without
            // arguments can still be serialized.
            code = new TStringA();
        }

        public TryUnlockWithPin_Request(TStringA code)
        {
            this.code = code;
        }

        [DefaultValue(false)]
        public override Boolean IsInternal { get { return false; } }
        public override Byte Func_Id { get { return Id; } }
        public override String Func_Name { get { return "TryUnlockWithPin"; } }
        public override Byte Func_InterfaceId { get { return 255; } }
        /// <summary>
        /// Returns a timeout of 2. The TryUnlockWithPin response returns the same value, and the
        /// pair should be kept in step.
        /// </summary>
        public override TU16 DefaultTimeOut { get { return (TU16)2; } }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The whole body is the serialized string. Its format is decided entirely by
                // TStringA.ToBinaryStream.
                code.ToBinaryStream(writer);
            }
            catch (Exception) { throw; }
        }

        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
                // Reads back the single string that ToBinaryStream wrote and replaces the code
                // field with it.
                Globals.UnPack(reader, out code);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception) { Parsed = ParsedStatus.Failed; throw; }
        }
    }

    /// <summary>
    /// The response body is a TBool followed by a TU8, carrying the unlock result and the number of
    /// tries remaining.
    /// </summary>
    [Response]
    internal class TryUnlockWithPin_Response : DeviceResponse<TryUnlockWithPin_Response>
    {
        TBool unlockSuccessful;
        TU8 triesRemaining;

        public const Byte Id = 45;

        public TBool UnlockSuccessful
        {
            get => unlockSuccessful;
            set => unlockSuccessful = value;
        }

        public TU8 TriesRemaining
        {
            get => triesRemaining;
            set => triesRemaining = value;
        }

        public TryUnlockWithPin_Response()
        {
            // The default-built flag and counter are new instances, so ToBinaryStream can run
            // right after construction.
            unlockSuccessful = new TBool();
            triesRemaining = new TU8();
        }

        /// <summary>
        /// Takes both values exactly as given. No range check is applied to the remaining-tries
        /// value.
        /// </summary>
        public TryUnlockWithPin_Response(TBool unlockSuccessful, TU8 triesRemaining)
        {
            this.unlockSuccessful = unlockSuccessful;
            this.triesRemaining = triesRemaining;
        }

        [DefaultValue(false)]
        public override Boolean IsInternal { get { return false; } }
        public override Byte Func_Id { get { return Id; } }
        public override String Func_Name { get { return "TryUnlockWithPin"; } }
        public override Byte Func_InterfaceId { get { return 255; } }
        public override TU16 DefaultTimeOut { get { return (TU16)2; } }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Writes the flag before the counter. ParseBinaryStream reads them in the same
                // order, so the two must not be reordered independently.
                unlockSuccessful.ToBinaryStream(writer);
                triesRemaining.ToBinaryStream(writer);
            }
            catch (Exception) { throw; }
        }

        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
                // Reads the flag first, matching the write order.
                Globals.UnPack(reader, out unlockSuccessful);
                // Reads the counter second. If it fails, the flag has already been replaced by the
                // value read before the failure.
                Globals.UnPack(reader, out triesRemaining);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception) { Parsed = ParsedStatus.Failed; throw; }
        }
    }

    /// <summary>
    /// Has the same body layout as the PIN request, a single TStringA code. It differs only in
    /// function id 46, its name and a timeout of 3.
    /// </summary>
    [Request]
    internal class UnlockWithPuk_Request : DeviceRequest<UnlockWithPuk_Request>
    {
        TStringA code;

        public const Byte Id = 46;

        public TStringA Code
        {
            get => code;
            set => code = value;
        }

        public UnlockWithPuk_Request()
        {
            // Starts the code as an empty TStringA so serialization never works on a null field.
            code = new TStringA();
        }

        public UnlockWithPuk_Request(TStringA code)
        {
            this.code = code;
        }

        [DefaultValue(false)]
        public override Boolean IsInternal { get { return false; } }
        public override Byte Func_Id { get { return Id; } }
        public override String Func_Name { get { return "UnlockWithPuk"; } }
        public override Byte Func_InterfaceId { get { return 255; } }
        /// <summary>
        /// Returns a timeout of 3, matching UnlockWithPuk_Response.
        /// </summary>
        public override TU16 DefaultTimeOut { get { return (TU16)3; } }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Writes only the code string. No length or count is added here beyond what
                // TStringA itself writes.
                code.ToBinaryStream(writer);
            }
            catch (Exception) { throw; }
        }

        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
                // Reads back the single string field that ToBinaryStream wrote.
                Globals.UnPack(reader, out code);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception) { Parsed = ParsedStatus.Failed; throw; }
        }
    }

    /// <summary>
    /// The response has no body fields. Receiving it signals only that function 46 answered.
    /// </summary>
    [Response]
    internal class UnlockWithPuk_Response : DeviceResponse<UnlockWithPuk_Response>
    {
        public const Byte Id = 46;

        public UnlockWithPuk_Response()
        {
        }

        [DefaultValue(false)]
        public override Boolean IsInternal { get { return false; } }
        public override Byte Func_Id { get { return Id; } }
        public override String Func_Name { get { return "UnlockWithPuk"; } }
        public override Byte Func_InterfaceId { get { return 255; } }
        public override TU16 DefaultTimeOut { get { return (TU16)3; } }

        /// <summary>
        /// Writes nothing, so a serialized UnlockWithPuk response has an empty body.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
                // Reads no bytes and ignores count. Parsing always ends Complete unless assigning
                // Parsed itself throws.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception) { Parsed = ParsedStatus.Failed; throw; }
        }
    }

    /// <summary>
    /// The request has no fields, so its body is empty both when written and when parsed.
    /// </summary>
    [Request]
    internal class GetLowestAllowedFwVersion_Request : DeviceRequest<GetLowestAllowedFwVersion_Request>
    {
        public const Byte Id = 47;

        public GetLowestAllowedFwVersion_Request()
        {
        }

        [DefaultValue(false)]
        public override Boolean IsInternal { get { return false; } }
        public override Byte Func_Id { get { return Id; } }
        public override String Func_Name { get { return "GetLowestAllowedFwVersion"; } }
        public override Byte Func_InterfaceId { get { return 255; } }
        public override TU16 DefaultTimeOut { get { return (TU16)0; } }

        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// Consumes nothing from the reader before marking the parse Complete.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception) { Parsed = ParsedStatus.Failed; throw; }
        }
    }

    /// <summary>
    /// Returns one PackageVersion value, serialized entirely by PackageVersion itself.
    /// </summary>
    [Response]
    internal class GetLowestAllowedFwVersion_Response : DeviceResponse<GetLowestAllowedFwVersion_Response>
    {
        /// <summary>
        /// Holds the version carried in the response. This is the same type that
        /// SetLowestAllowedFwVersion_Request sends.
        /// </summary>
        PackageVersion lowestAllowedFwVersion;

        public const Byte Id = 47;

        public PackageVersion LowestAllowedFwVersion
        {
            get => lowestAllowedFwVersion;
            set => lowestAllowedFwVersion = value;
        }

        public GetLowestAllowedFwVersion_Response()
        {
            // A new PackageVersion is the default, so a response built without arguments still
            // serializes.
            lowestAllowedFwVersion = new PackageVersion();
        }

        public GetLowestAllowedFwVersion_Response(PackageVersion lowestAllowedFwVersion)
        {
            this.lowestAllowedFwVersion = lowestAllowedFwVersion;
        }

        [DefaultValue(false)]
        public override Boolean IsInternal { get { return false; } }
        public override Byte Func_Id { get { return Id; } }
        public override String Func_Name { get { return "GetLowestAllowedFwVersion"; } }
        public override Byte Func_InterfaceId { get { return 255; } }
        public override TU16 DefaultTimeOut { get { return (TU16)0; } }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Delegates all encoding to PackageVersion.ToBinaryStream.
                lowestAllowedFwVersion.ToBinaryStream(writer);
            }
            catch (Exception) { throw; }
        }

        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
                // Unpacks the version through the PackageVersion overload of Globals.UnPack,
                // replacing the current field.
                Globals.UnPack(reader, out lowestAllowedFwVersion);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception) { Parsed = ParsedStatus.Failed; throw; }
        }
    }

    /// <summary>
    /// Sends one PackageVersion with function id 48. Its body layout is identical to the
    /// GetLowestAllowedFwVersion response, because both write only this field.
    /// </summary>
    [Request]
    internal class SetLowestAllowedFwVersion_Request : DeviceRequest<SetLowestAllowedFwVersion_Request>
    {
        PackageVersion lowestAllowedFwVersion;

        public const Byte Id = 48;

        public PackageVersion LowestAllowedFwVersion
        {
            get => lowestAllowedFwVersion;
            set => lowestAllowedFwVersion = value;
        }

        public SetLowestAllowedFwVersion_Request()
        {
            // Defaults to a new PackageVersion. The value is not checked against any current
            // version before it is sent.
            lowestAllowedFwVersion = new PackageVersion();
        }

        public SetLowestAllowedFwVersion_Request(PackageVersion lowestAllowedFwVersion)
        {
            this.lowestAllowedFwVersion = lowestAllowedFwVersion;
        }

        [DefaultValue(false)]
        public override Boolean IsInternal { get { return false; } }
        public override Byte Func_Id { get { return Id; } }
        public override String Func_Name { get { return "SetLowestAllowedFwVersion"; } }
        public override Byte Func_InterfaceId { get { return 255; } }
        public override TU16 DefaultTimeOut { get { return (TU16)0; } }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Writes only the version. ParseBinaryStream reads exactly that back.
                lowestAllowedFwVersion.ToBinaryStream(writer);
            }
            catch (Exception) { throw; }
        }

        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
                // Fills the field from the reader and then marks the parse Complete.
                Globals.UnPack(reader, out lowestAllowedFwVersion);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception) { Parsed = ParsedStatus.Failed; throw; }
        }
    }

    /// <summary>
    /// An empty acknowledgment for function 48. It has nothing to write or read.
    /// </summary>
    [Response]
    internal class SetLowestAllowedFwVersion_Response : DeviceResponse<SetLowestAllowedFwVersion_Response>
    {
        public const Byte Id = 48;

        public SetLowestAllowedFwVersion_Response()
        {
        }

        [DefaultValue(false)]
        public override Boolean IsInternal { get { return false; } }
        public override Byte Func_Id { get { return Id; } }
        public override String Func_Name { get { return "SetLowestAllowedFwVersion"; } }
        public override Byte Func_InterfaceId { get { return 255; } }
        public override TU16 DefaultTimeOut { get { return (TU16)0; } }

        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// Ignores the reader and count, and marks Complete straight away.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception) { Parsed = ParsedStatus.Failed; throw; }
        }
    }

    /// <summary>
    /// Asks for the next service date and carries no payload.
    /// </summary>
    [Request]
    internal class GetNextServiceDate_Request : DeviceRequest<GetNextServiceDate_Request>
    {
        public const Byte Id = 49;

        public GetNextServiceDate_Request()
        {
        }

        [DefaultValue(false)]
        public override Boolean IsInternal { get { return false; } }
        public override Byte Func_Id { get { return Id; } }
        public override String Func_Name { get { return "GetNextServiceDate"; } }
        public override Byte Func_InterfaceId { get { return 255; } }
        public override TU16 DefaultTimeOut { get { return (TU16)0; } }

        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// Nothing is read before the parse is marked Complete.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception) { Parsed = ParsedStatus.Failed; throw; }
        }
    }

    /// <summary>
    /// The body is one TSyncTime holding the next service date.
    /// </summary>
    [Response]
    internal class GetNextServiceDate_Response : DeviceResponse<GetNextServiceDate_Response>
    {
        TSyncTime nextServiceDate;

        public const Byte Id = 49;

        public TSyncTime NextServiceDate
        {
            get => nextServiceDate;
            set => nextServiceDate = value;
        }

        public GetNextServiceDate_Response()
        {
            // A new TSyncTime is the default value, so ToBinaryStream has an instance to call on.
            nextServiceDate = new TSyncTime();
        }

        public GetNextServiceDate_Response(TSyncTime nextServiceDate)
        {
            this.nextServiceDate = nextServiceDate;
        }

        [DefaultValue(false)]
        public override Boolean IsInternal { get { return false; } }
        public override Byte Func_Id { get { return Id; } }
        public override String Func_Name { get { return "GetNextServiceDate"; } }
        public override Byte Func_InterfaceId { get { return 255; } }
        public override TU16 DefaultTimeOut { get { return (TU16)0; } }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The whole body is the TSyncTime's own serialization.
                nextServiceDate.ToBinaryStream(writer);
            }
            catch (Exception) { throw; }
        }

        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
                // Replaces the date with the value read through the TSyncTime overload of
                // Globals.UnPack.
                Globals.UnPack(reader, out nextServiceDate);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception) { Parsed = ParsedStatus.Failed; throw; }
        }
    }

    /// <summary>
    /// Carries the same TSyncTime field as GetNextServiceDate_Response, under function id 50, so
    /// the two bodies share one layout.
    /// </summary>
    [Request]
    internal class SetNextServiceDate_Request : DeviceRequest<SetNextServiceDate_Request>
    {
        TSyncTime nextServiceDate;

        public const Byte Id = 50;

        public TSyncTime NextServiceDate
        {
            get => nextServiceDate;
            set => nextServiceDate = value;
        }

        public SetNextServiceDate_Request()
        {
            // A default-built request sends whatever a new TSyncTime serializes to.
            nextServiceDate = new TSyncTime();
        }

        public SetNextServiceDate_Request(TSyncTime nextServiceDate)
        {
            this.nextServiceDate = nextServiceDate;
        }

        [DefaultValue(false)]
        public override Boolean IsInternal { get { return false; } }
        public override Byte Func_Id { get { return Id; } }
        public override String Func_Name { get { return "SetNextServiceDate"; } }
        public override Byte Func_InterfaceId { get { return 255; } }
        public override TU16 DefaultTimeOut { get { return (TU16)0; } }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Writes the single date field. Parsing mirrors it at the UnPack call below.
                nextServiceDate.ToBinaryStream(writer);
            }
            catch (Exception) { throw; }
        }

        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
                // Reads the date written by ToBinaryStream and marks the parse Complete only
                // afterwards.
                Globals.UnPack(reader, out nextServiceDate);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception) { Parsed = ParsedStatus.Failed; throw; }
        }
    }

    /// <summary>
    /// An empty acknowledgment for function 50. Both serialization methods leave the stream
    /// untouched.
    /// </summary>
    [Response]
    internal class SetNextServiceDate_Response : DeviceResponse<SetNextServiceDate_Response>
    {
        public const Byte Id = 50;

        public SetNextServiceDate_Response()
        {
        }

        [DefaultValue(false)]
        public override Boolean IsInternal { get { return false; } }
        public override Byte Func_Id { get { return Id; } }
        public override String Func_Name { get { return "SetNextServiceDate"; } }
        public override Byte Func_InterfaceId { get { return 255; } }
        public override TU16 DefaultTimeOut { get { return (TU16)0; } }

        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// Marks Complete without reading anything, whatever value count holds.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception) { Parsed = ParsedStatus.Failed; throw; }
        }
    }

    /// <summary>
    /// Asks for the hardware warranty date with function id 51 and carries no payload.
    /// </summary>
    [Request]
    internal class GetHwWarrantyDate_Request : DeviceRequest<GetHwWarrantyDate_Request>
    {
        public const Byte Id = 51;

        public GetHwWarrantyDate_Request()
        {
        }

        [DefaultValue(false)]
        public override Boolean IsInternal { get { return false; } }
        public override Byte Func_Id { get { return Id; } }
        public override String Func_Name { get { return "GetHwWarrantyDate"; } }
        public override Byte Func_InterfaceId { get { return 255; } }
        public override TU16 DefaultTimeOut { get { return (TU16)0; } }

        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception) { Parsed = ParsedStatus.Failed; throw; }
        }
    }

    /// <summary>
    /// The body is one TSyncTime, the same layout as GetNextServiceDate_Response but under id 51.
    /// </summary>
    [Response]
    internal class GetHwWarrantyDate_Response : DeviceResponse<GetHwWarrantyDate_Response>
    {
        TSyncTime hwWarrantyDate;

        public const Byte Id = 51;

        public TSyncTime HwWarrantyDate
        {
            get => hwWarrantyDate;
            set => hwWarrantyDate = value;
        }

        public GetHwWarrantyDate_Response()
        {
            // Starts with a new TSyncTime so serialization never sees null.
            hwWarrantyDate = new TSyncTime();
        }

        public GetHwWarrantyDate_Response(TSyncTime hwWarrantyDate)
        {
            this.hwWarrantyDate = hwWarrantyDate;
        }

        [DefaultValue(false)]
        public override Boolean IsInternal { get { return false; } }
        public override Byte Func_Id { get { return Id; } }
        public override String Func_Name { get { return "GetHwWarrantyDate"; } }
        public override Byte Func_InterfaceId { get { return 255; } }
        public override TU16 DefaultTimeOut { get { return (TU16)0; } }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Delegates all encoding to TSyncTime.ToBinaryStream.
                hwWarrantyDate.ToBinaryStream(writer);
            }
            catch (Exception) { throw; }
        }

        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
                // Reads the date and replaces the field before Parsed is set.
                Globals.UnPack(reader, out hwWarrantyDate);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception) { Parsed = ParsedStatus.Failed; throw; }
        }
    }

    /// <summary>
    /// Sends one TSyncTime under function id 52. The layout matches GetHwWarrantyDate_Response.
    /// </summary>
    [Request]
    internal class SetHwWarrantyDate_Request : DeviceRequest<SetHwWarrantyDate_Request>
    {
        TSyncTime hwWarrantyDate;

        public const Byte Id = 52;

        public TSyncTime HwWarrantyDate
        {
            get => hwWarrantyDate;
            set => hwWarrantyDate = value;
        }

        public SetHwWarrantyDate_Request()
        {
            // The default date is a new TSyncTime.
            hwWarrantyDate = new TSyncTime();
        }

        public SetHwWarrantyDate_Request(TSyncTime hwWarrantyDate)
        {
            this.hwWarrantyDate = hwWarrantyDate;
        }

        [DefaultValue(false)]
        public override Boolean IsInternal { get { return false; } }
        public override Byte Func_Id { get { return Id; } }
        public override String Func_Name { get { return "SetHwWarrantyDate"; } }
        public override Byte Func_InterfaceId { get { return 255; } }
        public override TU16 DefaultTimeOut { get { return (TU16)0; } }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Writes only the warranty date field.
                hwWarrantyDate.ToBinaryStream(writer);
            }
            catch (Exception) { throw; }
        }

        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
                // Reads the single date. Any failure sets Parsed to Failed and rethrows.
                Globals.UnPack(reader, out hwWarrantyDate);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception) { Parsed = ParsedStatus.Failed; throw; }
        }
    }

    /// <summary>
    /// The body is a registration result flags enum, the supervisor's DeviceInstance, a ClientInfo
    /// and an array of ClientInfo duplicates. This is the only class here whose id is 43.
    /// </summary>
    [Response]
    internal class RegisterClientToSupervisor2_Response : DeviceResponse<RegisterClientToSupervisor2_Response>
    {
        /// <summary>
        /// Defaults to ClientRegisterErrorFlags.None. It is written and read with the same
        /// WriteEnum and ReadEnum pair as the capability status.
        /// </summary>
        ClientRegisterErrorFlags result;
        DeviceInstance supervisorInstance;
        ClientInfo information;
        /// <summary>
        /// Written last on the wire, so every preceding field must parse correctly before this
        /// array can be reached.
        /// </summary>
        TArray<ClientInfo> duplicates;

        public const Byte Id = 43;

        public ClientRegisterErrorFlags Result
        {
            get => result;
            set => result = value;
        }

        public DeviceInstance SupervisorInstance
        {
            get => supervisorInstance;
            set => supervisorInstance = value;
        }

        public ClientInfo Information
        {
            get => information;
            set => information = value;
        }

        /// <summary>
        /// Converts between TArray&lt;ClientInfo&gt; and ClientInfo[] with explicit casts.
        /// Assigning replaces the whole field.
        /// </summary>
        public ClientInfo[] Duplicates
        {
            get => (ClientInfo[])duplicates;
            set => duplicates = (TArray<ClientInfo>)value;
        }

        /// <summary>
        /// Fills every field with a non-null default so a default-built response serializes all
        /// four parts.
        /// </summary>
        public RegisterClientToSupervisor2_Response()
        {
            result = ClientRegisterErrorFlags.None;
            supervisorInstance = new DeviceInstance();
            information = new ClientInfo();
            duplicates = new TArray<ClientInfo>();
        }

        /// <summary>
        /// Stores all four arguments as given. A null reference argument would make ToBinaryStream
        /// throw when it reaches that field.
        /// </summary>
        public RegisterClientToSupervisor2_Response(ClientRegisterErrorFlags result, DeviceInstance supervisorInstance, ClientInfo information, TArray<ClientInfo> duplicates)
        {
            this.result = result;
            this.supervisorInstance = supervisorInstance;
            this.information = information;
            this.duplicates = duplicates;
        }

        /// <summary>
        /// Returns true here, while every other message in this namespace returns false.
        /// </summary>
        [DefaultValue(false)]
        public override Boolean IsInternal { get { return true; } }
        public override Byte Func_Id { get { return Id; } }
        public override String Func_Name { get { return "RegisterClientToSupervisor2"; } }
        public override Byte Func_InterfaceId { get { return 255; } }
        /// <summary>
        /// Returns a timeout of 3, the same value as the PUK pair.
        /// </summary>
        public override TU16 DefaultTimeOut { get { return (TU16)3; } }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Fields are written in the order result, supervisor instance, information,
                // duplicates. The parse below follows that same sequence.
                CalrivoSerializeRoot.WriteEnum<ClientRegisterErrorFlags>(result, writer);
                supervisorInstance.ToBinaryStream(writer);
                information.ToBinaryStream(writer);
                duplicates.ToBinaryStream(writer);
            }
            catch (Exception) { throw; }
        }

        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
                // Reads and casts the flags enum first, matching the first value written.
                result = (ClientRegisterErrorFlags)CalrivoSerializeRoot.ReadEnum<ClientRegisterErrorFlags>(reader);
                Globals.UnPack(reader, out supervisorInstance);
                Globals.UnPack(reader, out information);
                // Reads the duplicates array last. An exception here leaves the three earlier
                // fields already replaced by the values just read.
                Globals.UnPack(reader, out duplicates);
                // Reached only after all four fields have been read.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Parsed is set to Failed before the exception is rethrown, so any code that
                // checks Parsed after catching sees the failure.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
