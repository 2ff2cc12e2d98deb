/*
 * Request and response for a joystick-style turn, both marked Obsolete. The request carries two
 * signed 8-bit speeds, horizontal then vertical. Its read order matches its write order. The
 * response has no payload: it writes nothing and reads nothing. It counts as parsed as soon as
 * ParseBinaryStream is called.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager
{
	/// <summary>
	/// The compiler warns at every use of this class and of the response below.
	/// </summary>
	[Obsolete]
	[Request]
	internal class JoystickTurn_Request : DeviceRequest<JoystickTurn_Request>
	{
		/// <summary>
		/// TS8 keeps the speed signed, so one sign turns one way and the other sign turns the
		/// opposite way; the range is that of an 8-bit signed value.
		/// </summary>
		private TS8 hSpeed;

		private TS8 vSpeed;

		/// <summary>
		/// 0x16 is 22, equal to Func_Id.
		/// </summary>
		public const byte Id = 0x16;

		[DefaultValue(false)]
		public override bool IsInternal => false;

		public override byte Func_Id => 22;

		public override string Func_Name => "JoystickTurn";

		public override byte Func_InterfaceId => 14;

		public TS8 HSpeed
		{
			get
			{
				return hSpeed;
			}
			set
			{
				hSpeed = value;
			}
		}

		public TS8 VSpeed
		{
			get
			{
				return vSpeed;
			}
			set
			{
				vSpeed = value;
			}
		}

		public override TU16 DefaultTimeOut => (TU16)0;

		public JoystickTurn_Request()
		{
			hSpeed = new TS8();
			vSpeed = new TS8();
		}

		public JoystickTurn_Request(TS8 hSpeed, TS8 vSpeed)
		{
			this.hSpeed = hSpeed;
			this.vSpeed = vSpeed;
		}

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				// Horizontal is written before vertical, and ParseBinaryStream unpacks them in the
				// same order.
				hSpeed.ToBinaryStream(writer);
				vSpeed.ToBinaryStream(writer);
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
				Globals.UnPack(reader, out hSpeed);
				Globals.UnPack(reader, out vSpeed);
				Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
	[Obsolete]
	[Response]
	internal class JoystickTurn_Response : DeviceResponse<JoystickTurn_Response>
	{
		/// <summary>
		/// Same 22 as the request, with the same interface 14.
		/// </summary>
		public const byte Id = 0x16;

		[DefaultValue(false)]
		public override bool IsInternal => false;

		public override byte Func_Id => 22;

		public override string Func_Name => "JoystickTurn";

		public override byte Func_InterfaceId => 14;

		public override TU16 DefaultTimeOut => (TU16)0;

		/// <summary>
		/// Empty body: the reply carries no fields, so nothing goes into the stream.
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
