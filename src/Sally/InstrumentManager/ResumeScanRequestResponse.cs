/*
 * Paired request and response for function 16, ResumeScan, on interface 14. Both are marked
 * Obsolete and neither has a payload. ToBinaryStream writes nothing, and ParseBinaryStream marks
 * the message Complete without reading from the stream.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager
{
	/// <summary>
	/// Obsolete makes the compiler warn wherever this request or its response is used.
	/// </summary>
	[Obsolete]
	[Request]
	internal class ResumeScan_Request : DeviceRequest<ResumeScan_Request>
	{
		public const byte Id = 16;

		[DefaultValue(false)]
		public override bool IsInternal => false;

		public override byte Func_Id => 16;

		public override string Func_Name => "ResumeScan";

		public override byte Func_InterfaceId => 14;

		/// <summary>
		/// Timeout 0, while SuspendScan uses 10.
		/// </summary>
		public override TU16 DefaultTimeOut => (TU16)0;

		/// <summary>
		/// No fields, so the encoded request is empty.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer)
		{
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
	[Obsolete]
	[Response]
	internal class ResumeScan_Response : DeviceResponse<ResumeScan_Response>
	{
		public const byte Id = 16;

		[DefaultValue(false)]
		public override bool IsInternal => false;

		public override byte Func_Id => 16;

		public override string Func_Name => "ResumeScan";

		public override byte Func_InterfaceId => 14;

		public override TU16 DefaultTimeOut => (TU16)0;

		public override void ToBinaryStream(BinaryWriter writer)
		{
		}

		/// <summary>
		/// No bytes are consumed here, so anything the reader still holds stays unread by this
		/// method.
		/// </summary>
		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
}
