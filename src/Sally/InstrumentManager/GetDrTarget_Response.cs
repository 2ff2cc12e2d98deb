/*
 * Response that carries one DrTarget value for function 11 on interface 14. The value is written
 * with its own ToBinaryStream and read back with Globals.UnPack. Parsed ends as Complete on
 * success or Failed when the read throws.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager
{
	[Response]
	internal class GetDrTarget_Response : DeviceResponse<GetDrTarget_Response>
	{
		private DrTarget drTarget;

		/// <summary>
		/// 0xB is 11, the same number that Func_Id returns.
		/// </summary>
		public const byte Id = 0xB;

		[DefaultValue(false)]
		public override bool IsInternal => false;

		public override byte Func_Id => 11;

		public override string Func_Name => "GetDrTarget";

		public override byte Func_InterfaceId => 14;

		public DrTarget DrTarget
		{
			get
			{
				return drTarget;
			}
			set
			{
				drTarget = value;
			}
		}

		/// <summary>
		/// Timeout value 0, unlike the estimate and start-scan pairs, which use 5.
		/// </summary>
		public override TU16 DefaultTimeOut => (TU16)0;

		public GetDrTarget_Response()
		{
			// A default response holds a fresh DrTarget, so ToBinaryStream can run before any
			// value is set.
			drTarget = new DrTarget();
		}

		public GetDrTarget_Response(DrTarget drTarget)
		{
			this.drTarget = drTarget;
		}

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				drTarget.ToBinaryStream(writer);
			}
			catch (Exception)
			{
				throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				Globals.UnPack(reader, out drTarget);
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
