/*
 * Response to the polygonal start-scan request: a single narrow string holding a scan header file
 * name. The same function number 17 and interface 14 appear here as on the request. The string is
 * written with its own ToBinaryStream and read with Globals.UnPack, and the result sets Parsed.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager
{
	[Response]
	internal class StartScanPolygonalFrameAngularResolution_Response : DeviceResponse<StartScanPolygonalFrameAngularResolution_Response>
	{
		/// <summary>
		/// Only payload field; its own serializer decides its encoding.
		/// </summary>
		private TStringA scanHeaderFileName;

		public const byte Id = 17;

		[DefaultValue(false)]
		public override bool IsInternal => false;

		public override byte Func_Id => 17;

		public override string Func_Name => "StartScanPolygonalFrameAngularResolution";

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

		/// <summary>
		/// Timeout of 5, the same as the request.
		/// </summary>
		public override TU16 DefaultTimeOut => (TU16)5;

		public StartScanPolygonalFrameAngularResolution_Response()
		{
			// A fresh TStringA rather than null, so a default response can be serialized.
			scanHeaderFileName = new TStringA();
		}

		public StartScanPolygonalFrameAngularResolution_Response(TStringA scanHeaderFileName)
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
				// Complete is set only after the string is fully unpacked.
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
