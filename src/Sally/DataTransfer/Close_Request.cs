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
	internal class Close_Request : DeviceRequest<Close_Request>
	{
		#region FIELDS

		/// <summary>
		/// The field layout matches Open_Request without the mode field. The size words follow
		/// directly after the file name.
		/// </summary>
		private StorageType storageType;
		private Brimeto.Types.TStringA folder;
		private Brimeto.Types.TStringA file;
		private Brimeto.Types.TU32 totalSizeLw;
		private Brimeto.Types.TU32 totalSizeHw;

		/// <summary>
		/// <para>Part of the transfer process. Closes the file handle.</para>
		/// <para>**Parameters**</para>
		/// - parameter *Folder* :[String]--In writing to the instrument, the folder that the file
		/// exists in now. In reading from the instrument, the folder that the file will exist in later.
		/// - parameter *File* :[String]--The name of the file to transfer.
		/// - parameter *TotalSizeLw* :[0]--Number of bytes transferred containing the least significant 32 bits of a 64 bit value.
		/// - parameter *TotalSizeHw* :[0]--Number of bytes transferred containing the most significant 32 bits of a 64 bit value.
		/// </summary>
		public const byte Id = 2;

		#endregion

		#region CONSTRUCTORS

		/// <summary>
		/// Constructor to create empty request.
		/// </summary>
		public Close_Request() : base()
		{
			// Casting 0 gives the enum's zero value whether or not a named member holds it, so an
			// empty request starts from the enum's zero default for storage type.
			this.storageType = (StorageType)0;
			this.folder = new Brimeto.Types.TStringA();
			this.file = new Brimeto.Types.TStringA();
			this.totalSizeLw = new Brimeto.Types.TU32();
			this.totalSizeHw = new Brimeto.Types.TU32();
		}

		/// <summary>
		/// Constructor taking all parameters of the request with the class specific types.
		/// </summary>
		/// <param name="storageType">This deprecated parameter directs the
		/// driver to the specified storage type (default to 'Internal').</param>
		/// <param name="folder">In writing to the instrument, the folder that the file
		/// exists in now. In reading from the instrument, the folder that the file will exist in later.</param>
		/// <param name="file">The name of the file to transfer.</param>
		/// <param name="totalSizeLw">Number of bytes transferred containing the least significant 32 bits of a 64 bit value.</param>
		/// <param name="totalSizeHw">Number of bytes transferred containing the most significant 32 bits of a 64 bit value.</param>
		public Close_Request
			(StorageType storageType, Brimeto.Types.TStringA folder, Brimeto.Types.TStringA file, Brimeto.Types.TU32 totalSizeLw, Brimeto.Types.TU32 totalSizeHw)
			: base()
		{
			this.storageType = storageType;
			this.folder = folder;
			this.file = file;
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
		/// PropertyName : File Description : The name of the file to transfer.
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
		/// PropertyName : TotalSizeLw Description : Number of bytes transferred containing the least significant 32 bits of a 64 bit value.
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
		/// PropertyName : TotalSizeHw Description : Number of bytes transferred containing the most significant 32 bits of a 64 bit value.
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
				return Close_Request.Id;
			}
		}

		/// <summary>
		/// PropertyName : Func_Id Description : Returns the name of the function.
		/// </summary>
		public override string Func_Name
		{
			get
			{
				return "Close";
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
				// The wire order is storage type, folder, file, low size, high size. There is no
				// mode field here, unlike Open_Request.
				Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<StorageType>(this.storageType, writer);
				this.folder.ToBinaryStream(writer);
				this.file.ToBinaryStream(writer);
				// These size words record the number of bytes transferred. The low word is written
				// before the high word.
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
				// The reads mirror ToBinaryStream. Reusing Open_Request's parser here would read a
				// mode that is not present.
				this.storageType = (StorageType)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<StorageType>(reader);
				Globals.UnPack(reader, out this.folder);
				Globals.UnPack(reader, out this.file);
				Globals.UnPack(reader, out this.totalSizeLw);
				Globals.UnPack(reader, out this.totalSizeHw);
				// Complete is set only after all five fields have been read.
				Parsed = ParsedStatus.Complete;
			}
			catch(Exception)
			{
				// Failed is recorded before rethrowing, so a partly read close request is not
				// used.
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}

		#endregion
	}
}
