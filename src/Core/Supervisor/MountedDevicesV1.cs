/*
 * Holds an array of mounted-device entries as one supervisor variable that the driver sends and
 * receives in binary form, and it is marked obsolete. The typed TArray field is the only state.
 * The Devices property converts it to and from a plain array, and equality compares it as a whole.
 * The write and parse methods hand it straight to the array's own binary routines, so the payload
 * is exactly that array's encoding.
 */
using System; 
using System.Collections.Generic; 
using System.Linq; 
using System.IO; 
using Brimeto.Types.Devices;
using Brimeto.Types;
using Brimeto.Core.CommonTypes;

namespace Brimeto.Core.Supervisor 
{
	/// <summary>
	/// List of mounted devices
	/// </summary>
	[Obsolete()]
	[Variable()]
	internal class MountedDevicesV1 : VariableType
	{

		/// <summary>
		/// Starts as an empty array from the default constructor. The second constructor stores
		/// whatever reference it receives, so a null argument is dereferenced later by Equals and
		/// ToBinaryStream.
		/// </summary>
		private TArray<MountedDeviceV1> devices;
		/// <summary>
		/// The version of the Variable
		/// </summary>
		public const ushort VariableId = 65281;

		/// <summary>
		/// Default Constructor 
		/// </summary>
		public MountedDevicesV1()
		{
			devices = new TArray<MountedDeviceV1>();
		}

		/// <summary>
		/// Constructor 
		/// </summary>
		public MountedDevicesV1( TArray<MountedDeviceV1> devices )
		{
			this.devices = devices;
		}

		public MountedDeviceV1[] Devices
		{
			get
			{
				return (MountedDeviceV1[])devices;
			}
			set
			{
				devices = (TArray<MountedDeviceV1>)value;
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
		/// This attribute is not supported by this variable (it is an array and has no function interface id).
		/// </summary>
		public override byte Func_InterfaceId
		{
			get
			{
				return 255;
			}
		}


		/// <summary>
		/// Every instance hashes to 0, which agrees with Equals because records it calls equal
		/// always share that hash.
		/// </summary>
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

			if (obj.GetType() == typeof(MountedDevicesV1))
			{
				MountedDevicesV1 other = (MountedDevicesV1)obj;

				if (!devices.Equals(other.devices)) return false;

				return true;

			}
			return base.Equals(obj);
		}

		/// <summary>
		/// Two nulls are equal and a null left side equals nothing. Otherwise Equals decides, and
		/// it returns false when only b is null.
		/// </summary>
		public static bool operator==( MountedDevicesV1 a, MountedDevicesV1 b )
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

		public static bool operator!=( MountedDevicesV1 a, MountedDevicesV1 b )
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
				devices.ToBinaryStream(writer);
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
				Globals.UnPack(reader, out devices);
				// Set only after the array is fully unpacked; a throw from UnPack marks the
				// variable Failed instead and rethrows.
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
