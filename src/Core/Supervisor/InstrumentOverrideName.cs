/*
 * Wraps a single wide-string instrument name as a supervisor variable in category 16, where the
 * other records here use category 2. The string starts empty and is replaced through the
 * constructor or CustomName. It takes part in Equals and is the only field written and parsed, so
 * its own string encoding is the whole payload.
 */
using System; 
using System.Linq; 
using System.IO; 
using Brimeto.Types.Devices;
using Brimeto.Types;

namespace Brimeto.Core.Supervisor 
{
	[Variable()]
	internal class InstrumentOverrideName : VariableType
	{

		private TStringW customName;
		public const ushort VariableId = 65284;

		/// <summary>
		/// Default Constructor 
		/// </summary>
		public InstrumentOverrideName()
		{
			// A new empty TStringW rather than null, so Equals and ToBinaryStream can dereference
			// the field on a default-constructed record.
			customName = new TStringW();
		}

		/// <summary>
		/// Constructor 
		/// </summary>
		public InstrumentOverrideName( TStringW customName )
		{
			this.customName = customName;
		}

		/// <summary>
		/// Custom Instrument Name
		/// </summary>
		public TStringW CustomName
		{
			get
			{
				return customName;
			}
			set
			{
				customName = value;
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
				return 16;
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

			if (obj.GetType() == typeof(InstrumentOverrideName))
			{
				InstrumentOverrideName other = (InstrumentOverrideName)obj;

				// Equal names make equal records; the outcome rests entirely on TStringW's own
				// Equals.
				if (!customName.Equals(other.customName)) return false;

				return true;

			}
			return base.Equals(obj);
		}

		public static bool operator==( InstrumentOverrideName a, InstrumentOverrideName b )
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

		public static bool operator!=( InstrumentOverrideName a, InstrumentOverrideName b )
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
				customName.ToBinaryStream(writer);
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
				// After a successful unpack, the name holds the parsed string and Parsed is
				// Complete. If UnPack throws, Parsed is Failed and the exception reaches the
				// caller.
				Globals.UnPack(reader, out customName);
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
