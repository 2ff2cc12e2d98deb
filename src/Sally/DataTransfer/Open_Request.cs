using System;
using Brimeto.Types;
using Brimeto.Types.Devices;
using System.ComponentModel;
using System.Xml.Serialization;
using Brimeto.Sally.DataTransfer;
using System.IO;

namespace Brimeto.Sally.DataTransfer
{
	/// <summary>
	/// <para>Internal DESCRIPTION of the Request/Response</para>
	/// <para>  Order of Parameters of the Serial Command: --- </para>
	/// <para>  Internal parameter description: --- </para>
	/// <para>  Required authentication level:  Unprivileged </para>
	/// </summary>
	[Request()]
	internal class Open_Request : DeviceRequest<Open_Request>
	{
		#region FIELDS

		/// <summary>
		/// The field order matches the wire order: storage type, folder, file, mode, then the two
		/// size words.
		/// </summary>
		private StorageType storageType;
		private Brimeto.Types.TStringA folder;
		private Brimeto.Types.TStringA file;
		private Mode mode;
		private Brimeto.Types.TU32 totalSizeLw;
		private Brimeto.Types.TU32 totalSizeHw;

		/// <summary>
		/// <para>Part of the file transfer process-To transfer files to and from the instrument via the XNP interface,
		/// you will need to issue a READ or WRITE command, which moves the file from the instrument to the client. 
		/// The client driver must instruct the instrument driver to receive or transmit data. Issuing this function call will 
		/// trigger the client driver to request memory buffer space and then it will wait for Issue READ or WRITE 
		/// events(device events 3 or 4) from the calling application in order to request the file read from or written to the instrument.
		/// </para>
		/// <para>**Parameters**</para>
		/// - parameter *Folder* :[String]--In writing to the instrument, the folder that the file exists
		/// 	 in now. In reading from the instrument, the folder that the file will exist in later.
		/// - parameter *File* :[String]--The name of the file to transfer (Should NOT include the extension).
		/// - parameter *Mode* :[1]--Deprecated.
		/// - parameter *TotalSizeLw* :[0]--Number of bytes to transfer containing the least significant 32 bits of a 64 bit value.
		/// - parameter *TotalSizeHw* :[0]--Number of bytes to transfer containing the most significant 32 bits of a 64 bit value.
		/// </summary>
		public const byte Id = 1;

		#endregion

		#region CONSTRUCTORS

		/// <summary>
		/// Constructor to create empty request.
		/// </summary>
		public Open_Request() : base()
		{
			// Casting 0 gives the enum's zero value whether or not a named member holds it, so an
			// empty request starts from the enum's zero default for storage type.
			this.storageType = (StorageType)0;
			this.folder = new Brimeto.Types.TStringA();
			this.file = new Brimeto.Types.TStringA();
			// Read is the default mode for an empty request. The mode is still written to the wire
			// even though it is described as deprecated.
			this.mode = Mode.Read;
			this.totalSizeLw = new Brimeto.Types.TU32();
			this.totalSizeHw = new Brimeto.Types.TU32();
		}

		/// <summary>
		/// Constructor taking all parameters of the request with the class specific types.
		/// </summary>
		/// <param name="storageType">This deprecated parameter directs the
		/// driver to the specified storage type (default to 'Internal').</param>
		/// <param name="folder">In writing to the instrument, the folder that the file exists in now.
		/// In reading from the instrument, the folder that the file will exist in later.</param>
		/// <param name="file">The name of the file to transfer (Should NOT include the extension).</param>
		/// <param name="mode">Deprecated.</param>
		/// <param name="totalSizeLw">Number of bytes to transfer containing the least significant 32 bits of a 64 bit value.</param>
		/// <param name="totalSizeHw">Number of bytes to transfer containing the most significant 32 bits of a 64 bit value.</param>
		public Open_Request
			(StorageType storageType, Brimeto.Types.TStringA folder, Brimeto.Types.TStringA file, Mode mode, Brimeto.Types.TU32 totalSizeLw, Brimeto.Types.TU32 totalSizeHw)
			: base()
		{
			this.storageType = storageType;
			this.folder = folder;
			this.file = file;
			this.mode = mode;
			this.totalSizeLw = totalSizeLw;
			this.totalSizeHw = totalSizeHw;
		}

		#endregion

		#region PROPERTIES

		/// <summary>
		/// PropertyName : StorageType Description : This deprecated parameter directs the
		/// driver to the specified storage 
		/// type (default to 'Internal').
		/// </summary>
		public StorageType StorageType
		{
			get
			{
				return this.storageType;
			}
			set
			{
				storageType = value;
			}
		}

