/*
 * Defines matched request and response messages on interface 50 for JTAG runs and queries, main
 * and sub-controller firmware updates, firmware file lists, sub-controller queries, and firmware
 * bank status and copying. Each request derives from DeviceRequest and each response from
 * DeviceResponse, and the two halves of a pair return the same function id, name, interface id and
 * default timeout. ToBinaryStream writes a message's fields one after another, and
 * ParseBinaryStream must read them back in exactly that order before it sets Parsed to Complete. A
 * read that throws sets Parsed to Failed and passes the exception on. Replies without fields mark
 * themselves Complete without reading anything.
 */
namespace Brimeto.Sally.Mx35
{
    using System;
    using Brimeto.Core.FileTransfer;
    using System.ComponentModel;
    using Brimeto.Sally.GenericFirmwareUpdate;
    using Brimeto.Types;
    using Brimeto.Types.Devices;
    using System.IO;

    /// <summary>
    /// Carries a file name and a fast-mode flag, and puts them on the wire as the string followed
    /// by the boolean.
    /// </summary>
    [Request]
    internal class RunJtag_Request : DeviceRequest<RunJtag_Request>
    {
        /// <summary>
        /// Gives each field a fresh wrapper, with fast mode explicitly false, so ToBinaryStream has
        /// an object to call on for both fields. A null field would throw there.
        /// </summary>
        public RunJtag_Request()
        {
            this.fileName = new TStringA();
            this.fastMode = new TBool(false);
        }

        /// <summary>
        /// Stores the arguments exactly as given. A null argument is not rejected here and only
        /// fails when ToBinaryStream or a property reader reaches it.
        /// </summary>
        public RunJtag_Request(TStringA  fileName, TBool  fastMode)
        {
            this.fileName = fileName;
            this.fastMode = fastMode;
        }

        public TStringA FileName
        {
            get
            {
                return fileName;
            }
            set
            {
                fileName = value;
            }
        }

        public TBool FastMode
        {
            get
            {
                return fastMode;
            }
            set
            {
                fastMode = value;
            }
        }

        /// <summary>
        /// IsInternal returns false for every message declared here. The DefaultValue(false)
        /// attribute records that same value for tools that read component metadata.
        /// </summary>
        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {return false;}
        }

        /// <summary>
        /// Func_Id must match both the Id constant below and RunJtag_Response.Func_Id. All three
        /// are 43, so changing one means changing the other two.
        /// </summary>
        public override byte Func_Id
        {
            get
            {return 43;}
        }

        public override string Func_Name
        {
            get
            {return "RunJtag";}
        }

        /// <summary>
        /// Every request and response declared here reports interface id 50. Only the function id,
        /// name and timeout tell the pairs apart.
        /// </summary>
        public override byte Func_InterfaceId
        {
            get
            {return 50;}
        }

