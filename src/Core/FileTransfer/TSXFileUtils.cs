/*
 * Defines three request/response message pairs that a device API uses for file management: copy a
 * file between file areas, validate a file against an expected checksum, and query a file's size.
 * Each class converts its fields to and from a binary stream. ToBinaryStream writes the fields in
 * a fixed order, and ParseBinaryStream reads them back in exactly that order. Parsing marks the
 * object's Parsed status as Complete or Failed and rethrows any error. Each response repeats the
 * function id, name, interface id 16 and default timeout of its request, so a request and its
 * response share one identity.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Brimeto.Types;

namespace Brimeto.Core.FileTransfer
{
    #region Request

    /// <summary>
    /// Class holding request for the following file management functions:
    /// CopyFile
    /// </summary>
    [Request()]
    internal class CopyFile_Request : Brimeto.Types.Devices.DeviceRequest<CopyFile_Request>
    {
        #region Fields

        /// <summary>
        /// Source and destination of the copy, each given as a file area plus a name inside that
        /// area. ToBinaryStream and ParseBinaryStream handle these four fields in this declared
        /// order.
        /// </summary>
        private FileArea fromFileArea;
        private Brimeto.Types.TStringA fromFileName;
        private FileArea toFileArea;
        private Brimeto.Types.TStringA toFileName;

        #endregion // Fields

        #region Constructor/Destructor
        /// <summary>
        /// The default constructor gives every field a usable value: both areas are None and both
        /// names are empty strings. ToBinaryStream can therefore run on a freshly built request
        /// without hitting a null reference.
        /// </summary>
        public CopyFile_Request()
        {
            // Initial allocations
            fromFileArea = FileArea.None;
            // Each name gets its own TStringA instance, so the source and destination names are
            // separate objects.
            fromFileName = new Brimeto.Types.TStringA();
            toFileArea = FileArea.None;
            toFileName = new Brimeto.Types.TStringA();
        }

        /// <summary>
        /// The arguments are stored as given, with no check. A null file name makes ToBinaryStream
        /// throw a NullReferenceException when it calls the name's own serializer.
        /// </summary>
        public CopyFile_Request(FileArea fromFileArea, Brimeto.Types.TStringA fromFileName, FileArea toFileArea, Brimeto.Types.TStringA toFileName)
        {
            // The fields hold the caller's objects themselves, so a later change to a passed
            // TStringA is seen by this request.
            this.fromFileArea = fromFileArea;
            this.fromFileName = fromFileName;
            this.toFileArea = toFileArea;
            this.toFileName = toFileName;
        }
        #endregion // Constructor/Destructor

        #region Properties
        /// <summary>
        /// Plain accessors. Setting a property after construction changes what the next
        /// ToBinaryStream call writes.
        /// </summary>
        public FileArea FromFileArea
        {
            get { return fromFileArea; }
            set { fromFileArea = value; }
        }

        public Brimeto.Types.TStringA FromFileName
        {
            get { return fromFileName; }
            set { fromFileName = value; }
        }

        public FileArea ToFileArea
        {
            get { return toFileArea; }
            set { toFileArea = value; }
        }

        public Brimeto.Types.TStringA ToFileName
        {
            get { return toFileName; }
            set { toFileName = value; }
        }

        /// <summary>
        /// The getter always returns false, which matches the declared default value of the
        /// attribute.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        #endregion // Properties

        #region Methods

        /// <summary>
        /// Method to serialize this request object to binary stream
        /// </summary>
        /// <param name="writer">Binary Writer to the stream</param>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            // Wire layout of the copy request: source area, source name, destination area,
            // destination name. ParseBinaryStream must read the fields in this same sequence, so
            // reordering either method alone shifts every later field.
            try
            {
                // Areas are written through the shared enum helper and not as a raw integer, so
                // their encoded width is whatever that helper uses for FileArea.
                Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<FileArea>(fromFileArea, writer);
                // The name serializes itself, so any length prefix or terminator comes from
                // TStringA and not from this class.
                fromFileName.ToBinaryStream(writer);
                Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<FileArea>(toFileArea, writer);
                toFileName.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Method to parse the binary stream to construct this request object from it.
        /// </summary>
        /// <param name="reader">BinaryReader object of the binary stream</param>
        /// <param name="count">number of bytes in the stream</param>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            // Reads the four fields in the order ToBinaryStream wrote them and replaces the
            // current field values.
            try
            {
                // ReadEnum returns a value that is cast back to FileArea. The cast itself does not
                // reject numbers outside the enum's defined members.
                fromFileArea = (FileArea)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<FileArea>(reader);
                // UnPack assigns the field through an out parameter, replacing the TStringA set by
                // the constructor.
                Brimeto.Types.Globals.UnPack(reader, out fromFileName);
                toFileArea = (FileArea)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<FileArea>(reader);
                Brimeto.Types.Globals.UnPack(reader, out toFileName);
                // Complete is set only after every field has been read. An exception on any
                // earlier read skips this line.
                Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // On failure, the fields read before the error keep their new values, and the
                // status records the failure before the exception propagates to the caller.
                Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }

        #endregion // Methods

        /// <summary>
        /// Constant copy of the function id, readable without an instance. It must stay equal to
        /// Func_Id below and to the Id of the matching response.
        /// </summary>
        public const byte Id = 1;

        /// <summary>
        /// The function id within interface 16. Copy uses 1, validate 19, and size 20.
        /// </summary>
        public override byte Func_Id
        {
            get { return 1; }
        }
        public override string Func_Name
        {
            get { return "CopyFile"; }
        }
        public override byte Func_InterfaceId
        {
            // All six classes in this file report interface 16.
            get { return 16; }
        }
        public override Brimeto.Types.TU16 DefaultTimeOut
        {
            // 0x1E is 30 in whatever unit the base class applies. The size query uses 0x02, which
            // is 2.
            get { return 0x1E; }
        }
    }
    #endregion // Request

    #region Response

    /// <summary>
    /// Response from API function: CopyFile
    /// </summary>
    [Response()]
    internal class CopyFile_Response : Brimeto.Types.Devices.DeviceResponse<CopyFile_Response>
    {
        #region Constructor/Destructor
        /// <summary>
        /// The copy response has no fields, so the default constructor has nothing to allocate.
        /// </summary>
        public CopyFile_Response()
        {
        }
        #endregion // Constructor/Destructor

        #region Properties

        /// <summary>
        /// Always false, as in the request.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        #endregion // Properties

        #region Methods

        /// <summary>
        /// Method to serialize this response object to binary stream
        /// </summary>
        /// <param name="writer">Binary Writer to the stream</param>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
        }

        /// <summary>
        /// Method to parse the binary stream to construct this response object from it.
        /// </summary>
        /// <param name="reader">BinaryReader object of the binary stream</param>
        /// <param name="count">number of bytes in the stream</param>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            // The copy response has no payload. Parsing reads nothing from the reader and only
            // marks the object as complete, so success is signalled by the response arriving, not
            // by any field.
            try
            {
                Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }

        #endregion // Methods

        /// <summary>
        /// Same id as CopyFile_Request. The pair is tied together by this shared value, together
        /// with the shared name and interface id.
        /// </summary>
        public const byte Id = 1;

        public override byte Func_Id
        {
            get { return 1; }
        }
        public override string Func_Name
        {
            get { return "CopyFile"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 16; }
        }
        public override Brimeto.Types.TU16 DefaultTimeOut
        {
            get { return 0x1E; }
        }
    }

    #endregion // Response


    #region Request

    /// <summary>
    /// Class holding request for the following file management functions:
    /// ValidateFile
    /// </summary>
    [Request()]
    internal class ValidateFile_Request : Brimeto.Types.Devices.DeviceRequest<ValidateFile_Request>
    {
        #region Fields

        /// <summary>
        /// The file to check, named by area and file name, and the checksum the caller expects it
        /// to have.
        /// </summary>
        private FileArea fileArea;
        private Brimeto.Types.TStringA fileName;
        /// <summary>
        /// Expected checksum as a TU32 wrapper. It is serialized last, after the area and the name.
        /// </summary>
        private Brimeto.Types.TU32 checksum;

        #endregion // Fields

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ValidateFile_Request()
        {
            // Defaults are area None, an empty name and a fresh TU32, so serialization works
            // before any property is set.
            fileArea = Brimeto.Core.FileTransfer.FileArea.None;
            fileName = new Brimeto.Types.TStringA();
            checksum = new Brimeto.Types.TU32();
        }

        /// <summary>
        /// Overloaded Constructor.
        /// </summary>
        /// <param name="fileArea">FileArea holding the file</param>
        /// <param name="fileName">Name of the file to be validated</param>
        /// <param name="checksum">Expected checksum of the file</param>
        public ValidateFile_Request(FileArea fileArea, Brimeto.Types.TStringA fileName, Brimeto.Types.TU32 checksum)
        {
            // Arguments are stored without null checks. A null name or checksum makes
            // ToBinaryStream throw when it calls that object's serializer.
            this.fileArea = fileArea;
            this.fileName = fileName;
            this.checksum = checksum;
        }
        #endregion // Constructors

        #region Properties

        public FileArea FileArea
        {
            get { return fileArea; }
            set { fileArea = value; }
        }

        public Brimeto.Types.TStringA FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        public Brimeto.Types.TU32 Checksum
        {
            get { return checksum; }
            set { checksum = value; }
        }

        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        #endregion // Properties

        #region Methods

        /// <summary>
        /// Method to serialize this request object to binary stream
        /// </summary>
        /// <param name="writer">Binary Writer to the stream</param>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                // Wire layout: area, then name, then checksum. ParseBinaryStream reads the fields
                // in this order.
                Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<FileArea>(fileArea, writer);
                fileName.ToBinaryStream(writer);
                // The checksum writes itself through its own serializer, so its byte width and
                // byte order come from TU32.
                checksum.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Method to parse the binary stream to construct this request object from it.
        /// </summary>
        /// <param name="reader">BinaryReader object of the binary stream</param>
        /// <param name="count">number of bytes in the stream</param>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                // Mirrors the write order. The enum is read first, then UnPack fills the name and
                // the checksum.
                fileArea = (FileArea)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<FileArea>(reader);
                Brimeto.Types.Globals.UnPack(reader, out fileName);
                // Reads the checksum that ToBinaryStream wrote last. Reading fewer or more fields
                // here would misalign anything after this message in the stream.
                Brimeto.Types.Globals.UnPack(reader, out checksum);
                Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }

        #endregion // Methods

        /// <summary>
        /// Function id 19, shared with ValidateFile_Response.
        /// </summary>
        public const byte Id = 19;

        public override byte Func_Id
        {
            get { return 19; }
        }
        public override string Func_Name
        {
            get { return "ValidateFile"; }
        }
        public override byte Func_InterfaceId
        {
            // Same interface 16 as the other file functions here.
            get { return 16; }
        }
        public override Brimeto.Types.TU16 DefaultTimeOut
        {
            get { return 0x1E; }
        }
    }
    #endregion // Request

    #region Response

    /// <summary>
    /// Response from API function: ValidateFile
    /// </summary>
    [Response()]
    internal class ValidateFile_Response : Brimeto.Types.Devices.DeviceResponse<ValidateFile_Response>
    {
        #region Fields

        /// <summary>
        /// The comparison result reported back. It holds whether the file's checksum matched the
        /// one sent in the request.
        /// </summary>
        private Brimeto.Types.TBool equal;
        /// <summary>
        /// The checksum value reported for the file, returned beside the comparison result so the
        /// caller can see the actual figure when the two differ.
        /// </summary>
        private Brimeto.Types.TU32 calculated;

        #endregion // Fields


        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ValidateFile_Response()
        {
            // Both fields start as fresh wrapper instances, so ToBinaryStream can run on an
            // unfilled response.
            equal = new Brimeto.Types.TBool();
            calculated = new Brimeto.Types.TU32();
        }

        /// <summary>
        /// Overloaded constructor
        /// </summary>
        public ValidateFile_Response(Brimeto.Types.TBool equal, Brimeto.Types.TU32 calculated)
        {
            // Stores the given wrappers directly, with no null check.
            this.equal = equal;
            this.calculated = calculated;
        }
        #endregion // Constructors

        #region Properties

        public Brimeto.Types.TBool Equal
        {
            get { return equal; }
            set { equal = value; }
        }

        public Brimeto.Types.TU32 Calculated
        {
            get { return calculated; }
            set { calculated = value; }
        }

        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        #endregion // Properties

        #region Methods

        /// <summary>
        /// Method to serialize this response object to binary stream
        /// </summary>
        /// <param name="writer">Binary Writer to the stream</param>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                // Wire layout of the response: the boolean flag first, then the calculated
                // checksum. ParseBinaryStream follows the same order.
                equal.ToBinaryStream(writer);
                calculated.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Method to parse the binary stream to construct this response object from it.
        /// </summary>
        /// <param name="reader">BinaryReader object of the binary stream</param>
        /// <param name="count">number of bytes in the stream</param>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                // The flag is read first and the checksum second, matching the write order. The
                // checksum is only meaningful if the flag was read successfully, since both come
                // from one stream.
                Brimeto.Types.Globals.UnPack(reader, out equal);
                Brimeto.Types.Globals.UnPack(reader, out calculated);
                Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }

        #endregion // Methods

        /// <summary>
        /// Function id 19, matching ValidateFile_Request.
        /// </summary>
        public const byte Id = 19;

        public override byte Func_Id
        {
            get { return 19; }
        }
        public override string Func_Name
        {
            get { return "ValidateFile"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 16; }
        }
        public override Brimeto.Types.TU16 DefaultTimeOut
        {
            get { return 0x1E; }
        }
    }

    #endregion // Response

    #region Request

    /// <summary>
    /// Class holding request for the following file management functions:
    /// FileSize
    /// </summary>
    [Request()]
    internal class FileSize_Request : Brimeto.Types.Devices.DeviceRequest<FileSize_Request>
    {
        #region Fields

        /// <summary>
        /// Names the file whose size is requested, in the same area-plus-name form that the copy
        /// and validate requests use.
        /// </summary>
        private FileArea fileArea;
        private Brimeto.Types.TStringA fileName;

        #endregion // Fields

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public FileSize_Request()
        {
            // Defaults to area None and an empty name, so serialization never meets a null field.
            fileArea = Brimeto.Core.FileTransfer.FileArea.None;
            fileName = new Brimeto.Types.TStringA();
        }

        /// <summary>
        /// Overloaded Constructor.
        /// </summary>
        /// <param name="fileArea">FileArea holding the file</param>
        /// <param name="fileName">Name of the file to be sized</param>
        public FileSize_Request(FileArea fileArea, Brimeto.Types.TStringA fileName)
        {
            // Arguments are kept as passed. A null name makes ToBinaryStream throw.
            this.fileArea = fileArea;
            this.fileName = fileName;
        }
        #endregion // Constructors

        #region Properties

        public FileArea FileArea
        {
            get { return fileArea; }
            set { fileArea = value; }
        }

        public Brimeto.Types.TStringA FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        #endregion // Properties

        #region Methods

        /// <summary>
        /// Method to serialize this request object to binary stream
        /// </summary>
        /// <param name="writer">Binary Writer to the stream</param>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                // Wire layout: area first, then name. It is the same prefix as
                // ValidateFile_Request, without the checksum.
                Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<FileArea>(fileArea, writer);
                fileName.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Method to parse the binary stream to construct this request object from it.
        /// </summary>
        /// <param name="reader">BinaryReader object of the binary stream</param>
        /// <param name="count">number of bytes in the stream</param>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                // Reads area and name in write order and replaces the stored fields.
                fileArea = (FileArea)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<FileArea>(reader);
                Brimeto.Types.Globals.UnPack(reader, out fileName);
                Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }

        #endregion // Methods

        /// <summary>
        /// Function id 20, shared with FileSize_Response.
        /// </summary>
        public const byte Id = 20;

        public override byte Func_Id
        {
            get { return 20; }
        }
        public override string Func_Name
        {
            get { return "FileSize"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 16; }
        }
        public override Brimeto.Types.TU16 DefaultTimeOut
        {
            // 0x02 is 2 in the base class's timeout unit. That is shorter than the 0x1E, or 30,
            // used for copy and validate.
            get { return 0x02; }
        }
    }
    #endregion // Request

    #region Response

    /// <summary>
    /// Response from API function: FileSize
    /// </summary>
    [Response()]
    internal class FileSize_Response : Brimeto.Types.Devices.DeviceResponse<FileSize_Response>
    {
        #region Fields

        /// <summary>
        /// The file size arrives as eight separate single-byte fields, named A to H and kept in
        /// that order. Which byte is most significant is not fixed by this class. A caller
        /// rebuilding one number from them must apply the device's byte order.
        /// </summary>
        private Brimeto.Types.TU8 sizeA;
        private Brimeto.Types.TU8 sizeB;
        private Brimeto.Types.TU8 sizeC;
        private Brimeto.Types.TU8 sizeD;
        private Brimeto.Types.TU8 sizeE;
        private Brimeto.Types.TU8 sizeF;
        private Brimeto.Types.TU8 sizeG;
        private Brimeto.Types.TU8 sizeH;

        #endregion // Fields


        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public FileSize_Response()
        {
            // Each of the eight bytes gets its own fresh wrapper, so an unfilled response
            // serializes without null references.
            sizeA = new Brimeto.Types.TU8();
            sizeB = new Brimeto.Types.TU8();
            sizeC = new Brimeto.Types.TU8();
            sizeD = new Brimeto.Types.TU8();
            sizeE = new Brimeto.Types.TU8();
            sizeF = new Brimeto.Types.TU8();
            sizeG = new Brimeto.Types.TU8();
            sizeH = new Brimeto.Types.TU8();
        }

        /// <summary>
        /// Overloaded constructor
        /// </summary>
        public FileSize_Response(Brimeto.Types.TU8 sizeA, Brimeto.Types.TU8 sizeB, Brimeto.Types.TU8 sizeC, Brimeto.Types.TU8 sizeD, Brimeto.Types.TU8 sizeE, Brimeto.Types.TU8 sizeF, Brimeto.Types.TU8 sizeG, Brimeto.Types.TU8 sizeH)
        {
            // Stores the eight byte wrappers as passed. The parameter order A to H is also the
            // wire order.
            this.sizeA = sizeA;
            this.sizeB = sizeB;
            this.sizeC = sizeC;
            this.sizeD = sizeD;
            this.sizeE = sizeE;
            this.sizeF = sizeF;
            this.sizeG = sizeG;
            this.sizeH = sizeH;
        }
        #endregion // Constructors

        #region Properties

        /// <summary>
        /// Plain accessors for each size byte. Setting them changes what ToBinaryStream writes, in
        /// the order A to H.
        /// </summary>
        public Brimeto.Types.TU8 SizeA
        {
            get { return sizeA; }
            set { sizeA = value; }
        }

        public Brimeto.Types.TU8 SizeB
        {
            get { return sizeB; }
            set { sizeB = value; }
        }

        public Brimeto.Types.TU8 SizeC
        {
            get { return sizeC; }
            set { sizeC = value; }
        }

        public Brimeto.Types.TU8 SizeD
        {
            get { return sizeD; }
            set { sizeD = value; }
        }

        public Brimeto.Types.TU8 SizeE
        {
            get { return sizeE; }
            set { sizeE = value; }
        }

        public Brimeto.Types.TU8 SizeF
        {
            get { return sizeF; }
            set { sizeF = value; }
        }

        public Brimeto.Types.TU8 SizeG
        {
            get { return sizeG; }
            set { sizeG = value; }
        }

        public Brimeto.Types.TU8 SizeH
        {
            get { return sizeH; }
            set { sizeH = value; }
        }

        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        #endregion // Properties

        #region Methods

        /// <summary>
        /// Method to serialize this response object to binary stream
        /// </summary>
        /// <param name="writer">Binary Writer to the stream</param>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                // Writes the eight bytes in the order A to H, one after another with no separator.
                // ParseBinaryStream must read them back in the same sequence.
                sizeA.ToBinaryStream(writer);
                sizeB.ToBinaryStream(writer);
                sizeC.ToBinaryStream(writer);
                sizeD.ToBinaryStream(writer);
                sizeE.ToBinaryStream(writer);
                sizeF.ToBinaryStream(writer);
                sizeG.ToBinaryStream(writer);
                sizeH.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Method to parse the binary stream to construct this response object from it.
        /// </summary>
        /// <param name="reader">BinaryReader object of the binary stream</param>
        /// <param name="count">number of bytes in the stream</param>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                // Reads the eight size bytes in the order A to H. If any read fails, the bytes
                // already read keep their new values while the later ones keep their old values,
                // and the status becomes Failed.
                Brimeto.Types.Globals.UnPack(reader, out sizeA);
                Brimeto.Types.Globals.UnPack(reader, out sizeB);
                Brimeto.Types.Globals.UnPack(reader, out sizeC);
                Brimeto.Types.Globals.UnPack(reader, out sizeD);
                Brimeto.Types.Globals.UnPack(reader, out sizeE);
                Brimeto.Types.Globals.UnPack(reader, out sizeF);
                Brimeto.Types.Globals.UnPack(reader, out sizeG);
                Brimeto.Types.Globals.UnPack(reader, out sizeH);
                Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }

        #endregion // Methods

        /// <summary>
        /// Function id 20, matching FileSize_Request.
        /// </summary>
        public const byte Id = 20;

        public override byte Func_Id
        {
            get { return 20; }
        }
        public override string Func_Name
        {
            get { return "FileSize"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 16; }
        }
        public override Brimeto.Types.TU16 DefaultTimeOut
        {
            // Same short timeout as the request, so the pair agrees on all four identity values.
            get { return 0x02; }
        }
    }

    #endregion // Response
}
