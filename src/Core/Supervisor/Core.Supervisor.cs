/*
 * Defines request and response message classes, in pairs that share a one-byte function Id, each
 * derived from DeviceRequest or DeviceResponse. Each class keeps its payload in typed fields and
 * exposes them through plain properties. Fixed metadata comes from overrides: a function name,
 * interface id 255, an internal flag and a default timeout of 3 or 4. ToBinaryStream writes the
 * fields one after another in declaration order, and ParseBinaryStream reads them back in that
 * same order, so the two methods together define the wire layout. Parsing sets Parsed to Complete
 * only after every field is read, and to Failed before rethrowing any exception; messages with no
 * payload write nothing and mark themselves Complete without reading.
 */
namespace Brimeto.Core.Supervisor
{
    using System;
    using System.ComponentModel;
    using Brimeto.Types;
    using Brimeto.Types.Devices;

    #region Message: GetDeviceInfo

    /// <summary>
    /// GetDeviceInfo_Request structure.
    /// </summary>
    [Brimeto.Types.Request]
    internal class GetDeviceInfo_Request : DeviceRequest<GetDeviceInfo_Request>
    {
        /// <summary> Function Id. </summary>
        public new const byte                       Id = 0x02;
        /// <summary>
        /// Payload fields in wire order. ToBinaryStream and ParseBinaryStream must both keep this
        /// order; reordering one method without the other makes the reader split the bytes at the
        /// wrong places.
        /// </summary>
        private          TU8                        deviceType;
        private          TU16                       deviceAddress;
        private          TU32                       deviceSerial;

        /// <summary>
        /// Constructors
        /// </summary>
        public GetDeviceInfo_Request()
        {
            // The parameterless constructor gives each field a newly constructed default value, so
            // an instance made for parsing, or filled in later through the setters, can be
            // serialized without any field being unset.
            this.deviceType = new TU8();
            this.deviceAddress = new TU16();
            this.deviceSerial = new TU32();
        }
        
        /// <summary>
        /// Stores the given values directly in the fields; the parameter order matches the order in
        /// which ToBinaryStream writes them.
        /// </summary>
        public GetDeviceInfo_Request(TU8 deviceType,TU16 deviceAddress,TU32 deviceSerial)
        {
            this.deviceType = deviceType;
            this.deviceAddress = deviceAddress;
            this.deviceSerial = deviceSerial;
        }

        /// <summary>
        /// Properties
        /// </summary>
        public TU8 DeviceType
        {
            get { return deviceType; }
            // Whatever value is set here is the one the next ToBinaryStream call writes for the
            // device type.
            set { deviceType = value; }
        }
        public TU16 DeviceAddress
        {
            get { return deviceAddress; }
            set { deviceAddress = value; }
        }
        public TU32 DeviceSerial
        {
            get { return deviceSerial; }
            set { deviceSerial = value; }
        }

        /// <summary>
        /// Overridden base class properties.
        /// </summary>
        [DefaultValue(false)] 
        public override bool IsInternal                 { get { return false;                                 } }
        /// <summary>
        /// Func_Id returns the constant Id declared in this class, 0x02, the same value the
        /// GetDeviceInfo_Response class uses.
        /// </summary>
        public override byte Func_Id                    { get { return Id;                             } }
        /// <summary>
        /// The response class returns the same name string, so both halves of the pair report
        /// "GetDeviceInfo".
        /// </summary>
        public override string Func_Name                { get { return "GetDeviceInfo";                       } }
        /// <summary>
        /// Every class in this file reports 255 here.
        /// </summary>
        public override byte Func_InterfaceId           { get { return 255;                                   } }
        /// <summary>
        /// The literal 3 is cast to ushort and then converted to TU16 through a conversion TU16
        /// defines. This pair uses 3; the RegisterClientToDevice and UnregisterClientFromDevice
        /// pairs use 4.
        /// </summary>
        public override TU16 DefaultTimeOut             { get { return (TU16) (ushort) 3;                     } }

