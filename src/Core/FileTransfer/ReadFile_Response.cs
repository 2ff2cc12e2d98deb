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
    /// Response class for the ReadFile function of the FileTransfer interface.
    /// </summary>
    [Response]
    internal class ReadFile_Response : DeviceResponse<ReadFile_Response>
    {
        #region Public Members
        /// <summary>
        /// Id of this instance
        /// </summary>
        public const byte Id = (byte)10;
        #endregion //Public Members
        #region Constructors
        /// <summary>
        /// Class ReadFile_Response
        /// </summary>
        public ReadFile_Response()
        {
			// Both fields start as fresh empty values, so a default-built reply can be serialized
			// without a null check.
			count = new TU32();
			buffer = new TBlob();
        }

        /// <summary>
        /// Initialize with all members
        /// </summary>
        public ReadFile_Response(TU32 count, TBlob buffer)
        {
            // The arguments are stored as given, so the caller's instances become this reply's
            // fields.
            this.count = count;
            this.buffer = buffer;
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
            get { return ReadFile_Response.Id; }
        }
        /// <summary>
        /// Name of function
        /// </summary>
        public override string Func_Name
        {
            get { return "ReadFile"; }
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
            // Count is written before Buffer; ParseBinaryStream reads them back in that same
            // order, so the two methods must change together.
            try
            {
				count.ToBinaryStream(writer);
				buffer.ToBinaryStream(writer);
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
            // Fields are unpacked in the order ToBinaryStream writes them: Count, then Buffer.
            try
            {
				Globals.UnPack<TU32>(reader, out this.count);
				Globals.UnPack<TBlob>(reader, out buffer);
                // Complete is set only after every field has been read, so a partial read never
                // reports success.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception ex)
            {
                // A read failure marks the reply Failed and still rethrows, so callers see both
                // the status and the exception.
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
        /// Number of bytes to get
        /// </summary>
		public TU32 Count
		{
			// Count is sent ahead of Buffer on the wire and is kept separately from the blob's own
			// contents.
			get
			{
				return count;
			}
			set
			{
				count = value;
			}
		}
	
		/// <summary>
        /// The contents of the file
        /// </summary>
		public TBlob Buffer
		{
			get
			{
				return buffer;
			}
			set
			{
				buffer = value;
			}
		}
		#endregion Properties
		#region Internal/Private data members
		TU32 count;
		TBlob buffer;
		#endregion Internal/Private data members
}
}
