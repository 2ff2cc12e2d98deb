/*
 * Response to the rectangular start-scan request. It holds one scan header file name string under
 * function 5 and interface 14. Its layout matches the polygonal start-scan response, so the two
 * differ only in their function numbers.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager
{
	[Response]
	internal class StartScanRectangularFrameAngularResolution_Response : DeviceResponse<StartScanRectangularFrameAngularResolution_Response>
	{
		/// <summary>
		/// Only field; it is written and read as a single TStringA.
		/// </summary>
		private TStringA scanHeaderFileName;

		/// <summary>
		/// 5 here, while the polygonal response uses 17 for the same payload shape.
		/// </summary>
		public const byte Id = 5;

		[DefaultValue(false)]
		public override bool IsInternal => false;

		public override byte Func_Id => 5;

		public override string Func_Name => "StartScanRectangularFrameAngularResolution";

		public override byte Func_InterfaceId => 14;

		public TStringA ScanHeaderFileName
		{
			get
			{
				return scanHeaderFileName;
			}
			set
			{
				scanHeaderFileName = value;
			}
		}

		public override TU16 DefaultTimeOut => (TU16)5;

		public StartScanRectangularFrameAngularResolution_Response()
		{
			// Starts with a fresh TStringA so ToBinaryStream has a value to write.
			scanHeaderFileName = new TStringA();
		}

		public StartScanRectangularFrameAngularResolution_Response(TStringA scanHeaderFileName)
		{
			this.scanHeaderFileName = scanHeaderFileName;
		}

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				scanHeaderFileName.ToBinaryStream(writer);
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
				// UnPack fills the field; if it throws, Parsed becomes Failed and the exception
				// propagates.
				Globals.UnPack(reader, out scanHeaderFileName);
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