        /// <summary>
        /// This pair returns 0. Only FwUpdate (3) and QuerySubController (10) return other values.
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            get
            {return 0;}
        }

        /// <summary>
        /// The write order of fileName then fastMode is the layout ParseBinaryStream expects.
        /// Reordering either method alone breaks the round trip.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                fileName.ToBinaryStream(writer);
                fastMode.ToBinaryStream(writer);
            }
            catch (Exception)
            {throw;}
        }

        /// <summary>
        /// Globals.UnPack assigns each out field straight from the reader, in the same order
        /// ToBinaryStream wrote them. Parsed becomes Complete only after both reads return.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out fileName);
                Globals.UnPack(reader, out fastMode);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Parsed is set to Failed before the rethrow, so a caller that catches the
                // exception can still check the outcome on the object. Any field read before the
                // failure keeps its new value.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        private TStringA fileName;

        private TBool fastMode;

        /// <summary>
        /// Holds the function id as a compile-time constant, so it can be used without an instance.
        /// It must stay equal to Func_Id.
        /// </summary>
        public const byte Id = 43;
    }

    /// <summary>
    /// Has no fields of its own. The reply is identified only by function id 43 and interface 50,
    /// and it writes and reads no body bytes.
    /// </summary>
    [Response]
    internal class RunJtag_Response : DeviceResponse<RunJtag_Response>
    {
        public RunJtag_Response()
        {
        }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {return false;}
        }

        public override byte Func_Id
        {
            get
            {return 43;}
        }

        public override string Func_Name
        {
            get
            {return "RunJtag";}
        }

        public override byte Func_InterfaceId
        {
            get
            {return 50;}
        }

        public override TU16 DefaultTimeOut
        {
            get
            {return 0;}
        }

        /// <summary>
        /// Writes nothing, so the serialized body of this reply is empty.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// Reads nothing from the reader, and reaching this point is enough to mark the reply
        /// Complete.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        public const byte Id = 43;
    }

    /// <summary>
    /// Carries ten fields in this wire order: file area, file name, force-set-working flag,
    /// checksum, load address, reserved0 to reserved3, and the extra string.
    /// </summary>
    [Request]
    internal class FwUpdate_Request : DeviceRequest<FwUpdate_Request>
    {
        /// <summary>
        /// Starts with FileArea.None and a fresh wrapper for every other field, so a request built
        /// this way can be serialized before any property is set.
        /// </summary>
        public FwUpdate_Request()
        {
            this.fileArea = FileArea.None;
            this.fileName = new TStringA();
            this.forceSetWorking = new TBool();
            this.checksum = new TU32();
            this.loadAddress = new TU32();
            this.reserved0 = new TU32();
            this.reserved1 = new TU32();
            this.reserved2 = new TU32();
            this.reserved3 = new TU32();
            this.extra = new TStringA();
        }

        /// <summary>
        /// The parameters come in the same order that ToBinaryStream writes and ParseBinaryStream
        /// reads. Keeping all three aligned makes a new field easy to place.
        /// </summary>
        public FwUpdate_Request(FileArea  fileArea, TStringA  fileName, TBool  forceSetWorking, TU32  checksum, TU32  loadAddress, TU32  reserved0, TU32  reserved1, TU32  reserved2, TU32  reserved3, TStringA  extra)
        {
            this.fileArea = fileArea;
            this.fileName = fileName;
            this.forceSetWorking = forceSetWorking;
            this.checksum = checksum;
            this.loadAddress = loadAddress;
            this.reserved0 = reserved0;
            this.reserved1 = reserved1;
            this.reserved2 = reserved2;
            this.reserved3 = reserved3;
            this.extra = extra;
        }

        /// <summary>
        /// FileArea is serialized through CalrivoSerializeRoot.WriteEnum and ReadEnum rather than
        /// through a ToBinaryStream call on the value itself.
        /// </summary>
        public FileArea FileArea
        {
            get
            {
                return fileArea;
            }
            set
            {
                fileArea = value;
            }
        }

        public TStringA FileName
        {
            get
            {
                return fileName;
            }
            set
            {
                fileName = value;
            }
        }

        public TBool ForceSetWorking
        {
            get
            {
                return forceSetWorking;
            }
            set
            {
                forceSetWorking = value;
            }
        }

        public TU32 Checksum
        {
            get
            {
                return checksum;
            }
            set
            {
                checksum = value;
            }
        }

        public TU32 LoadAddress
        {
            get
            {
                return loadAddress;
            }
            set
            {
                loadAddress = value;
            }
        }

        /// <summary>
        /// The four reserved values are written and read like every other field. Removing or
        /// reordering one would shift every field after it on the wire, from reserved1 through
        /// extra.
        /// </summary>
        public TU32 Reserved0
        {
            get
            {
                return reserved0;
            }
            set
            {
                reserved0 = value;
            }
        }

        public TU32 Reserved1
        {
            get
            {
                return reserved1;
            }
            set
            {
                reserved1 = value;
            }
        }

        public TU32 Reserved2
        {
            get
            {
                return reserved2;
            }
            set
            {
                reserved2 = value;
            }
        }

        public TU32 Reserved3
        {
            get
            {
                return reserved3;
            }
            set
            {
                reserved3 = value;
            }
        }

        public TStringA Extra
        {
            get
            {
                return extra;
            }
            set
            {
                extra = value;
            }
        }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {return false;}
        }

        public override byte Func_Id
        {
            get
            {return 15;}
        }

        public override string Func_Name
        {
            get
            {return "FwUpdate";}
        }

        public override byte Func_InterfaceId
        {
            get
            {return 50;}
        }

        /// <summary>
        /// FwUpdate returns a default timeout of 3, and FwUpdate_Response returns the same value.
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            get
            {return 3;}
        }

        /// <summary>
        /// Writes the enum first with WriteEnum, then the nine wrapper fields in declaration order.
        /// For example, a request whose checksum and load address are 0 still writes all ten
        /// fields, so the reader always finds the same sequence of items.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                CalrivoSerializeRoot.WriteEnum<FileArea>(fileArea, writer);
                fileName.ToBinaryStream(writer);
                forceSetWorking.ToBinaryStream(writer);
                checksum.ToBinaryStream(writer);
                loadAddress.ToBinaryStream(writer);
                reserved0.ToBinaryStream(writer);
                reserved1.ToBinaryStream(writer);
                reserved2.ToBinaryStream(writer);
                reserved3.ToBinaryStream(writer);
                extra.ToBinaryStream(writer);
            }
            catch (Exception)
            {throw;}
        }

        /// <summary>
        /// Mirrors ToBinaryStream field for field. If a read throws partway through, the fields
        /// already read keep their new values while Parsed becomes Failed.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // The enum goes through CalrivoSerializeRoot so that its read matches the encoding
                // used by WriteEnum in ToBinaryStream.
                fileArea = (FileArea)CalrivoSerializeRoot.ReadEnum<FileArea>(reader);
                Globals.UnPack(reader, out fileName);
                Globals.UnPack(reader, out forceSetWorking);
                Globals.UnPack(reader, out checksum);
                Globals.UnPack(reader, out loadAddress);
                Globals.UnPack(reader, out reserved0);
                Globals.UnPack(reader, out reserved1);
                Globals.UnPack(reader, out reserved2);
                Globals.UnPack(reader, out reserved3);
                Globals.UnPack(reader, out extra);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        private FileArea fileArea;

        private TStringA fileName;

        private TBool forceSetWorking;

        private TU32 checksum;

        private TU32 loadAddress;

        private TU32 reserved0;

        private TU32 reserved1;

        private TU32 reserved2;

        private TU32 reserved3;

        private TStringA extra;

        /// <summary>
        /// Equals Func_Id (15) and FwUpdate_Response.Id, and all three must change together.
        /// </summary>
        public const byte Id = 15;
    }

    /// <summary>
    /// Empty reply to FwUpdate_Request. It shares id 15, interface 50 and timeout 3 with the
    /// request.
    /// </summary>
    [Response]
    internal class FwUpdate_Response : DeviceResponse<FwUpdate_Response>
    {
        public FwUpdate_Response()
        {
        }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {return false;}
        }

        public override byte Func_Id
        {
            get
            {return 15;}
        }

        public override string Func_Name
        {
            get
            {return "FwUpdate";}
        }

        public override byte Func_InterfaceId
        {
            get
            {return 50;}
        }

        public override TU16 DefaultTimeOut
        {
            get
            {return 3;}
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// As with the other replies that have no fields, it sets Parsed without touching the
        /// reader.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        public const byte Id = 15;
    }

    /// <summary>
    /// Sends a single string tag under function id 16. QueryJtag_Response returns the matching
    /// data.
    /// </summary>
    [Request]
    internal class QueryJtag_Request : DeviceRequest<QueryJtag_Request>
    {
        public QueryJtag_Request()
        {
            // A fresh wrapper for the tag keeps ToBinaryStream from meeting a null field on a
            // default-built request.
            this.tag = new TStringA();
        }

        public QueryJtag_Request(TStringA  tag)
        {
            this.tag = tag;
        }

        public TStringA Tag
        {
            get
            {
                return tag;
            }
            set
            {
                tag = value;
            }
        }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {return false;}
        }

        public override byte Func_Id
        {
            get
            {return 16;}
        }

        public override string Func_Name
        {
            get
            {return "QueryJtag";}
        }

        public override byte Func_InterfaceId
        {
            get
            {return 50;}
        }

        public override TU16 DefaultTimeOut
        {
            get
            {return 0;}
        }

        /// <summary>
        /// The only field is the tag, so the body is just the tag's own serialized form.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                tag.ToBinaryStream(writer);
            }
            catch (Exception)
            {throw;}
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out tag);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        private TStringA tag;

        public const byte Id = 16;
    }

    /// <summary>
    /// Returns an array of JtagInfo entries. The whole array is written by one
    /// TArray.ToBinaryStream call and read back by one UnPack call, so TArray and JtagInfo decide
    /// how the count and the elements are laid out.
    /// </summary>
    [Response]
    internal class QueryJtag_Response : DeviceResponse<QueryJtag_Response>
    {
        public QueryJtag_Response()
        {
            // Starts from a new TArray so a default-built response can be serialized without a
            // null check.
            this.jtagInfoArray = new TArray<JtagInfo>();
        }

        public QueryJtag_Response(TArray<JtagInfo>  jtagInfoArray)
        {
            this.jtagInfoArray = jtagInfoArray;
        }

        /// <summary>
        /// Exposed as JtagInfo[] but stored as TArray&lt;JtagInfo&gt;, with the getter and setter
        /// relying on conversions declared by TArray. What goes on the wire is the stored field.
        /// </summary>
        public JtagInfo[] JtagInfoArray
        {
            get
            {
                return jtagInfoArray;
            }
            set
            {
                jtagInfoArray = value;
            }
        }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {return false;}
        }

        public override byte Func_Id
        {
            get
            {return 16;}
        }

        public override string Func_Name
        {
            get
            {return "QueryJtag";}
        }

        public override byte Func_InterfaceId
        {
            get
            {return 50;}
        }

        public override TU16 DefaultTimeOut
        {
            get
            {return 0;}
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                jtagInfoArray.ToBinaryStream(writer);
            }
            catch (Exception)
            {throw;}
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out jtagInfoArray);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        private TArray<JtagInfo> jtagInfoArray;

        public const byte Id = 16;
    }

    /// <summary>
    /// Sends a list of file names as one TArray of strings under function id 39. The reply has no
    /// body.
    /// </summary>
    [Request]
    internal class FwUpdateSubController_Request : DeviceRequest<FwUpdateSubController_Request>
    {
        public FwUpdateSubController_Request()
        {
            this.fileNameList = new TArray<TStringA>();
        }

        public FwUpdateSubController_Request(TArray<TStringA>  fileNameList)
        {
            this.fileNameList = fileNameList;
        }

        /// <summary>
        /// Uses the same array-to-TArray conversions as JtagInfoArray, and serialization uses the
        /// stored fileNameList field.
        /// </summary>
        public TStringA[] FileNameList
        {
            get
            {
                return fileNameList;
            }
            set
            {
                fileNameList = value;
            }
        }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {return false;}
        }

        public override byte Func_Id
        {
            get
            {return 39;}
        }

        public override string Func_Name
        {
            get
            {return "FwUpdateSubController";}
        }

        public override byte Func_InterfaceId
        {
            get
            {return 50;}
        }

        public override TU16 DefaultTimeOut
        {
            get
            {return 0;}
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                fileNameList.ToBinaryStream(writer);
            }
            catch (Exception)
            {throw;}
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out fileNameList);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        private TArray<TStringA> fileNameList;

        public const byte Id = 39;
    }

    /// <summary>
    /// Empty reply for id 39. ParseBinaryStream marks it Complete without reading.
    /// </summary>
    [Response]
    internal class FwUpdateSubController_Response : DeviceResponse<FwUpdateSubController_Response>
    {
        public FwUpdateSubController_Response()
        {
        }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {return false;}
        }

        public override byte Func_Id
        {
            get
            {return 39;}
        }

        public override string Func_Name
        {
            get
            {return "FwUpdateSubController";}
        }

        public override byte Func_InterfaceId
        {
            get
            {return 50;}
        }

        public override TU16 DefaultTimeOut
        {
            get
            {return 0;}
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        public const byte Id = 39;
    }

    /// <summary>
    /// Carries a remove flag followed by a list of file names, under function id 44.
    /// </summary>
    [Request]
    internal class FirmwareFiles_Request : DeviceRequest<FirmwareFiles_Request>
    {
        public FirmwareFiles_Request()
        {
            // Gives both fields fresh wrappers, so a default-built request serializes with the
            // flag's default value and a new, unfilled list.
            this.remove = new TBool();
            this.files = new TArray<TStringA>();
        }

        public FirmwareFiles_Request(TBool  remove, TArray<TStringA>  files)
        {
            this.remove = remove;
            this.files = files;
        }

        public TBool Remove
        {
            get
            {
                return remove;
            }
            set
            {
                remove = value;
            }
        }

        public TStringA[] Files
        {
            get
            {
                return files;
            }
            set
            {
                files = value;
            }
        }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {return false;}
        }

        public override byte Func_Id
        {
            get
            {return 44;}
        }

        public override string Func_Name
        {
            get
            {return "FirmwareFiles";}
        }

        public override byte Func_InterfaceId
        {
            get
            {return 50;}
        }

        public override TU16 DefaultTimeOut
        {
            get
            {return 0;}
        }

        /// <summary>
        /// For example, Remove set to true with two names writes the flag first and then the
        /// two-entry array. ParseBinaryStream must read the flag first for the array to line up.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                remove.ToBinaryStream(writer);
                files.ToBinaryStream(writer);
            }
            catch (Exception)
            {throw;}
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out remove);
                Globals.UnPack(reader, out files);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        private TBool remove;

        private TArray<TStringA> files;

        public const byte Id = 44;
    }

    /// <summary>
    /// Returns a file list in the same TArray-of-strings form as the request's Files, under the
    /// same function id 44.
    /// </summary>
    [Response]
    internal class FirmwareFiles_Response : DeviceResponse<FirmwareFiles_Response>
    {
        public FirmwareFiles_Response()
        {
            this.files = new TArray<TStringA>();
        }

        public FirmwareFiles_Response(TArray<TStringA>  files)
        {
            this.files = files;
        }

        /// <summary>
        /// Same conversion pattern as the request's Files property. Serialization uses the stored
        /// TArray field.
        /// </summary>
        public TStringA[] Files
        {
            get
            {
                return files;
            }
            set
            {
                files = value;
            }
        }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {return false;}
        }

        public override byte Func_Id
        {
            get
            {return 44;}
        }

        public override string Func_Name
        {
            get
            {return "FirmwareFiles";}
        }

        public override byte Func_InterfaceId
        {
            get
            {return 50;}
        }

        public override TU16 DefaultTimeOut
        {
            get
            {return 0;}
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                files.ToBinaryStream(writer);
            }
            catch (Exception)
            {throw;}
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out files);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        private TArray<TStringA> files;

        public const byte Id = 44;
    }

    /// <summary>
    /// Sends a list of tags under function id 45, with a default timeout of 10, the largest of any
    /// pair declared here.
    /// </summary>
    [Request]
    internal class QuerySubController_Request : DeviceRequest<QuerySubController_Request>
    {
        public QuerySubController_Request()
        {
            this.tags = new TArray<TStringA>();
        }

        public QuerySubController_Request(TArray<TStringA>  tags)
        {
            this.tags = tags;
        }

        public TStringA[] Tags
        {
            get
            {
                return tags;
            }
            set
            {
                tags = value;
            }
        }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {return false;}
        }

        public override byte Func_Id
        {
            get
            {return 45;}
        }

        public override string Func_Name
        {
            get
            {return "QuerySubController";}
        }

        public override byte Func_InterfaceId
        {
            get
            {return 50;}
        }

        public override TU16 DefaultTimeOut
        {
            get
            {return 10;}
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                tags.ToBinaryStream(writer);
            }
            catch (Exception)
            {throw;}
        }

        /// <summary>
        /// The tag list is the only field, so a single UnPack call reads the whole body.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out tags);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        private TArray<TStringA> tags;

        public const byte Id = 45;
    }

    /// <summary>
    /// Answers with two fields: which binary is active, written as an enum, and a firmware version
    /// string.
    /// </summary>
    [Response]
    internal class QuerySubController_Response : DeviceResponse<QuerySubController_Response>
    {
        /// <summary>
        /// Defaults to ActiveBinary.Application, so a response that has not been parsed reports
        /// Application rather than an empty value.
        /// </summary>
        public QuerySubController_Response()
        {
            this.activeBinary = ActiveBinary.Application;
            this.firmwareVersion = new TStringA();
        }

        public QuerySubController_Response(ActiveBinary  activeBinary, TStringA  firmwareVersion)
        {
            this.activeBinary = activeBinary;
            this.firmwareVersion = firmwareVersion;
        }

        public ActiveBinary ActiveBinary
        {
            get
            {
                return activeBinary;
            }
            set
            {
                activeBinary = value;
            }
        }

        public TStringA FirmwareVersion
        {
            get
            {
                return firmwareVersion;
            }
            set
            {
                firmwareVersion = value;
            }
        }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {return false;}
        }

        public override byte Func_Id
        {
            get
            {return 45;}
        }

        public override string Func_Name
        {
            get
            {return "QuerySubController";}
        }

        public override byte Func_InterfaceId
        {
            get
            {return 50;}
        }

        public override TU16 DefaultTimeOut
        {
            get
            {return 10;}
        }

        /// <summary>
        /// Writes the enum with WriteEnum before the version string. ParseBinaryStream reads the
        /// same order and casts ReadEnum's result back to ActiveBinary.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                CalrivoSerializeRoot.WriteEnum<ActiveBinary>(activeBinary, writer);
                firmwareVersion.ToBinaryStream(writer);
            }
            catch (Exception)
            {throw;}
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                activeBinary = (ActiveBinary)CalrivoSerializeRoot.ReadEnum<ActiveBinary>(reader);
                Globals.UnPack(reader, out firmwareVersion);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        private ActiveBinary activeBinary;

        private TStringA firmwareVersion;

        public const byte Id = 45;
    }

    /// <summary>
    /// Sends a new status description and a bank number under function id 48. The status goes first
    /// on the wire.
    /// </summary>
    [Request]
    internal class SetFwBankStatus_Request : DeviceRequest<SetFwBankStatus_Request>
    {
        public SetFwBankStatus_Request()
        {
            this.newStatus = new StatusDescription();
            this.bank = new TU8();
        }

        public SetFwBankStatus_Request(StatusDescription  newStatus, TU8  bank)
        {
            this.newStatus = newStatus;
            this.bank = bank;
        }

        public StatusDescription NewStatus
        {
            get
            {
                return newStatus;
            }
            set
            {
                newStatus = value;
            }
        }

        public TU8 Bank
        {
            get
            {
                return bank;
            }
            set
            {
                bank = value;
            }
        }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {return false;}
        }

        public override byte Func_Id
        {
            get
            {return 48;}
        }

        public override string Func_Name
        {
            get
            {return "SetFwBankStatus";}
        }

        public override byte Func_InterfaceId
        {
            get
            {return 50;}
        }

        public override TU16 DefaultTimeOut
        {
            get
            {return 0;}
        }

        /// <summary>
        /// The status goes through WriteEnum and the bank through its wrapper. ParseBinaryStream
        /// undoes this in the same order.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                CalrivoSerializeRoot.WriteEnum<StatusDescription>(newStatus, writer);
                bank.ToBinaryStream(writer);
            }
            catch (Exception)
            {throw;}
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                newStatus = (StatusDescription)CalrivoSerializeRoot.ReadEnum<StatusDescription>(reader);
                Globals.UnPack(reader, out bank);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        private StatusDescription newStatus;

        private TU8 bank;

        public const byte Id = 48;
    }

    /// <summary>
    /// Empty reply for id 48. It carries no confirmation of the new status.
    /// </summary>
    [Response]
    internal class SetFwBankStatus_Response : DeviceResponse<SetFwBankStatus_Response>
    {
        public SetFwBankStatus_Response()
        {
        }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {return false;}
        }

        public override byte Func_Id
        {
            get
            {return 48;}
        }

        public override string Func_Name
        {
            get
            {return "SetFwBankStatus";}
        }

        public override byte Func_InterfaceId
        {
            get
            {return 50;}
        }

        public override TU16 DefaultTimeOut
        {
            get
            {return 0;}
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        public const byte Id = 48;
    }

    /// <summary>
    /// Sends a source bank and a destination bank under function id 49. The wire order is source
    /// first, then destination.
    /// </summary>
    [Request]
    internal class CopyFwBank_Request : DeviceRequest<CopyFwBank_Request>
    {
        public CopyFwBank_Request()
        {
            this.sourceBank = new TU8();
            this.destinationBank = new TU8();
        }

        public CopyFwBank_Request(TU8  sourceBank, TU8  destinationBank)
        {
            this.sourceBank = sourceBank;
            this.destinationBank = destinationBank;
        }

        public TU8 SourceBank
        {
            get
            {
                return sourceBank;
            }
            set
            {
                sourceBank = value;
            }
        }

        public TU8 DestinationBank
        {
            get
            {
                return destinationBank;
            }
            set
            {
                destinationBank = value;
            }
        }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {return false;}
        }

        public override byte Func_Id
        {
            get
            {return 49;}
        }

        public override string Func_Name
        {
            get
            {return "CopyFwBank";}
        }

        public override byte Func_InterfaceId
        {
            get
            {return 50;}
        }

        public override TU16 DefaultTimeOut
        {
            get
            {return 0;}
        }

        /// <summary>
        /// For example, source 0 and destination 1 write 0 and then 1. Swapping these two calls
        /// without swapping the reads in ParseBinaryStream would make the parsed request name the
        /// banks the other way round.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                sourceBank.ToBinaryStream(writer);
                destinationBank.ToBinaryStream(writer);
            }
            catch (Exception)
            {throw;}
        }

        /// <summary>
        /// Reads source first and destination second, matching ToBinaryStream. Parsed is set to
        /// Complete only after both bank values have been read.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out sourceBank);
                Globals.UnPack(reader, out destinationBank);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        private TU8 sourceBank;

        private TU8 destinationBank;

        public const byte Id = 49;
    }

    /// <summary>
    /// Empty reply for id 49, matching CopyFwBank_Request on id, name, interface and timeout 0.
    /// </summary>
    [Response]
    internal class CopyFwBank_Response : DeviceResponse<CopyFwBank_Response>
    {
        public CopyFwBank_Response()
        {
        }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {return false;}
        }

        public override byte Func_Id
        {
            get
            {return 49;}
        }

        public override string Func_Name
        {
            get
            {return "CopyFwBank";}
        }

        public override byte Func_InterfaceId
        {
            get
            {return 50;}
        }

        public override TU16 DefaultTimeOut
        {
            get
            {return 0;}
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// Reads nothing, so the reply is Complete as soon as this method runs.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        public const byte Id = 49;
    }
}
