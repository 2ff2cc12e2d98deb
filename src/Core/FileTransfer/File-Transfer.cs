using System;
using System.IO;
using System.ComponentModel;
using BrimetoTypes = Brimeto.Types; 
using BrimetoDevices = Brimeto.Types.Devices;
using Brimeto.Types; 
using Brimeto.Types.Devices; 

namespace Brimeto.Core.FileTransfer
{
  #region defaults
  #region Constants
  #endregion
  #region Enums
  #endregion
  #region Structs
  #endregion
  #region Services
  #endregion
  #endregion  

    #region Implementation of serializable types


    /// <summary>
    /// Writes data to a file.  If fileName is null, then it writes into the file currently open.
    /// If the fileName does not match, this returns ERR_FILE_NOT_OPEN.  So open() must always be
    /// called first before calling this.
    /// 
    /// <param name="count"> number of bytes to write.</param>
    /// <param name="buffer"> buffer to write from.</param>
    /// <param name="fileArea"> File storage area (location).</param>
    /// <param name="fileName"> Pathname of file to write to, e.g. "/system/data/maxperf.bin".</param>
    /// <param name="offset"> Offset of where to start writing.  If -1, then append to end of file.</param>
    /// </summary>
    [Request]
    internal class WriteFile_Request : DeviceRequest< WriteFile_Request > 
    {
        // Declarations of member variables
        private TU32       count;
        /// <summary>
        /// Count is sent separately from the blob, and this class does not check that the two
        /// lengths agree.
        /// </summary>
        private TBlob       buffer;
        private FileArea fileArea;
        private TStringA       fileName;
        /// <summary>
        /// Offset is an unsigned 32-bit value, so the -1 append mode in the summary is carried as
        /// 0xFFFFFFFF.
        /// </summary>
        private TU32       offset;
        /// <summary>
        /// WriteFile is 0x09 and ReadFile is 0x0a under interface 0x10.
        /// </summary>
        public const byte Id = 0x09;


        //
        // Public default constructors
        //
        public WriteFile_Request()
        {
            count = new TU32();
            buffer = new TBlob();
            // fileArea starts at None and fileName at an empty string, not null.
            fileArea = FileArea.None;
            fileName = new TStringA();
            offset = new TU32();
        }

        public WriteFile_Request(TU32 count, TBlob buffer, FileArea fileArea, TStringA fileName, TU32 offset)
        {
            this.count = count;
            this.buffer = buffer;
            this.fileArea = fileArea;
            this.fileName = fileName;
            this.offset = offset;
        }

        //
        // Accessors for members
        //
        public TU32       Count
        {
            get { return this.count; }
            set { this.count = value; }
        }
        public TBlob       Buffer
        {
            get { return this.buffer; }
            set { this.buffer = value; }
        }
        public FileArea       FileArea
        {
            get { return this.fileArea; }
            set { this.fileArea = value; }
        }
        public TStringA       FileName
        {
            get { return this.fileName; }
            set { this.fileName = value; }
        }
        public TU32       Offset
        {
            get { return this.offset; }
            set { this.offset = value; }
        }

        //
        // Implementation of abstract base methods
        //




        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        /// <summary>
        /// Function Id
        /// </summary>
        public override byte Func_Id
        {
            get { return Id; }
        }

        /// <summary>
        /// Function Name
        /// </summary>
        public override string Func_Name
        {
            get { return"WriteFile"; }
        }

        /// <summary>
        /// Function interface Id
        /// </summary>
        public override byte Func_InterfaceId
        {
            get { return 0x10; }
        }


        /// <summary>
        /// File transfers use a default timeout of 30, larger than the other functions here.
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            get { return 30; }
        }

