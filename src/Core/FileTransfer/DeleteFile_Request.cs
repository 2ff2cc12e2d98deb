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
    /// Request class for the DeleteFile function of the FileTransfer interface.
    /// </summary>
    [Request]
    internal class DeleteFile_Request : DeviceRequest<DeleteFile_Request>
    {
        #region Public Members
        /// <summary>
        /// Id of this instance
        /// </summary>
        public const byte Id = (byte)13;
        #endregion //Public Members
        #region Constructors
        /// <summary>
        /// Class DeleteFile_Request
        /// </summary>
        public DeleteFile_Request()
        {
			// The area starts as FileArea.None and the name as an empty string until the caller
			// sets them.
			fileArea = FileArea.None;
			fileName = new TStringA();
        }

        /// <summary>
        /// Initialize with all members
        /// </summary>
        public DeleteFile_Request(FileArea fileArea, TStringA fileName)
        {
            // Arguments are stored as given, with no check on the area or the name.
            this.fileArea = fileArea;
            this.fileName = fileName;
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
            get { return DeleteFile_Request.Id; }
        }
        /// <summary>
        /// Name of function
        /// </summary>
        public override string Func_Name
        {
            get { return "DeleteFile"; }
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
            // The area is written before the name; ParseBinaryStream reads them in that same
            // order.
            try
            {
				// The enum's encoding is left to CalrivoSerializeRoot.WriteEnum.
				CalrivoSerializeRoot.WriteEnum<FileArea>(fileArea, writer);
				fileName.ToBinaryStream(writer);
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
            // Fields are read back in write order: area, then file name.
            try
            {
				// ReadEnum's result is cast to FileArea with no range check.
				fileArea = (FileArea)CalrivoSerializeRoot.ReadEnum<FileArea>(reader);
				Globals.UnPack<TStringA>(reader, out fileName);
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
        /// Memory area where the file is stored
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
	
		/// <summary>
        /// File to delete
        /// </summary>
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
		#endregion Properties
		#region Internal/Private data members
		FileArea fileArea;
		TStringA fileName;
		#endregion Internal/Private data members
}
}
