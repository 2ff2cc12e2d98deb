using System;
using System.IO;
using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.Supervisor
{
	#region VerifyConfiguration_Response

	/// <summary>
	/// Defines the <code>VerifyConfiguration_Response</code> class.
	/// </summary>
	[Response]
	internal class VerifyConfiguration_Response : DeviceResponse<VerifyConfiguration_Response>
	{
		/// <summary>
		/// The single boolean result is the entire reply, so its packed size fixes the size of this
		/// message.
		/// </summary>
		private TBool result;
		///An unsigned integer constant uniquely identifying the logging-protocol's response.
		public new const byte Id = 53;

		/// <summary>
		/// Initializes an instance of the <code>VerifyConfiguration_Response</code> class.
		/// </summary>
		public VerifyConfiguration_Response()
		{
			// The default constructor creates a result so ToBinaryStream can be called before any
			// value is assigned.
			result = new TBool();
		}

		/// <summary>
		/// Overloaded. Initializes an instance of the <code>VerifyConfiguration_Response</code> class.
		/// </summary>
		public VerifyConfiguration_Response(TBool result)
		{
			// The given object is kept as is; passing null leaves packing to throw when it first
			// touches the field.
			this.result = result;
		}

		/// <summary>
		///  result.
		/// </summary>
		public TBool Result
		{
			get
			{
				return result;
			}
			set
			{
				result = value;
			}
		}

		/// <summary>
		/// Gets a value informing whether this is an internal command (for logging purposes), or not.
		/// </summary>
		[DefaultValue(false)]
		public override bool IsInternal { get { return false; } }

		/// <summary>
		/// Gets an unisgned integer uniquely identifying the logging-protocol's request or response.
		/// </summary>
		public override byte Func_Id { get { return 53; } }

		/// <summary>
		/// Gets the name of the logging-protocol's request or respnose.
		/// </summary>
		public override string Func_Name { get { return "VerifyConfiguration"; } }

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
		/// Packs the VerifyConfiguration_Response into the supplied BinaryWriter.
		/// </summary>
		/// <param name="writer">The BinaryWriter stream used as the output.</param>
		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				// The reply packs only the result, mirroring ParseBinaryStream, which reads only
				// the result back.
				result.ToBinaryStream(writer);
			}
			catch (Exception)
			{
				// Rethrown as is, so packing failures reach the caller without any status change
				// on this object.
				throw;
			}
		}

		/// <summary>
		/// Unpacks a BinaryReader stream into their corresponding VerifyConfiguration_Response parameter(s).
		/// </summary>
		/// <param name="reader">The BinaryReader stream used as the input.</param>
		/// <param name='count'>The total count of bytes to be parsed.</param>
		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				// The out argument overwrites the current result, so the default created in the
				// constructor is discarded here.
				Globals.UnPack(reader, out result);
				// Parsing is marked complete after one value is read, without comparing the bytes
				// used against count.
				Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				// Marking the failure before rethrowing lets code that catches the exception still
				// see that parsing did not finish.
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}

	#endregion

}
