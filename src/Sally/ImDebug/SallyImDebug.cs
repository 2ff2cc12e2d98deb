/*
 * Defines the messages for functions 1 and 2 of interface 37: a request and response for starting
 * a CPU load test, and a request for stopping it. Each class reports fixed identity values:
 * function id, name, interface id, a zero default timeout and not internal. Each class also
 * implements binary serialization. Only the start request carries a payload, a single TU8 written
 * and read back in the same position. Every parse sets Parsed to Complete on success, or to Failed
 * before rethrowing.
 */
namespace Brimeto.Sally.ImDebug
{
	using System;
	using System.ComponentModel;
	using System.IO;

	using Brimeto.Types;
	using Brimeto.Types.Devices;

	[Request]
	internal class StartCpuLoadTest_Request : DeviceRequest<StartCpuLoadTest_Request>
	{
		public const byte Id = 1;

		/// <summary>
		/// The only payload in this file, set by either constructor and replaced when
		/// ParseBinaryStream unpacks a value.
		/// </summary>
		private TU8 deltaTime;			

		public StartCpuLoadTest_Request()
		{
			deltaTime = new TU8();
		}

		public StartCpuLoadTest_Request(TU8 deltaTime)
		{
			this.deltaTime = deltaTime;
		}


		public TU8 DeltaTime
		{
			get { return deltaTime; }
			set { deltaTime = value; }
		}

		[DefaultValue(false)]
		public override bool IsInternal
		{
			get { return false; }
		}

		/// <summary>
		/// Returns the same number as the Id constant, so the two must change together.
		/// </summary>
		public override byte Func_Id
		{
			get { return 1; }
		}

		public override string Func_Name
		{
			get { return "StartCpuLoadTest"; }
		}


		public override byte Func_InterfaceId
		{
			get { return 37; }
		}

		public override TU16 DefaultTimeOut
		{
			get { return (TU16)0; }
		}

			

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				deltaTime.ToBinaryStream(writer);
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
				// Parsed becomes Complete only after UnPack returns, so a read failure leaves it
				// Failed.
				Globals.UnPack(reader, out deltaTime);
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
	internal class StartCpuLoadTest_Response : DeviceResponse<StartCpuLoadTest_Response>
	{
		public const byte Id = 1;

			

		public StartCpuLoadTest_Response()
		{
		}


		[DefaultValue(false)]
		public override bool IsInternal
		{
			get { return false; }
		}

		public override byte Func_Id
		{
			get { return 1; }
		}

		public override string Func_Name
		{
			get { return "StartCpuLoadTest"; }
		}


		public override byte Func_InterfaceId
		{
			get { return 37; }
		}

		public override TU16 DefaultTimeOut
		{
			get { return (TU16)0; }
		}

			

		/// <summary>
		/// The response has no payload, so nothing is written here and nothing is read when
		/// parsing.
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

	[Request]
	internal class StopCpuLoadTest_Request : DeviceRequest<StopCpuLoadTest_Request>
	{
		/// <summary>
		/// Id 2 separates stop from start (Id 1) within interface 37.
		/// </summary>
		public const byte Id = 2;


		public StopCpuLoadTest_Request()
		{
		}

		[DefaultValue(false)]
		public override bool IsInternal
		{
			get { return false; }
		}

		public override byte Func_Id
		{
			get { return 2; }
		}

		public override string Func_Name
		{
			get { return "StopCpuLoadTest"; }
		}


		public override byte Func_InterfaceId
		{
			get { return 37; }
		}

		public override TU16 DefaultTimeOut
		{
			get { return (TU16)0; }
		}

			

		public override void ToBinaryStream(BinaryWriter writer)
		{
		}


		/// <summary>
		/// No bytes are consumed; the request counts as fully parsed as soon as this runs.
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
