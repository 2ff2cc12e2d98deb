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
    /// Response class for the ListFiles function of the FileTransfer interface.
    /// </summary>
    [Response]
    internal class ListFiles_Response : DeviceResponse<ListFiles_Response>
    {
        #region Public Members
        /// <summary>
        /// Id of this instance
        /// </summary>
        public const byte Id = (byte)18;
        #endregion //Public Members
        #region Constructors
        /// <summary>
        /// Class ListFiles_Response
        /// </summary>
        public ListFiles_Response()
        {
			// The list starts empty rather than null, so serializing a default reply writes an
			// empty array.
			files = new TArray<TStringA>();
        }

        /// <summary>
        /// Initialize with all members
        /// </summary>
        public ListFiles_Response(TArray<TStringA> files)
        {
            // The array is stored as given; a null argument would make ToBinaryStream throw.
            this.files = files;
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
            get { return ListFiles_Response.Id; }
        }
        /// <summary>
        /// Name of function
        /// </summary>
        public override string Func_Name
        {
            get { return "ListFiles"; }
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
				files.ToBinaryStream(writer);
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
				Globals.UnPack<TArray<TStringA>>(reader, out files);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception ex)
            {
                // A failed read marks the reply Failed and still rethrows, leaving files in an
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
        /// List of files in the directory queried
        /// </summary>
		public TStringA[] Files
		{
			// The getter goes through the TArray-to-array conversion on every call.
			get
			{
				return (TStringA[])files;
			}
			// The setter goes through the array-to-TArray conversion on every call.
			set
			{
				files = (TArray<TStringA>)value;
			}
		}
		#endregion Properties
		#region Internal/Private data members
		TArray<TStringA> files;
		#endregion Internal/Private data members
}
}
