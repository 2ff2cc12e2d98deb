/*
 * Request and response for function 20, StartInstrumentStatus, on interface 14. The request sends
 * a single InstrumentStatusMode enum through the shared enum writer and reads it back with the
 * matching reader. The response is empty. StopInstrumentStatus, function 21, forms the counterpart
 * pair.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager
{
	[Request]
	internal class StartInstrumentStatus_Request : DeviceRequest<StartInstrumentStatus_Request>
	{
		/// <summary>
		/// Only field of the request and the only thing written to the stream.
		/// </summary>
		private InstrumentStatusMode mode;

		/// <summary>
		/// 0x14 is 20, equal to Func_Id; the response declares the same value.
		/// </summary>
		public const byte Id = 0x14;

		[DefaultValue(false)]
		public override bool IsInternal => false;

		public override byte Func_Id => 20;

		public override string Func_Name => "StartInstrumentStatus";

		public override byte Func_InterfaceId => 14;

		public InstrumentStatusMode Mode
		{
			get
			{
				return mode;
			}
			set
			{
				mode = value;
			}
		}

		public override TU16 DefaultTimeOut => (TU16)0;

		public StartInstrumentStatus_Request()
		{
			// The parameterless constructor chooses Once, so a request built without arguments
			// asks for a single status.
			mode = InstrumentStatusMode.Once;
		}

		public StartInstrumentStatus_Request(InstrumentStatusMode mode)
		{
			this.mode = mode;
		}

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				// One enum value is the whole payload; its encoded size depends on WriteEnum.
				CalrivoSerializeRoot.WriteEnum<InstrumentStatusMode>(mode, writer);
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
				// The cast converts the value returned by ReadEnum back to the enum type; Complete
				// is set only if this line does not throw.
				mode = (InstrumentStatusMode)CalrivoSerializeRoot.ReadEnum<InstrumentStatusMode>(reader);
				Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
	/// <summary>
	/// Acknowledgement with no fields: it writes nothing and reads nothing.
	/// </summary>
	[Response]
	internal class StartInstrumentStatus_Response : DeviceResponse<StartInstrumentStatus_Response>
	{
		public const byte Id = 0x14;

		[DefaultValue(false)]
		public override bool IsInternal => false;

		public override byte Func_Id => 20;

		public override string Func_Name => "StartInstrumentStatus";

		public override byte Func_InterfaceId => 14;

		public override TU16 DefaultTimeOut => (TU16)0;

		/// <summary>
		/// No payload, so the stream is left untouched.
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
}
