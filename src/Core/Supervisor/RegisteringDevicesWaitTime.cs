/*
 * Carries the start-up wait for device registration as a single TU8 value in one supervisor
 * variable. The value defaults to 20 and can be replaced through the constructor or the property.
 * Equals compares it, and it is written and read back through its own binary routines, so the
 * serialized form is that one value alone.
 */
using System; 
using System.Linq; 
using System.IO; 
using Brimeto.Types.Devices;
using Brimeto.Types;

namespace Brimeto.Core.Supervisor 
{
	[Variable()]
	internal class RegisteringDevicesWaitTime : VariableType
	{

		private TU8 waitTime;
		public const ushort VariableId = 65282;

		/// <summary>
		/// Default Constructor 
		/// </summary>
		public RegisteringDevicesWaitTime()
		{
			// 20 is the default named in the WaitTime summary, so a freshly constructed record
			// already holds a usable wait.
			waitTime = new TU8(20);
		}

		/// <summary>
		/// Constructor 
		/// </summary>
		public RegisteringDevicesWaitTime( TU8 waitTime )
		{
			this.waitTime = waitTime;
		}

		/// <summary>
		/// The amount of time, in seconds, to wait during start-up for a mounted device to register. (Default = 20)
		/// </summary>
		public TU8 WaitTime
		{
			get
			{
				return waitTime;
			}
			set
			{
				waitTime = value;
			}
		}

		/// <summary>
		/// The version of the variable
		/// </summary>
		public override ushort Variable_Id
		{
			get
			{
				return VariableId;
			}
		}

		public override ushort Category
		{
			get
			{
				return 2;
			}
		}

		/// <summary>
		/// This attribute is not supported by this variable (it isn't a function).
		/// </summary>
		public override byte Func_InterfaceId
		{
			get
			{
				return 255;
			}
		}


		public override int GetHashCode()
		{
			return 0;
		}

		public override bool Equals( object obj )
		{
			if (obj == null)
			{
				return false;
			}

			// Only an exact RegisteringDevicesWaitTime gets the value comparison; a derived type
			// or any other object goes to the base class comparison.
			if (obj.GetType() == typeof(RegisteringDevicesWaitTime))
			{
				RegisteringDevicesWaitTime other = (RegisteringDevicesWaitTime)obj;

				if (!waitTime.Equals(other.waitTime)) return false;

				return true;

			}
			return base.Equals(obj);
		}

		public static bool operator==( RegisteringDevicesWaitTime a, RegisteringDevicesWaitTime b )
		{
			if (ReferenceEquals(a, null) && ReferenceEquals(b, null))
			{
				return true;
			}
			else if (ReferenceEquals(a, null))
			{
				return false;
			}

			return a.Equals(b);
		}

		public static bool operator!=( RegisteringDevicesWaitTime a, RegisteringDevicesWaitTime b )
		{
			return !(a == b);
		}


		/// <summary>
		/// Write this Variable to a BinaryStream
		/// </summary>
		public override void ToBinaryStream( System.IO.BinaryWriter writer )
		{
			try
			{
				waitTime.ToBinaryStream(writer);
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Parse this Variable from a BinaryStream
		/// </summary>
		public override void ParseBinaryStream( System.IO.BinaryReader reader, int count )
		{
			try
			{
				// Reads back the single value ToBinaryStream writes. Parsed becomes Complete only
				// once it has been read, and Failed if UnPack throws, with the exception rethrown.
				Globals.UnPack(reader, out waitTime);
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
