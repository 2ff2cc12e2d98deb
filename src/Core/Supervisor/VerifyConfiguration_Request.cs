using System;
using System.IO;
using System.ComponentModel;
using Brimeto.Core.Variables;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.Supervisor
{
	#region VerifyConfiguration_Request

	/// <summary>
	/// Defines the <code>VerifyConfiguration_Request</code> class.
	/// </summary>
	[Request]
	internal class VerifyConfiguration_Request : DeviceRequest<VerifyConfiguration_Request>
	{
		/// <summary>
		/// The configuration is the only payload, so the request's wire form is exactly this
		/// value's own packed form.
		/// </summary>
		private TVariable configuration;
		///An unsigned integer constant uniquely identifying the logging-protocol's request.
		public new const byte Id = 53;

		/// <summary>
		/// Initializes an instance of the <code>VerifyConfiguration_Request</code> class.
		/// </summary>
		public VerifyConfiguration_Request()
		{
			// The default constructor creates an empty configuration so packing an unset request
			// does not dereference null.
			configuration = new TVariable();
		}

		/// <summary>
		/// Overloaded. Initializes an instance of the <code>VerifyConfiguration_Request</code> class.
		/// </summary>
		public VerifyConfiguration_Request(TVariable configuration)
		{
			// The supplied object is stored as given; a null here would make ToBinaryStream throw
			// on its first call.
			this.configuration = configuration;
		}

		/// <summary>
		///  configuration.
		/// </summary>
		public TVariable Configuration
		{
			get
			{
				return configuration;
			}
			set
			{
				configuration = value;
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
		/// Packs the VerifyConfiguration_Request into the supplied BinaryWriter.
		/// </summary>
		/// <param name="writer">The BinaryWriter stream used as the output.</param>
		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				// Packing delegates entirely to the configuration, so any change to its layout
				// changes this request's wire format.
				configuration.ToBinaryStream(writer);
			}
			catch (Exception)
			{
				// Exceptions are rethrown untouched; unlike parsing, packing sets no status on
				// failure.
				throw;
			}
		}

		/// <summary>
		/// Unpacks a BinaryReader stream into their corresponding VerifyConfiguration_Request parameter(s).
		/// </summary>
		/// <param name="reader">The BinaryReader stream used as the input.</param>
		/// <param name='count'>The total count of bytes to be parsed.</param>
		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				// UnPack replaces the field through the out argument, so a partial read can leave
				// the configuration replaced or half-filled when it throws.
				Globals.UnPack(reader, out configuration);
				// Complete is set only after the configuration is read; count is not checked
				// against the bytes consumed.
				Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				// Failed is set before rethrowing so the status matches the error the caller
				// receives.
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}

	#endregion

}