        /// <summary>
        /// Serialize the request into binary
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            { 
                // Wire order: count, buffer, fileArea, fileName, offset; the parser must read the
                // same sequence.
                count.ToBinaryStream(writer);
                buffer.ToBinaryStream(writer);
                CalrivoSerializeRoot.WriteEnum<FileArea>((object)fileArea, writer);
                fileName.ToBinaryStream(writer);
                offset.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Parse the binary stream
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // this.count is the field; the bare count here would be the method parameter,
                // which is ignored.
                Globals.UnPack(reader, out this.count);
                Globals.UnPack(reader, out buffer);
                // The area enum comes after the blob, so a misread blob length shifts every field
                // that follows.
                fileArea = (FileArea) CalrivoSerializeRoot.ReadEnum<FileArea>(reader);
                Globals.UnPack(reader, out fileName);
                Globals.UnPack(reader, out offset);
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
    /// Writes data to a file.  If fileName is null, then it writes into the file currently open.
    /// If the fileName does not match, this returns ERR_FILE_NOT_OPEN.  So open() must always be
    /// called first before calling this.
    /// 
    /// <param name="count"> number of bytes to write.</param>
    /// <param name="buffer"> buffer to write from.</param>
    /// <param name="fileArea"> File storage area (location).</param>
    /// <param name="fileName"> Pathname of file to write to, e.g. "/system/data/maxperf.bin".</param>
    /// <param name="offset"> Offset of where to start writing.  If -1, then append to end of file.</param>
    /// </summary>
    [Response]
    internal class WriteFile_Response : DeviceResponse< WriteFile_Response > 
    {
        // Declarations of member variables
        private TU32       count;
        public const byte Id = 0x09;


        //
        // Public default constructors
        //
        public WriteFile_Response()
        {
            count = new TU32();
        }

        public WriteFile_Response(TU32 count)
        {
            this.count = count;
        }

        //
        // Accessors for members
        //
        public TU32       Count
        {
            get { return this.count; }
            set { this.count = value; }
        }

        //
        // Implementation of abstract base methods
        //


        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        /// <summary>
        /// Function Id
        /// </summary>
        public override byte Func_Id
        {
            get { return Id; }
        }

        /// <summary>
        /// Function Name
        /// </summary>
        public override string Func_Name
        {
            get { return"WriteFile"; }
        }

        /// <summary>
        /// Function interface Id
        /// </summary>
        public override byte Func_InterfaceId
        {
            get { return 0x10; }
        }


        public override TU16 DefaultTimeOut
        {
            get { return 30; }
        }

        /// <summary>
        /// Serialize the response into binary
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            { 
                // The response carries a single count; its meaning is not defined in this class.
                count.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Parse the binary stream
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // Writes to the field and not to the count parameter, which has the same name.
                Globals.UnPack(reader, out this.count);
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
    /// Reads data from a file.  If the fileName is specified, then it will open the file.  If fileName
    /// is null, this reads the currently opened file.
    /// 
    /// If count is -1, then reads until end of file.  If offset is -1, then reads from current location
    /// in the file.  If offset is supplied from 0 to filesize-1, then the read starts there.
    /// Offset past the end of the file returns ERR_OUT_OF_BOUNDS.
    /// 
    /// <param name="count"> number of bytes to read.</param>
    /// <param name="fileArea"> File storage area (location).</param>
    /// <param name="fileName"> Pathname of file to read from, e.g. "/system/data/maxperf.bin".</param>
    /// <param name="offset"> Offset of where to start reading.  If -1, then read from current location.</param>
    /// </summary>
    [Request]
    internal class ReadFile_Request : DeviceRequest< ReadFile_Request > 
    {
        // Declarations of member variables
        private TU32       count;
        /// <summary>
        /// Unlike WriteFile, the read request carries no buffer; the same count, area, name, offset
        /// order remains.
        /// </summary>
        private FileArea fileArea;
        private TStringA       fileName;
        private TU32       offset;
        public const byte Id = 0x0a;


        //
        // Public default constructors
        //
        public ReadFile_Request()
        {
            count = new TU32();
            fileArea = FileArea.None;
            fileName = new TStringA();
            // Per the summary, an offset of 0xFFFFFFFF (-1) reads from the current position and 0
            // to filesize-1 seeks there; a count of -1 reads to the end of the file.
            offset = new TU32();
        }

        public ReadFile_Request(TU32 count, FileArea fileArea, TStringA fileName, TU32 offset)
        {
            this.count = count;
            this.fileArea = fileArea;
            this.fileName = fileName;
            this.offset = offset;
        }

        //
        // Accessors for members
        //
        public TU32       Count
        {
            get { return this.count; }
            set { this.count = value; }
        }
        public FileArea       FileArea
        {
            get { return this.fileArea; }
            set { this.fileArea = value; }
        }
        public TStringA       FileName
        {
            get { return this.fileName; }
            set { this.fileName = value; }
        }
        public TU32       Offset
        {
            get { return this.offset; }
            set { this.offset = value; }
        }

        //
        // Implementation of abstract base methods
        //




        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        /// <summary>
        /// Function Id
        /// </summary>
        public override byte Func_Id
        {
            get { return Id; }
        }

        /// <summary>
        /// Function Name
        /// </summary>
        public override string Func_Name
        {
            get { return"ReadFile"; }
        }

        /// <summary>
        /// Function interface Id
        /// </summary>
        public override byte Func_InterfaceId
        {
            get { return 0x10; }
        }


        public override TU16 DefaultTimeOut
        {
            get { return 30; }
        }

        /// <summary>
        /// Serialize the request into binary
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            { 
                // Count comes first and is followed directly by the area enum, with no blob in
                // between.
                count.ToBinaryStream(writer);
                CalrivoSerializeRoot.WriteEnum<FileArea>((object)fileArea, writer);
                fileName.ToBinaryStream(writer);
                offset.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Parse the binary stream
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // The explicit this. keeps the field from being confused with the unused count
                // length parameter.
                Globals.UnPack(reader, out this.count);
                fileArea = (FileArea) CalrivoSerializeRoot.ReadEnum<FileArea>(reader);
                Globals.UnPack(reader, out fileName);
                Globals.UnPack(reader, out offset);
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
