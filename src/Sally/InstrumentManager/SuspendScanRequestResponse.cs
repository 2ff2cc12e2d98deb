/*
 * Request and response for function 15, SuspendScan, on interface 14. Neither has a payload, and
 * parsing marks each as Complete without reading. Both use a timeout of 10, the largest value
 * among the messages shown here.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager
{
	[Request]
	internal class SuspendScan_Request : DeviceRequest<SuspendScan_Request>
	{
		public const byte Id = 15;

		[DefaultValue(false)]
		public override bool IsInternal => false;

		public override byte Func_Id => 15;

		public override string Func_Name => "SuspendScan";

		public override byte Func_InterfaceId => 14;

		/// <summary>
		/// 10, twice the 5 used by the start-scan and estimate messages; ResumeScan uses 0.
		/// </summary>
		public override TU16 DefaultTimeOut => (TU16)10;

		/// <summary>
		/// Empty payload: nothing is written.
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
	internal class SuspendScan_Response : DeviceResponse<SuspendScan_Response>
	{
		public const byte Id = 15;

		[DefaultValue(false)]
		public override bool IsInternal => false;

		public override byte Func_Id => 15;

		public override string Func_Name => "SuspendScan";

		public override byte Func_InterfaceId => 14;

		public override TU16 DefaultTimeOut => (TU16)10;

		public override void ToBinaryStream(BinaryWriter writer)
		{
		}

		/// <summary>
		/// Reads nothing and marks the reply Complete; the catch runs only if that assignment
		/// throws.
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
