/*
 * Holds the result of the rectangular scan-time estimate as one ScanEstimation value. It shares
 * function number 14 and interface 14 with the request class. Serialization writes and reads only
 * that one value. Parsing marks Parsed as Complete or Failed in the same way as the request.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager
{
	[Response]
	internal class EstimateScanTimeRectangularFrameAngularResolution_Response : DeviceResponse<EstimateScanTimeRectangularFrameAngularResolution_Response>
	{
		/// <summary>
		/// Never null after either constructor unless null is passed in explicitly; ToBinaryStream
		/// calls a method on it.
		/// </summary>
		private ScanEstimation estimation;

		public const byte Id = 14;

		[DefaultValue(false)]
		public override bool IsInternal => false;

		public override byte Func_Id => 14;

		public override string Func_Name => "EstimateScanTimeRectangularFrameAngularResolution";

		public override byte Func_InterfaceId => 14;

		public ScanEstimation Estimation
		{
			get
			{
				return estimation;
			}
			set
			{
				estimation = value;
			}
		}

		/// <summary>
		/// Matches the request's timeout of 5.
		/// </summary>
		public override TU16 DefaultTimeOut => (TU16)5;

		public EstimateScanTimeRectangularFrameAngularResolution_Response()
		{
			// The default instance serializes a default-constructed estimation instead of failing
			// on a null field.
			estimation = new ScanEstimation();
		}

		public EstimateScanTimeRectangularFrameAngularResolution_Response(ScanEstimation estimation)
		{
			this.estimation = estimation;
		}

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				estimation.ToBinaryStream(writer);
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
				Globals.UnPack(reader, out estimation);
				// Set only after UnPack returns, so an incomplete payload leaves Parsed at Failed.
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
