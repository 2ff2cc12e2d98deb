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
    /// Response class for the ListFolders function of the FileTransfer interface.
    /// </summary>
    [Response]
    internal class ListFolders_Response : DeviceResponse<ListFolders_Response>
    {
        #region Public Members
        /// <summary>
        /// Id of this instance
        /// </summary>
        public const byte Id = (byte)17;
        #endregion //Public Members
        #region Constructors
        /// <summary>
        /// Class ListFolders_Response
        /// </summary>
        public ListFolders_Response()
        {
			// The list starts empty rather than null, so serializing a default reply writes an
			// empty array.
			folders = new TArray<TStringA>();
        }

        /// <summary>
        /// Initialize with all members
        /// </summary>
        public ListFolders_Response(TArray<TStringA> folders)
        {
            // The array is stored as given; a null argument would make ToBinaryStream throw.
            this.folders = folders;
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
            get { return ListFolders_Response.Id; }
        }
        /// <summary>
        /// Name of function
        /// </summary>
        public override string Func_Name
        {
            get { return "ListFolders"; }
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
            // The whole payload is the one array; its length framing is left to TArray.
            try
            {
				folders.ToBinaryStream(writer);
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
        /// <param name="count">Count of total bytes in the packet. In case of responses, to be set by the host framework.</param>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            #region Constructors
            // The array is the only field, so UnPack reads the whole reply body.
            try
            {
				Globals.UnPack<TArray<TStringA>>(reader, out folders);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception ex)
            {
                // A failed read marks the reply Failed and still rethrows, leaving folders in an
                // unknown state.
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
        /// List of folders in the directory queried
        /// </summary>
		public TStringA[] Folders
		{
			// The getter goes through the TArray-to-array conversion on every call.
			get
			{
				return (TStringA[])folders;
			}
			// The setter goes through the array-to-TArray conversion on every call.
			set
			{
				folders = (TArray<TStringA>)value;
			}
		}
		#endregion Properties
		#region Internal/Private data members
		TArray<TStringA> folders;
		#endregion Internal/Private data members
}
}