		/// <summary>
		/// PropertyName : Folder Description : In writing to the instrument, the folder that the file
		/// exists in now.
		/// In reading from the instrument, the folder that the file will exist in later.
		/// </summary>
		public Brimeto.Types.TStringA Folder
		{
			get
			{
				return this.folder;
			}
			set
			{
				folder = value;
			}
		}

		/// <summary>
		/// PropertyName : File Description : The name of the file to transfer (Should NOT include the extension).
		/// </summary>
		public Brimeto.Types.TStringA File
		{
			get
			{
				return this.file;
			}
			set
			{
				file = value;
			}
		}

		/// <summary>
		/// PropertyName : Mode Description : Deprecated.
		/// </summary>
		public Mode Mode
		{
			get
			{
				return this.mode;
			}
			set
			{
				mode = value;
			}
		}

		/// <summary>
		/// PropertyName : TotalSizeLw Description : Number of bytes to transfer containing the least significant 32 bits of a 64 bit value.
		/// </summary>
		public Brimeto.Types.TU32 TotalSizeLw
		{
			get
			{
				return this.totalSizeLw;
			}
			set
			{
				totalSizeLw = value;
			}
		}

		/// <summary>
		/// PropertyName : TotalSizeHw Description : Number of bytes to transfer containing the most significant 32 bits of a 64 bit value.
		/// </summary>
		public Brimeto.Types.TU32 TotalSizeHw
		{
			get
			{
				return this.totalSizeHw;
			}
			set
			{
				totalSizeHw = value;
			}
		}

		/// <summary>
		/// PropertyName : internal Description : DESCRIPTION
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
		/// PropertyName : Func_Id Description : Returns the functional ID of the request.
		/// </summary>
		public override byte Func_Id
		{
			get
			{
				return Open_Request.Id;
			}
		}

		/// <summary>
		/// PropertyName : Func_Id Description : Returns the name of the function.
		/// </summary>
		public override string Func_Name
		{
			get
			{
				return "Open";
			}
		}

		/// <summary>
		/// PropertyName : Func_InterfaceId Description : Returns the interface ID of the affected interface.
		/// </summary>
		public override byte Func_InterfaceId
		{
			get
			{
				return 8;
			}
		}

		/// <summary>
		/// PropertyName : DefaultTimeOut Description : Default timeout.
		/// </summary>
		public override Brimeto.Types.TU16 DefaultTimeOut
		{
			get
			{
				// Zero is the default timeout, as in the other requests and responses in this
				// group.
				return (ushort)0;
			}
		}

		#endregion

		#region METHODS

		/// <summary>
		/// Function ToBinaryStream() Description : Packs the properties of the instance in
		/// binary format of the request.
		/// </summary>
		public override void ToBinaryStream
			(BinaryWriter writer)
		{
			try
			{
				// Both enums are written through the generic helper between the strings and sizes.
				// ParseBinaryStream must read them at the same positions.
				Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<StorageType>(this.storageType, writer);
				this.folder.ToBinaryStream(writer);
				this.file.ToBinaryStream(writer);
				// Mode is written after the two strings and before the size words. Dropping it
				// would shift both size words on the wire.
				Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<Mode>(this.mode, writer);
				// The total size is sent as low word then high word. For example, 5000000000 bytes
				// is sent as low 705032704 and high 1.
				this.totalSizeLw.ToBinaryStream(writer);
				this.totalSizeHw.ToBinaryStream(writer);
			}
			catch(Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Function ParseBinaryStream() Description : Unpacks the properties of the instance from
		/// binary format of the request.
		/// </summary>
		public override void ParseBinaryStream
			(BinaryReader reader, int count)
		{
			try
			{
				// The storage type is read first, then the two strings. The reads must mirror the
				// order in ToBinaryStream.
				this.storageType = (StorageType)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<StorageType>(reader);
				Globals.UnPack(reader, out this.folder);
				Globals.UnPack(reader, out this.file);
				// Mode is read after the file name and before the sizes, matching the write order.
				this.mode = (Mode)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<Mode>(reader);
				Globals.UnPack(reader, out this.totalSizeLw);
				Globals.UnPack(reader, out this.totalSizeHw);
				// Complete is set only after all six fields have been read.
				Parsed = ParsedStatus.Complete;
			}
			catch(Exception)
			{
				// Failed is recorded before rethrowing, so a partly parsed request is not treated
				// as valid.
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}

		#endregion
	}
}