        /// <summary>
        /// Method for serializing this data structure
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            // Writes type, then address, then serial. The catch rethrows with a bare throw, so the
            // original exception and its stack trace reach the caller, and bytes already written
            // before the failure stay in the writer.
            try
            {
                deviceType.ToBinaryStream(writer);
                deviceAddress.ToBinaryStream(writer);
                deviceSerial.ToBinaryStream(writer);
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Method for deserializing this data structure
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            // Reads the three fields in the order ToBinaryStream wrote them, each UnPack call
            // assigning its field through the out parameter.
            try
            {
                Brimeto.Types.Globals.UnPack<TU8>(reader, out deviceType);
                Brimeto.Types.Globals.UnPack<TU16>(reader, out deviceAddress);
                Brimeto.Types.Globals.UnPack<TU32>(reader, out deviceSerial);
                // Reached only when all three UnPack calls have returned; an exception from any of
                // them jumps to the catch and skips this line.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Status becomes Failed before the exception is rethrown. Fields unpacked before
                // the failing read keep their new values, and fields after it keep their previous
                // ones, so the object can hold a mix.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// GetDeviceInfo_Response structure.
    /// </summary>
    [Brimeto.Types.Response]
    internal class GetDeviceInfo_Response : DeviceResponse<GetDeviceInfo_Response>
    {
        /// <summary> Function Id. </summary>
        public new const byte                       Id = 0x02;
        /// <summary>
        /// The whole payload is this single array of DeviceInfo entries; how its length and
        /// elements are laid out is up to TArray's own serialization.
        /// </summary>
        private          TArray<DeviceInfo>         devices;

        /// <summary>
        /// Constructors
        /// </summary>
        public GetDeviceInfo_Response()
        {
            // Starts as a newly constructed TArray, so ToBinaryStream has an array to write even
            // before Devices is assigned.
            this.devices = new TArray<DeviceInfo>();
        }
        
        public GetDeviceInfo_Response(TArray<DeviceInfo> devices)
        {
            this.devices = devices;
        }

        /// <summary>
        /// Properties
        /// </summary>
        public DeviceInfo[] Devices
        {
            // Devices converts between the stored TArray and a plain DeviceInfo array through cast
            // operators that TArray defines. Callers work with an array while the field keeps the
            // TArray form that is serialized.
            get { return (DeviceInfo[])devices; }
            set { devices = (TArray<DeviceInfo>)value; }
        }

        /// <summary>
        /// Overridden base class properties.
        /// </summary>
        [DefaultValue(false)] 
        public override bool IsInternal                 { get { return false;                                 } }
        /// <summary>
        /// Same Id 0x02 and name as GetDeviceInfo_Request, with the same interface id and timeout.
        /// </summary>
        public override byte Func_Id                    { get { return Id;                             } }
        public override string Func_Name                { get { return "GetDeviceInfo";                       } }
        public override byte Func_InterfaceId           { get { return 255;                                   } }
        public override TU16 DefaultTimeOut             { get { return (TU16) (ushort) 3;                     } }

        /// <summary>
        /// Method for serializing this data structure
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                // The array is written as one unit through its own ToBinaryStream; nothing else is
                // written before or after it.
                devices.ToBinaryStream(writer);
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Method for deserializing this data structure
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                // A single UnPack call reads the whole array and replaces the field, after which
                // the status is set to Complete.
                Brimeto.Types.Globals.UnPack<TArray<DeviceInfo>>(reader, out devices);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // As in the request, a failed array read leaves Parsed at Failed and the exception
                // goes on to the caller.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    #endregion

    #region Message: RegisterDevice

    /// <summary>
    /// RegisterDevice_Request structure.
    /// </summary>
    [Brimeto.Types.Request]
    internal class RegisterDevice_Request : DeviceRequest<RegisterDevice_Request>
    {
        /// <summary> Function Id. </summary>
        public new const byte                       Id = 0x03;
        /// <summary>
        /// Unlike GetDeviceInfo_Request, this request carries no address; its layout is type,
        /// serial and then name.
        /// </summary>
        private          TU8                        deviceType;
        private          TU32                       deviceSerial;
        private          TStringA                   deviceName;

        /// <summary>
        /// Constructors
        /// </summary>
        public RegisterDevice_Request()
        {
            // Each field, the name included, starts as a newly constructed default, so a bare
            // instance can be written at once.
            this.deviceType = new TU8();
            this.deviceSerial = new TU32();
            this.deviceName = new TStringA();
        }
        
        /// <summary>
        /// The parameter order follows the wire order: type, serial, name.
        /// </summary>
        public RegisterDevice_Request(TU8 deviceType,TU32 deviceSerial,TStringA deviceName)
        {
            this.deviceType = deviceType;
            this.deviceSerial = deviceSerial;
            this.deviceName = deviceName;
        }

        /// <summary>
        /// Properties
        /// </summary>
        public TU8 DeviceType
        {
            get { return deviceType; }
            set { deviceType = value; }
        }
        public TU32 DeviceSerial
        {
            get { return deviceSerial; }
            set { deviceSerial = value; }
        }
        public TStringA DeviceName
        {
            get { return deviceName; }
            set { deviceName = value; }
        }

        /// <summary>
        /// Overridden base class properties.
        /// </summary>
        [DefaultValue(false)] 
        public override bool IsInternal                 { get { return false;                                 } }
        public override byte Func_Id                    { get { return Id;                             } }
        /// <summary>
        /// The request and response classes for this message both use Id 0x03 and this name.
        /// </summary>
        public override string Func_Name                { get { return "RegisterDevice";                      } }
        public override byte Func_InterfaceId           { get { return 255;                                   } }
        public override TU16 DefaultTimeOut             { get { return (TU16) (ushort) 3;                     } }

        /// <summary>
        /// Method for serializing this data structure
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                // The name goes out last, after the serial; ParseBinaryStream reads the same three
                // values in the same order.
                deviceType.ToBinaryStream(writer);
                deviceSerial.ToBinaryStream(writer);
                deviceName.ToBinaryStream(writer);
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Method for deserializing this data structure
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                // Mirrors ToBinaryStream field by field. A string read that fails leaves the type
                // and serial already replaced.
                Brimeto.Types.Globals.UnPack<TU8>(reader, out deviceType);
                Brimeto.Types.Globals.UnPack<TU32>(reader, out deviceSerial);
                Brimeto.Types.Globals.UnPack<TStringA>(reader, out deviceName);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Failed is recorded before the rethrow, so a caller that catches the exception
                // can still see which parse went wrong.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// RegisterDevice_Response structure.
    /// </summary>
    [Brimeto.Types.Response]
    internal class RegisterDevice_Response : DeviceResponse<RegisterDevice_Response>
    {
        /// <summary> Function Id. </summary>
        public new const byte                       Id = 0x03;

        /// <summary>
        /// Constructors
        /// </summary>
        public RegisterDevice_Response()
        {
        }

        /// <summary>
        /// Overridden base class properties.
        /// </summary>
        [DefaultValue(false)] 
        public override bool IsInternal                 { get { return false;                                 } }
        /// <summary>
        /// Matches RegisterDevice_Request in Id, name, interface id and timeout, but carries no
        /// fields.
        /// </summary>
        public override byte Func_Id                    { get { return Id;                             } }
        public override string Func_Name                { get { return "RegisterDevice";                      } }
        public override byte Func_InterfaceId           { get { return 255;                                   } }
        public override TU16 DefaultTimeOut             { get { return (TU16) (ushort) 3;                     } }

        /// <summary>
        /// Method for serializing this data structure
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
        }

        /// <summary>
        /// Method for deserializing this data structure
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                // No payload: nothing is read from reader, so its position is unchanged, and the
                // status becomes Complete at once.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    #endregion

    #region Message: RegisterClientToDevice

    /// <summary>
    /// RegisterClientToDevice_Request structure.
    /// </summary>
    [Brimeto.Types.Request]
    [Brimeto.Types.UsesMapping()]
    internal class RegisterClientToDevice_Request : DeviceRequest<RegisterClientToDevice_Request>
    {
        /// <summary> Function Id. </summary>
        public new const byte                       Id = 0x04;
        /// <summary>
        /// TargetDeviceActorType and TargetDeviceSerial carry Mapping attributes, and the class
        /// carries UsesMapping. Renaming these properties or changing their attributes can change
        /// which values are tied to them.
        /// </summary>
        private          TU8                        targetDeviceActorType;
        /// <summary>
        /// The address sits between the actor type and the serial in both the field order and the
        /// wire order.
        /// </summary>
        private          TU16                       targetDeviceAddress;
        private          TU32                       targetDeviceSerial;

        /// <summary>
        /// Constructors
        /// </summary>
        public RegisterClientToDevice_Request()
        {
            // Each of the three target fields starts as a new default value.
            this.targetDeviceActorType = new TU8();
            this.targetDeviceAddress = new TU16();
            this.targetDeviceSerial = new TU32();
        }
        
        /// <summary>
        /// Parameters follow the wire order: actor type, address, serial.
        /// </summary>
        public RegisterClientToDevice_Request(TU8 targetDeviceActorType,TU16 targetDeviceAddress,TU32 targetDeviceSerial)
        {
            this.targetDeviceActorType = targetDeviceActorType;
            this.targetDeviceAddress = targetDeviceAddress;
            this.targetDeviceSerial = targetDeviceSerial;
        }

        /// <summary>
        /// Properties
        /// </summary>
        [Brimeto.Types.Mapping("MyClientTargetId")]
        public TU8 TargetDeviceActorType
        {
            // Stored and returned unchanged; the Mapping key above ties this property to
            // "MyClientTargetId", the same key TraceSettings_Request puts on DeviceType.
            get { return targetDeviceActorType; }
            set { targetDeviceActorType = value; }
        }
        public TU16 TargetDeviceAddress
        {
            get { return targetDeviceAddress; }
            set { targetDeviceAddress = value; }
        }
        /// <summary>
        /// "MyClientTargetSerial" is the key TraceSettings_Request also puts on its DeviceSerial
        /// property.
        /// </summary>
        [Brimeto.Types.Mapping("MyClientTargetSerial")]
        public TU32 TargetDeviceSerial
        {
            get { return targetDeviceSerial; }
            set { targetDeviceSerial = value; }
        }

        /// <summary>
        /// Overridden base class properties.
        /// </summary>
        [DefaultValue(false)] 
        public override bool IsInternal                 { get { return false;                                 } }
        public override byte Func_Id                    { get { return Id;                             } }
        public override string Func_Name                { get { return "RegisterClientToDevice";              } }
        public override byte Func_InterfaceId           { get { return 255;                                   } }
        /// <summary>
        /// 4 here and in the matching response, against 3 for most other messages in this file.
        /// </summary>
        public override TU16 DefaultTimeOut             { get { return (TU16) (ushort) 4;                     } }

        /// <summary>
        /// Method for serializing this data structure
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                // Writes actor type, address and serial in field order; changing this sequence
                // also requires changing ParseBinaryStream below.
                targetDeviceActorType.ToBinaryStream(writer);
                targetDeviceAddress.ToBinaryStream(writer);
                targetDeviceSerial.ToBinaryStream(writer);
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Method for deserializing this data structure
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                // Reads the same three fields in the same order as ToBinaryStream; Complete is set
                // only after the serial is read.
                Brimeto.Types.Globals.UnPack<TU8>(reader, out targetDeviceActorType);
                Brimeto.Types.Globals.UnPack<TU16>(reader, out targetDeviceAddress);
                Brimeto.Types.Globals.UnPack<TU32>(reader, out targetDeviceSerial);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Any read failure marks the request Failed and rethrows; fields read before the
                // failure keep their new values.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// RegisterClientToDevice_Response structure.
    /// </summary>
    [Brimeto.Types.Response]
    internal class RegisterClientToDevice_Response : DeviceResponse<RegisterClientToDevice_Response>
    {
        /// <summary> Function Id. </summary>
        public new const byte                       Id = 0x04;
        /// <summary>
        /// The response layout differs from the request's: it starts with the address and ends with
        /// a name, with no actor type, so neither class can parse the other's bytes.
        /// </summary>
        private          TU16                       targetDeviceAddress;
        private          TU32                       targetDeviceSerial;
        private          TStringA                   targetDeviceName;

        /// <summary>
        /// Constructors
        /// </summary>
        public RegisterClientToDevice_Response()
        {
            // All three response fields, including the name, start as newly constructed defaults.
            this.targetDeviceAddress = new TU16();
            this.targetDeviceSerial = new TU32();
            this.targetDeviceName = new TStringA();
        }
        
        /// <summary>
        /// Parameter order matches the write order: address, serial, name.
        /// </summary>
        public RegisterClientToDevice_Response(TU16 targetDeviceAddress,TU32 targetDeviceSerial,TStringA targetDeviceName)
        {
            this.targetDeviceAddress = targetDeviceAddress;
            this.targetDeviceSerial = targetDeviceSerial;
            this.targetDeviceName = targetDeviceName;
        }

        /// <summary>
        /// Properties
        /// </summary>
        public TU16 TargetDeviceAddress
        {
            get { return targetDeviceAddress; }
            set { targetDeviceAddress = value; }
        }
        public TU32 TargetDeviceSerial
        {
            get { return targetDeviceSerial; }
            set { targetDeviceSerial = value; }
        }
        public TStringA TargetDeviceName
        {
            get { return targetDeviceName; }
            set { targetDeviceName = value; }
        }

        /// <summary>
        /// Overridden base class properties.
        /// </summary>
        [DefaultValue(false)] 
        public override bool IsInternal                 { get { return false;                                 } }
        /// <summary>
        /// Shares Id 0x04, the name and the timeout of 4 with RegisterClientToDevice_Request.
        /// </summary>
        public override byte Func_Id                    { get { return Id;                             } }
        public override string Func_Name                { get { return "RegisterClientToDevice";              } }
        public override byte Func_InterfaceId           { get { return 255;                                   } }
        public override TU16 DefaultTimeOut             { get { return (TU16) (ushort) 4;                     } }

        /// <summary>
        /// Method for serializing this data structure
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                // Address first, then serial, then name; ParseBinaryStream depends on this exact
                // sequence.
                targetDeviceAddress.ToBinaryStream(writer);
                targetDeviceSerial.ToBinaryStream(writer);
                targetDeviceName.ToBinaryStream(writer);
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Method for deserializing this data structure
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                // Reads address, serial and name back in write order before marking the response
                // Complete.
                Brimeto.Types.Globals.UnPack<TU16>(reader, out targetDeviceAddress);
                Brimeto.Types.Globals.UnPack<TU32>(reader, out targetDeviceSerial);
                Brimeto.Types.Globals.UnPack<TStringA>(reader, out targetDeviceName);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // On a failed read the status is Failed and the same exception is rethrown to the
                // caller.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    #endregion

    #region Message: UnregisterDevice

    /// <summary>
    /// UnregisterDevice_Request structure.
    /// </summary>
    [Brimeto.Types.Request]
    internal class UnregisterDevice_Request : DeviceRequest<UnregisterDevice_Request>
    {
        /// <summary> Function Id. </summary>
        public new const byte                       Id = 0x05;
        /// <summary>
        /// The only payload field; the whole request is this one value.
        /// </summary>
        private          TU8                        deviceActorType;

        /// <summary>
        /// Constructors
        /// </summary>
        public UnregisterDevice_Request()
        {
            // A fresh request carries a newly constructed default actor type.
            this.deviceActorType = new TU8();
        }
        
        public UnregisterDevice_Request(TU8 deviceActorType)
        {
            // Stores the given actor type as the sole payload.
            this.deviceActorType = deviceActorType;
        }

        /// <summary>
        /// Properties
        /// </summary>
        public TU8 DeviceActorType
        {
            get { return deviceActorType; }
            set { deviceActorType = value; }
        }

        /// <summary>
        /// Overridden base class properties.
        /// </summary>
        [DefaultValue(false)] 
        public override bool IsInternal                 { get { return false;                                 } }
        /// <summary>
        /// Request and response for this message both use Id 0x05.
        /// </summary>
        public override byte Func_Id                    { get { return Id;                             } }
        public override string Func_Name                { get { return "UnregisterDevice";                    } }
        public override byte Func_InterfaceId           { get { return 255;                                   } }
        /// <summary>
        /// Uses the common timeout of 3, unlike the client-to-device messages that use 4.
        /// </summary>
        public override TU16 DefaultTimeOut             { get { return (TU16) (ushort) 3;                     } }

        /// <summary>
        /// Method for serializing this data structure
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                // Writes only the actor type.
                deviceActorType.ToBinaryStream(writer);
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Method for deserializing this data structure
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                // Reads only the actor type, then sets Complete.
                Brimeto.Types.Globals.UnPack<TU8>(reader, out deviceActorType);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Failed is set before the rethrow, even for this single-field read.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// UnregisterDevice_Response structure.
    /// </summary>
    [Brimeto.Types.Response]
    internal class UnregisterDevice_Response : DeviceResponse<UnregisterDevice_Response>
    {
        /// <summary> Function Id. </summary>
        public new const byte                       Id = 0x05;

        /// <summary>
        /// Constructors
        /// </summary>
        public UnregisterDevice_Response()
        {
        }

        /// <summary>
        /// Overridden base class properties.
        /// </summary>
        [DefaultValue(false)] 
        public override bool IsInternal                 { get { return false;                                 } }
        /// <summary>
        /// Response with no fields, matching UnregisterDevice_Request in Id, name and timeout.
        /// </summary>
        public override byte Func_Id                    { get { return Id;                             } }
        public override string Func_Name                { get { return "UnregisterDevice";                    } }
        public override byte Func_InterfaceId           { get { return 255;                                   } }
        public override TU16 DefaultTimeOut             { get { return (TU16) (ushort) 3;                     } }

        /// <summary>
        /// Method for serializing this data structure
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
        }

        /// <summary>
        /// Method for deserializing this data structure
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                // Nothing is read; the response is marked Complete immediately, leaving any bytes
                // in reader unread.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    #endregion

    #region Message: TraceSettings

    /// <summary>
    /// TraceSettings_Request structure.
    /// </summary>
    [Brimeto.Types.Request]
    [Brimeto.Types.UsesMapping()]
    internal class TraceSettings_Request : DeviceRequest<TraceSettings_Request>
    {
        /// <summary> Function Id. </summary>
        public new const byte                       Id = 0x07;
        /// <summary>
        /// Five payload fields in wire order: type, serial, mask, channel, and finally the enum
        /// stream value.
        /// </summary>
        private          TU8                        deviceType;
        private          TU32                       deviceSerial;
        private          TU32                       traceMask;
        private          TU16                       traceChannel;
        /// <summary>
        /// An enum rather than a type with its own ToBinaryStream, so it is written and read
        /// through CalrivoSerializeRoot's generic enum helpers.
        /// </summary>
        private          Brimeto.Core.CommonTypes.TraceStream traceStream;

        /// <summary>
        /// Constructors
        /// </summary>
        public TraceSettings_Request()
        {
            this.deviceType = new TU8();
            this.deviceSerial = new TU32();
            this.traceMask = new TU32();
            this.traceChannel = new TU16();
            // The enum field starts at TraceStream.None instead of a constructed value, so a fresh
            // request still writes a defined member.
            this.traceStream = Brimeto.Core.CommonTypes.TraceStream.None;
        }
        
        /// <summary>
        /// Parameters follow the wire order, with the enum last.
        /// </summary>
        public TraceSettings_Request(TU8 deviceType,TU32 deviceSerial,TU32 traceMask,TU16 traceChannel,Brimeto.Core.CommonTypes.TraceStream traceStream)
        {
            this.deviceType = deviceType;
            this.deviceSerial = deviceSerial;
            this.traceMask = traceMask;
            this.traceChannel = traceChannel;
            this.traceStream = traceStream;
        }

        /// <summary>
        /// Properties
        /// </summary>
        [Brimeto.Types.Mapping("MyClientTargetId")]
        public TU8 DeviceType
        {
            // Carries "MyClientTargetId", the same Mapping key as
            // RegisterClientToDevice_Request.TargetDeviceActorType.
            get { return deviceType; }
            set { deviceType = value; }
        }
        /// <summary>
        /// Carries "MyClientTargetSerial", the same key as
        /// RegisterClientToDevice_Request.TargetDeviceSerial; the class-level UsesMapping attribute
        /// goes with these.
        /// </summary>
        [Brimeto.Types.Mapping("MyClientTargetSerial")]
        public TU32 DeviceSerial
        {
            get { return deviceSerial; }
            set { deviceSerial = value; }
        }
        /// <summary>
        /// Mask, channel and stream have no Mapping attribute; they are stored and returned
        /// unchanged.
        /// </summary>
        public TU32 TraceMask
        {
            get { return traceMask; }
            set { traceMask = value; }
        }
        public TU16 TraceChannel
        {
            get { return traceChannel; }
            set { traceChannel = value; }
        }
        public Brimeto.Core.CommonTypes.TraceStream TraceStream
        {
            get { return traceStream; }
            set { traceStream = value; }
        }

        /// <summary>
        /// Overridden base class properties.
        /// </summary>
        [DefaultValue(false)] 
        public override bool IsInternal                 { get { return false;                                 } }
        /// <summary>
        /// Id 0x07 is shared with TraceSettings_Response; the value does not follow the order of
        /// the regions in this file.
        /// </summary>
        public override byte Func_Id                    { get { return Id;                             } }
        public override string Func_Name                { get { return "TraceSettings";                       } }
        public override byte Func_InterfaceId           { get { return 255;                                   } }
        public override TU16 DefaultTimeOut             { get { return (TU16) (ushort) 3;                     } }

        /// <summary>
        /// Method for serializing this data structure
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                // The four numeric fields write themselves; the enum is written last through
                // WriteEnum.
                deviceType.ToBinaryStream(writer);
                deviceSerial.ToBinaryStream(writer);
                traceMask.ToBinaryStream(writer);
                traceChannel.ToBinaryStream(writer);
                // WriteEnum is the generic helper for the enum field; ReadEnum in
                // ParseBinaryStream must be its counterpart for the same type.
                CalrivoSerializeRoot.WriteEnum<Brimeto.Core.CommonTypes.TraceStream>(traceStream, writer);
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Method for deserializing this data structure
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                // The four numeric fields are read first, in the order they were written.
                Brimeto.Types.Globals.UnPack<TU8>(reader, out deviceType);
                Brimeto.Types.Globals.UnPack<TU32>(reader, out deviceSerial);
                Brimeto.Types.Globals.UnPack<TU32>(reader, out traceMask);
                Brimeto.Types.Globals.UnPack<TU16>(reader, out traceChannel);
                // ReadEnum's result is cast to TraceStream and stored; it is read last because it
                // was written last.
                traceStream = (Brimeto.Core.CommonTypes.TraceStream) CalrivoSerializeRoot.ReadEnum<Brimeto.Core.CommonTypes.TraceStream>(reader);
                // Complete is set only after the enum has also been read.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // A failure in any of the five reads, the enum included, marks the request Failed
                // and rethrows.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// TraceSettings_Response structure.
    /// </summary>
    [Brimeto.Types.Response]
    internal class TraceSettings_Response : DeviceResponse<TraceSettings_Response>
    {
        /// <summary> Function Id. </summary>
        public new const byte                       Id = 0x07;

        /// <summary>
        /// Constructors
        /// </summary>
        public TraceSettings_Response()
        {
        }

        /// <summary>
        /// Overridden base class properties.
        /// </summary>
        [DefaultValue(false)] 
        public override bool IsInternal                 { get { return false;                                 } }
        /// <summary>
        /// Empty response that shares Id 0x07 and the name with TraceSettings_Request.
        /// </summary>
        public override byte Func_Id                    { get { return Id;                             } }
        public override string Func_Name                { get { return "TraceSettings";                       } }
        public override byte Func_InterfaceId           { get { return 255;                                   } }
        public override TU16 DefaultTimeOut             { get { return (TU16) (ushort) 3;                     } }

        /// <summary>
        /// Method for serializing this data structure
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
        }

        /// <summary>
        /// Method for deserializing this data structure
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                // No payload to read, so Complete is set straight away.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    #endregion

    #region Message: UnregisterClientFromDevice

    /// <summary>
    /// UnregisterClientFromDevice_Request structure.
    /// </summary>
    [Brimeto.Types.Request]
    [Brimeto.Types.UsesMapping()]
    internal class UnregisterClientFromDevice_Request : DeviceRequest<UnregisterClientFromDevice_Request>
    {
        /// <summary> Function Id. </summary>
        public new const byte                       Id = 0x06;
        /// <summary>
        /// Actor type followed by address; the address is the only mapped field of this request.
        /// </summary>
        private          TU8                        deviceActorType;
        private          TU16                       deviceAddress;

        /// <summary>
        /// Constructors
        /// </summary>
        public UnregisterClientFromDevice_Request()
        {
            // Both fields start as newly constructed defaults.
            this.deviceActorType = new TU8();
            this.deviceAddress = new TU16();
        }
        
        /// <summary>
        /// Parameters follow the wire order: actor type, then address.
        /// </summary>
        public UnregisterClientFromDevice_Request(TU8 deviceActorType,TU16 deviceAddress)
        {
            this.deviceActorType = deviceActorType;
            this.deviceAddress = deviceAddress;
        }

        /// <summary>
        /// Properties
        /// </summary>
        public TU8 DeviceActorType
        {
            get { return deviceActorType; }
            set { deviceActorType = value; }
        }
        /// <summary>
        /// Uses the key "MyClientSerial", which differs from the "MyClientTarget..." keys used by
        /// RegisterClientToDevice_Request and TraceSettings_Request.
        /// </summary>
        [Brimeto.Types.Mapping("MyClientSerial")]
        public TU16 DeviceAddress
        {
            get { return deviceAddress; }
            set { deviceAddress = value; }
        }

        /// <summary>
        /// Overridden base class properties.
        /// </summary>
        [DefaultValue(false)] 
        public override bool IsInternal                 { get { return false;                                 } }
        public override byte Func_Id                    { get { return Id;                             } }
        public override string Func_Name                { get { return "UnregisterClientFromDevice";          } }
        public override byte Func_InterfaceId           { get { return 255;                                   } }
        /// <summary>
        /// Timeout 4, like the RegisterClientToDevice pair.
        /// </summary>
        public override TU16 DefaultTimeOut             { get { return (TU16) (ushort) 4;                     } }

        /// <summary>
        /// Method for serializing this data structure
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                // Actor type then address; ParseBinaryStream reads them in the same order.
                deviceActorType.ToBinaryStream(writer);
                deviceAddress.ToBinaryStream(writer);
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Method for deserializing this data structure
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                // Reads actor type, then address, then marks Complete.
                Brimeto.Types.Globals.UnPack<TU8>(reader, out deviceActorType);
                Brimeto.Types.Globals.UnPack<TU16>(reader, out deviceAddress);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Marks Failed and rethrows if either read fails.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// UnregisterClientFromDevice_Response structure.
    /// </summary>
    [Brimeto.Types.Response]
    internal class UnregisterClientFromDevice_Response : DeviceResponse<UnregisterClientFromDevice_Response>
    {
        /// <summary> Function Id. </summary>
        public new const byte                       Id = 0x06;

        /// <summary>
        /// Constructors
        /// </summary>
        public UnregisterClientFromDevice_Response()
        {
        }

        /// <summary>
        /// Overridden base class properties.
        /// </summary>
        [DefaultValue(false)] 
        public override bool IsInternal                 { get { return false;                                 } }
        /// <summary>
        /// Empty response with Id 0x06, name and timeout matching its request.
        /// </summary>
        public override byte Func_Id                    { get { return Id;                             } }
        public override string Func_Name                { get { return "UnregisterClientFromDevice";          } }
        public override byte Func_InterfaceId           { get { return 255;                                   } }
        public override TU16 DefaultTimeOut             { get { return (TU16) (ushort) 4;                     } }

        /// <summary>
        /// Method for serializing this data structure
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
        }

        /// <summary>
        /// Method for deserializing this data structure
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                // Reads nothing and reports Complete immediately.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    #endregion

    #region Message: RegisterClientToSupervisor

    /// <summary>
    /// RegisterClientToSupervisor_Request structure.
    /// </summary>
    [Brimeto.Types.Request]
    internal class RegisterClientToSupervisor_Request : DeviceRequest<RegisterClientToSupervisor_Request>
    {
        /// <summary> Function Id. </summary>
        public new const byte                       Id = 0x09;
        /// <summary>
        /// The single payload field is the client name string.
        /// </summary>
        private          TStringA                   clientName;

        /// <summary>
        /// Constructors
        /// </summary>
        public RegisterClientToSupervisor_Request()
        {
            // A fresh request holds a newly constructed default string.
            this.clientName = new TStringA();
        }
        
        public RegisterClientToSupervisor_Request(TStringA clientName)
        {
            this.clientName = clientName;
        }

        /// <summary>
        /// Properties
        /// </summary>
        public TStringA ClientName
        {
            get { return clientName; }
            set { clientName = value; }
        }

        /// <summary>
        /// Overridden base class properties.
        /// </summary>
        [DefaultValue(false)] 
        public override bool IsInternal                 { get { return true;                                  } }
        /// <summary>
        /// IsInternal just above returns true for this pair only; every other class in this file
        /// returns false. The DefaultValue(false) attribute on it is metadata and does not change
        /// what the getter returns.
        /// </summary>
        public override byte Func_Id                    { get { return Id;                             } }
        public override string Func_Name                { get { return "RegisterClientToSupervisor";          } }
        public override byte Func_InterfaceId           { get { return 255;                                   } }
        public override TU16 DefaultTimeOut             { get { return (TU16) (ushort) 3;                     } }

        /// <summary>
        /// Method for serializing this data structure
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                // The name string is the entire payload written.
                clientName.ToBinaryStream(writer);
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Method for deserializing this data structure
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                // Reads the name, then sets Complete; a failed read sets Failed and rethrows.
                Brimeto.Types.Globals.UnPack<TStringA>(reader, out clientName);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// RegisterClientToSupervisor_Response structure.
    /// </summary>
    [Brimeto.Types.Response]
    internal class RegisterClientToSupervisor_Response : DeviceResponse<RegisterClientToSupervisor_Response>
    {
        /// <summary> Function Id. </summary>
        public new const byte                       Id = 0x09;
        /// <summary>
        /// The response payload is a single serial value.
        /// </summary>
        private          TU32                       supervisorSerial;

        /// <summary>
        /// Constructors
        /// </summary>
        public RegisterClientToSupervisor_Response()
        {
            // Starts as a newly constructed default serial.
            this.supervisorSerial = new TU32();
        }
        
        public RegisterClientToSupervisor_Response(TU32 supervisorSerial)
        {
            // Stores the given serial as the whole payload.
            this.supervisorSerial = supervisorSerial;
        }

        /// <summary>
        /// Properties
        /// </summary>
        public TU32 SupervisorSerial
        {
            get { return supervisorSerial; }
            set { supervisorSerial = value; }
        }

        /// <summary>
        /// Overridden base class properties.
        /// </summary>
        [DefaultValue(false)] 
        public override bool IsInternal                 { get { return true;                                  } }
        /// <summary>
        /// Id 0x09, IsInternal true and timeout 3, all matching RegisterClientToSupervisor_Request.
        /// </summary>
        public override byte Func_Id                    { get { return Id;                             } }
        public override string Func_Name                { get { return "RegisterClientToSupervisor";          } }
        public override byte Func_InterfaceId           { get { return 255;                                   } }
        public override TU16 DefaultTimeOut             { get { return (TU16) (ushort) 3;                     } }

        /// <summary>
        /// Method for serializing this data structure
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                // Writes only the serial.
                supervisorSerial.ToBinaryStream(writer);
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Method for deserializing this data structure
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                // Reads the serial and marks the response Complete.
                Brimeto.Types.Globals.UnPack<TU32>(reader, out supervisorSerial);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // On a failed read the status is Failed and the exception is rethrown.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    #endregion

    #region Message: UnregisterClientFromSupervisor

    /// <summary>
    /// UnregisterClientFromSupervisor_Request structure.
    /// </summary>
    [Brimeto.Types.Request]
    internal class UnregisterClientFromSupervisor_Request : DeviceRequest<UnregisterClientFromSupervisor_Request>
    {
        /// <summary> Function Id. </summary>
        public new const byte                       Id = 0x0A;

        /// <summary>
        /// Constructors
        /// </summary>
        public UnregisterClientFromSupervisor_Request()
        {
        }

        /// <summary>
        /// Overridden base class properties.
        /// </summary>
        [DefaultValue(false)] 
        public override bool IsInternal                 { get { return false;                                 } }
        /// <summary>
        /// Request with no payload and IsInternal false, unlike RegisterClientToSupervisor_Request;
        /// Id 0x0A.
        /// </summary>
        public override byte Func_Id                    { get { return Id;                             } }
        public override string Func_Name                { get { return "UnregisterClientFromSupervisor";      } }
        public override byte Func_InterfaceId           { get { return 255;                                   } }
        /// <summary>
        /// Timeout 3, the same value the matching response reports.
        /// </summary>
        public override TU16 DefaultTimeOut             { get { return (TU16) (ushort) 3;                     } }

        /// <summary>
        /// Method for serializing this data structure
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
        }

        /// <summary>
        /// Method for deserializing this data structure
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                // Nothing to read, so the request is Complete immediately.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// UnregisterClientFromSupervisor_Response structure.
    /// </summary>
    [Brimeto.Types.Response]
    internal class UnregisterClientFromSupervisor_Response : DeviceResponse<UnregisterClientFromSupervisor_Response>
    {
        /// <summary> Function Id. </summary>
        public new const byte                       Id = 0x0A;

        /// <summary>
        /// Constructors
        /// </summary>
        public UnregisterClientFromSupervisor_Response()
        {
        }

        /// <summary>
        /// Overridden base class properties.
        /// </summary>
        [DefaultValue(false)] 
        public override bool IsInternal                 { get { return false;                                 } }
        /// <summary>
        /// Empty response sharing Id 0x0A, the name and the timeout with its request.
        /// </summary>
        public override byte Func_Id                    { get { return Id;                             } }
        public override string Func_Name                { get { return "UnregisterClientFromSupervisor";      } }
        public override byte Func_InterfaceId           { get { return 255;                                   } }
        public override TU16 DefaultTimeOut             { get { return (TU16) (ushort) 3;                     } }

        /// <summary>
        /// Method for serializing this data structure
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
        }

        /// <summary>
        /// Method for deserializing this data structure
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                // No bytes are read; the status goes straight to Complete.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    #endregion

}
