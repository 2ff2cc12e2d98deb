using System;
using System.IO;
using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.Supervisor
{
	#region SetHwWarrantyDate_Response

	/// <summary>
	/// Defines the <code>SetHwWarrantyDate_Response</code> class.
	/// </summary>
	[Response]
	internal class SetHwWarrantyDate_Response : DeviceResponse<SetHwWarrantyDate_Response>
	{
		///An unsigned integer constant uniquely identifying the logging-protocol's response.
		public new const byte Id = 52;

		/// <summary>
		/// Gets a value informing whether this is an internal command (for logging purposes), or not.
		/// </summary>
		[DefaultValue(false)]
		public override bool IsInternal { get { return false; } }

		/// <summary>
		/// Gets an unisgned integer uniquely identifying the logging-protocol's request or response.
		/// </summary>
		public override byte Func_Id { get { return 52; } }

		/// <summary>
		/// Gets the name of the logging-protocol's request or respnose.
		/// </summary>
		public override string Func_Name { get { return "SetHwWarrantyDate"; } }

		/// <summary>
		/// Gets an unsigned integer uniquely identifying the data-stream (interface) for which this command (request) is targeted for.
		/// </summary>
		public override byte Func_InterfaceId { get { return 255; } }
		/// <summary>
		/// Gets the optimal time in milliseconds an end-user should wait for the data-stream and driver-layer to
		/// receive a response when no other time is specified. The value can be overwritten in the Send methods
		/// of Serial, USB, and Network.
		/// </summary>
		public override Brimeto.Types.TU16 DefaultTimeOut { get { return 0; } }

		/// <summary>
		/// Packs the SetHwWarrantyDate_Response into the supplied BinaryWriter.
		/// </summary>
		/// <param name="writer">The BinaryWriter stream used as the output.</param>
		public override void ToBinaryStream(BinaryWriter writer)
		{
		}

		/// <summary>
		/// Unpacks a BinaryReader stream into their corresponding SetHwWarrantyDate_Response parameter(s).
		/// </summary>
		/// <param name="reader">The BinaryReader stream used as the input.</param>
		/// <param name='count'>The total count of bytes to be parsed.</param>
		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			// The reply has no payload, so parsing consumes no bytes and ignores count; marking it
			// complete is the whole job.
			try
			{
				// Any reply that reaches this method counts as complete, since there are no fields
				// that could fail to read.
				Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				// Failed is recorded before rethrowing so a caller inspecting Parsed after the
				// exception sees the failure, not a stale state.
				Parsed = ParsedStatus.Failed;
				// The exception still propagates unchanged, so the status flag is in addition to
				// the error, not instead of it.
				throw;
			}
		}
	}

	#endregion

}
