#region Using Directives
using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;
using System.IO;
using System;
#endregion //Using Directives
namespace Brimeto.Core.FileTransfer
{
    /// <summary>
    /// Request class for the MoveFile function of the FileTransfer interface.
    /// </summary>
    [Request]
    internal class MoveFile_Request : DeviceRequest<MoveFile_Request>
    {
        #region Public Members
        /// <summary>
        /// Id of this instance
        /// </summary>
        public const byte Id = (byte)12;
        #endregion //Public Members
        #region Constructors
        /// <summary>
        /// Class MoveFile_Request
        /// </summary>
        public MoveFile_Request()
        {
			// Both areas start as FileArea.None and both names as empty strings until the caller
			// fills them in.
			fromFileArea = FileArea.None;
			fromFileName = new TStringA();
			toFileArea = FileArea.None;
			toFileName = new TStringA();
        }

        /// <summary>
        /// Initialize with all members
        /// </summary>
        public MoveFile_Request(FileArea fromFileArea, TStringA fromFileName, FileArea toFileArea, TStringA toFileName)
        {
            // Arguments are stored as given, with no check that the source and destination differ.
            this.fromFileArea = fromFileArea;
            this.fromFileName = fromFileName;
            this.toFileArea = toFileArea;
            this.toFileName = toFileName;
        }
        #endregion //Constructors
        #region Overidden Methods
        /// <summary>
        /// Used to determine if this function needs to be handled on the server - default is false
        /// </summary>
        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Id of function
        /// </summary>
        public override byte Func_Id
        {
            get { return MoveFile_Request.Id; }
        }
        /// <summary>
        /// Name of function
        /// </summary>
        public override string Func_Name
        {
            get { return "MoveFile"; }
        }
        /// <summary>
        /// Interface Id of function
        /// </summary>
        public override byte Func_InterfaceId
        {
            get { return 16; }
        }
        /// <summary>
        /// Gets the default timeout.
        /// </summary>
        /// <value>
        /// The default timeout.
        /// </value>
        public override TU16 DefaultTimeOut
        {
            get { return (TU16)30; }
        }
        /// <summary>
        /// Serializes the instance to the BinaryStream
        /// </summary>
        /// <param name="writer">The writer to which we want to write the packet in BinaryFormat.</param>

        public override void ToBinaryStream(BinaryWriter writer)
        {
            // Wire order is source area, source name, destination area, destination name;
            // ParseBinaryStream reads the same order.
            try
            {
				// The area goes out through WriteEnum, so its encoding is set by CalrivoSerializeRoot
				// rather than by this class.
				CalrivoSerializeRoot.WriteEnum<FileArea>(fromFileArea, writer);
				fromFileName.ToBinaryStream(writer);
				CalrivoSerializeRoot.WriteEnum<FileArea>(toFileArea, writer);
				toFileName.ToBinaryStream(writer);
            }
            catch (Exception ex)
            {
                // Rethrown with throw alone, so the original stack trace is kept.
                throw;
            }
        }
        /// <summary>
        /// Deserializes the instance from the BinaryStream.
        /// </summary>
        /// <param name="reader">The reader from which we want to read the packet in BinaryFormat.</param>
        /// <param name="count">Count of total bytes in the packet. In case of requests, to be set by the device framework.</param>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            #region Constructors
            // Fields are read back in write order; swapping any two would pair an area with the
            // wrong name.
            try
            {
				// ReadEnum's result is cast straight to FileArea, so a value the device sends
				// outside the enum is kept as it is.
				fromFileArea = (FileArea)CalrivoSerializeRoot.ReadEnum<FileArea>(reader);
				Globals.UnPack<TStringA>(reader, out fromFileName);
				toFileArea = (FileArea)CalrivoSerializeRoot.ReadEnum<FileArea>(reader);
				Globals.UnPack<TStringA>(reader, out toFileName);
                // Complete is set only after all four fields have been read.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception ex)
            {
                // A failed read marks the request Failed and still rethrows.
                Parsed = ParsedStatus.Failed;
                throw;
            }
            #endregion //Constructors
        }

        #endregion //Overidden Methods
        #region Custom Class Body
        #endregion //Custom Class Body
		#region Properties
		/// <summary>
        /// Memory area where the source file is stored
        /// </summary>
		public FileArea FromFileArea
		{
			get
			{
				return fromFileArea;
			}
			set
			{
				fromFileArea = value;
			}
		}
	
		/// <summary>
        /// File that needs to be moved
        /// </summary>
		public TStringA FromFileName
		{
			get
			{
				return fromFileName;
			}
			set
			{
				fromFileName = value;
			}
		}
	
		/// <summary>
        /// Memory area where the destination file will be stored
        /// </summary>
		public FileArea ToFileArea
		{
			get
			{
				return toFileArea;
			}
			set
			{
				toFileArea = value;
			}
		}
	
		/// <summary>
        /// Destination file name and path
        /// </summary>
		public TStringA ToFileName
		{
			get
			{
				return toFileName;
			}
			set
			{
				toFileName = value;
			}
		}
		#endregion Properties
		#region Internal/Private data members
		FileArea fromFileArea;
		TStringA fromFileName;
		FileArea toFileArea;
		TStringA toFileName;
		#endregion Internal/Private data members
}
}
