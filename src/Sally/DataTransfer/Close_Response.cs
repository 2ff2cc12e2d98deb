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
	/// <para>  Required authentication level:  None </para>
	/// </summary>
	[Response()]
	internal class Close_Response : DeviceResponse<Close_Response>
	{
		#region FIELDS

		/// <summary>
		/// The only field is the file name. The reply carries no sizes.
		/// </summary>
		private Brimeto.Types.TStringA file;

		/// <summary>
		/// Id 2 matches Close_Request, just as both Open messages share Id 1.
		/// </summary>
		public const byte Id = 2;

		#endregion

		#region CONSTRUCTORS

		/// <summary>
		/// Constructor to create empty response.
		/// </summary>
		public Close_Response() : base()
		{
			// An empty TStringA lets a default response be serialized.
			this.file = new Brimeto.Types.TStringA();
		}

		/// <summary>
		/// Constructor taking all parameters of the response with the class specific types.
		/// </summary>
		/// <param name="file">The actual file name (minus extension) that was written to/read from.</param>
		public Close_Response
			(Brimeto.Types.TStringA file)
			: base()
		{
			this.file = file;
		}

		#endregion

		#region PROPERTIES

		/// <summary>
		/// PropertyName : File Description : The actual file name (minus extension) that was written to/read from.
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
		/// PropertyName : Func_Id Description : Returns the functional ID of the response.
		/// </summary>
		public override byte Func_Id
		{
			get
			{
				return Close_Response.Id;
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
				// The file name is the whole payload, so its encoding alone fixes the message
				// length.
				this.file.ToBinaryStream(writer);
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
				// Only the file name is read. Any remaining bytes within count are left unread.
				Globals.UnPack(reader, out this.file);
				// Complete is set only once the name has been unpacked.
				Parsed = ParsedStatus.Complete;
			}
			catch(Exception)
			{
				// Failed is set before rethrowing, so callers can tell a bad reply from a good
				// one.
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}

		#endregion
	}
}
