/*
 * Request and response for function 21, StopInstrumentStatus, on interface 14. They are the
 * counterpart to StartInstrumentStatus, function 20. Neither class carries data: ToBinaryStream
 * writes nothing, and ParseBinaryStream marks the message Complete without reading.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager
{
	[Request]
	internal class StopInstrumentStatus_Request : DeviceRequest<StopInstrumentStatus_Request>
	{
		/// <summary>
		/// 0x15 is 21, equal to Func_Id and one above StartInstrumentStatus's 0x14.
		/// </summary>
		public const byte Id = 0x15;

		[DefaultValue(false)]
		public override bool IsInternal => false;

		public override byte Func_Id => 21;

		public override string Func_Name => "StopInstrumentStatus";

		public override byte Func_InterfaceId => 14;

		/// <summary>
		/// Timeout 0, the same as the start-status pair.
		/// </summary>
		public override TU16 DefaultTimeOut => (TU16)0;

		/// <summary>
		/// No fields, so the encoded request has no bytes.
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
	[Response]
	internal class StopInstrumentStatus_Response : DeviceResponse<StopInstrumentStatus_Response>
	{
		/// <summary>
		/// Same 0x15 as the request.
		/// </summary>
		public const byte Id = 0x15;

		[DefaultValue(false)]
		public override bool IsInternal => false;

		public override byte Func_Id => 21;

		public override string Func_Name => "StopInstrumentStatus";

		public override byte Func_InterfaceId => 14;

		public override TU16 DefaultTimeOut => (TU16)0;

		public override void ToBinaryStream(BinaryWriter writer)
		{
		}

		/// <summary>
		/// Nothing is read; reaching the assignment is enough to mark the reply as parsed.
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
