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
	internal class Open_Response : DeviceResponse<Open_Response>
	{
		#region FIELDS

		/// <summary>
		/// The reply carries the file name and a 64 bit size split into low and high words, in that
		/// wire order.
		/// </summary>
		private Brimeto.Types.TStringA file;
		private Brimeto.Types.TU32 totalSizeLw;
		private Brimeto.Types.TU32 totalSizeHw;

		/// <summary>
		/// Open_Request also uses Id 1. The request and the reply are told apart by their base
		/// types, not by this value.
		/// </summary>
		public const byte Id = 1;

		#endregion

		#region CONSTRUCTORS

		/// <summary>
		/// Constructor to create empty response.
		/// </summary>
		public Open_Response() : base()
		{
			// Empty instances let a default response serialize without null references.
			this.file = new Brimeto.Types.TStringA();
			this.totalSizeLw = new Brimeto.Types.TU32();
			this.totalSizeHw = new Brimeto.Types.TU32();
		}

		/// <summary>
		/// Constructor taking all parameters of the response with the class specific types.
		/// </summary>
		/// <param name="file">The name of the file that was opened, minus all extensions.</param>
		/// <param name="totalSizeLw">The size of the file in bytes (Less significant portion).</param>
		/// <param name="totalSizeHw">The size of the file in bytes (More significant portion).</param>
		public Open_Response
			(Brimeto.Types.TStringA file, Brimeto.Types.TU32 totalSizeLw, Brimeto.Types.TU32 totalSizeHw)
			: base()
		{
			this.file = file;
			this.totalSizeLw = totalSizeLw;
			this.totalSizeHw = totalSizeHw;
		}

		#endregion

		#region PROPERTIES

		/// <summary>
		/// PropertyName : File Description : The name of the file that was opened, minus all extensions.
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
		/// PropertyName : TotalSizeLw Description : The size of the file in bytes (Less significant portion).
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
		/// PropertyName : TotalSizeHw Description : The size of the file in bytes (More significant portion).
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
		/// PropertyName : Func_Id Description : Returns the functional ID of the response.
		/// </summary>
		public override byte Func_Id
		{
			get
			{
				return Open_Response.Id;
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
				// The wire order is file, low size, high size. ParseBinaryStream must read them in
				// the same order.
				this.file.ToBinaryStream(writer);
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
				// The file name is read first. Because it has variable length, the size words that
				// follow depend on its encoding.
				Globals.UnPack(reader, out this.file);
				Globals.UnPack(reader, out this.totalSizeLw);
				Globals.UnPack(reader, out this.totalSizeHw);
				// Complete is set only after both size words have been read.
				Parsed = ParsedStatus.Complete;
			}
			catch(Exception)
			{
				// Failed is set before rethrowing, so a truncated reply is not reported as parsed.
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}

		#endregion
	}
}
