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
    /// Request class for the MoveFolder function of the FileTransfer interface.
    /// </summary>
    [Request]
    internal class MoveFolder_Request : DeviceRequest<MoveFolder_Request>
    {
        #region Public Members
        /// <summary>
        /// Id of this instance
        /// </summary>
        public const byte Id = (byte)15;
        #endregion //Public Members
        #region Constructors
        /// <summary>
        /// Class MoveFolder_Request
        /// </summary>
        public MoveFolder_Request()
        {
			// Both areas start as FileArea.None and both names as empty strings until the caller
			// fills them in.
			fromFileArea = FileArea.None;
			fromFolderName = new TStringA();
			toFileArea = FileArea.None;
			toFolderName = new TStringA();
        }

        /// <summary>
        /// Initialize with all members
        /// </summary>
        public MoveFolder_Request(FileArea fromFileArea, TStringA fromFolderName, FileArea toFileArea, TStringA toFolderName)
        {
            // Arguments are stored as given, with no check that the source and destination differ.
            this.fromFileArea = fromFileArea;
            this.fromFolderName = fromFolderName;
            this.toFileArea = toFileArea;
            this.toFolderName = toFolderName;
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
            get { return MoveFolder_Request.Id; }
        }
        /// <summary>
        /// Name of function
        /// </summary>
        public override string Func_Name
        {
            get { return "MoveFolder"; }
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
            // Wire order is source area, source folder, destination area, destination folder;
            // ParseBinaryStream reads the same order.
            try
            {
				// The enum's encoding is left to CalrivoSerializeRoot.WriteEnum.
				CalrivoSerializeRoot.WriteEnum<FileArea>(fromFileArea, writer);
				fromFolderName.ToBinaryStream(writer);
				CalrivoSerializeRoot.WriteEnum<FileArea>(toFileArea, writer);
				toFolderName.ToBinaryStream(writer);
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
            // wrong folder.
            try
            {
				// ReadEnum's result is cast to FileArea with no range check.
				fromFileArea = (FileArea)CalrivoSerializeRoot.ReadEnum<FileArea>(reader);
				Globals.UnPack<TStringA>(reader, out fromFolderName);
				toFileArea = (FileArea)CalrivoSerializeRoot.ReadEnum<FileArea>(reader);
				Globals.UnPack<TStringA>(reader, out toFolderName);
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
        /// Memory area where the source folder is stored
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
        /// Folder name that needs to be moved
        /// </summary>
		public TStringA FromFolderName
		{
			get
			{
				return fromFolderName;
			}
			set
			{
				fromFolderName = value;
			}
		}
	
		/// <summary>
        /// Memory area where the destination folder will be stored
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
        /// Destination folder name and path
        /// </summary>
		public TStringA ToFolderName
		{
			get
			{
				return toFolderName;
			}
			set
			{
				toFolderName = value;
			}
		}
		#endregion Properties
		#region Internal/Private data members
		FileArea fromFileArea;
		TStringA fromFolderName;
		FileArea toFileArea;
		TStringA toFolderName;
		#endregion Internal/Private data members
}
}
