/*
 * Bundles three identifying values for display: a TU32 serial number, a wide-string model name and
 * a TU16 model number. Equals compares them in turn and returns at the first difference. The
 * binary write and parse walk them in one fixed order (serial, name, number), and that order is
 * the layout on the wire. The default constructor fills every field with a fresh empty instance,
 * so such a record never holds nulls.
 */
using System; 
using System.Linq; 
using System.IO; 
using Brimeto.Types.Devices;
using Brimeto.Types;

namespace Brimeto.Core.Supervisor 
{
	[Variable()]
	internal class InstrumentDisplayData : VariableType
	{

		private TU32 instrumentSerialNumber;
		private TStringW modelTypeName;
		private TU16 modelTypeNumber;
		public const ushort VariableId = 65285;

		/// <summary>
		/// Default Constructor 
		/// </summary>
		public InstrumentDisplayData()
		{
			instrumentSerialNumber = new TU32();
			modelTypeName = new TStringW();
			modelTypeNumber = new TU16();
		}

		/// <summary>
		/// Constructor 
		/// </summary>
		public InstrumentDisplayData( TU32 instrumentSerialNumber,TStringW modelTypeName,TU16 modelTypeNumber )
		{
			// Arguments are stored as given with no null check; a null here would throw later in
			// Equals or ToBinaryStream.
			this.instrumentSerialNumber = instrumentSerialNumber;
			this.modelTypeName = modelTypeName;
			this.modelTypeNumber = modelTypeNumber;
		}

		public TU32 InstrumentSerialNumber
		{
			get
			{
				return instrumentSerialNumber;
			}
			set
			{
				instrumentSerialNumber = value;
			}
		}

		public TStringW ModelTypeName
		{
			get
			{
				return modelTypeName;
			}
			set
			{
				modelTypeName = value;
			}
		}

		public TU16 ModelTypeNumber
		{
			get
			{
				return modelTypeNumber;
			}
			set
			{
				modelTypeNumber = value;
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

			if (obj.GetType() == typeof(InstrumentDisplayData))
			{
				InstrumentDisplayData other = (InstrumentDisplayData)obj;

				// The order of these checks only decides which mismatch ends the comparison first;
				// the result is the same either way.
				if (!instrumentSerialNumber.Equals(other.instrumentSerialNumber)) return false;
				if (!modelTypeName.Equals(other.modelTypeName)) return false;
				if (!modelTypeNumber.Equals(other.modelTypeNumber)) return false;

				return true;

			}
			return base.Equals(obj);
		}

		public static bool operator==( InstrumentDisplayData a, InstrumentDisplayData b )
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

		public static bool operator!=( InstrumentDisplayData a, InstrumentDisplayData b )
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
				// This order is the binary layout. It must match the UnPack sequence in
				// ParseBinaryStream, or the model name would be read from the serial number's
				// bytes.
				instrumentSerialNumber.ToBinaryStream(writer);
				modelTypeName.ToBinaryStream(writer);
				modelTypeNumber.ToBinaryStream(writer);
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
				Globals.UnPack(reader, out instrumentSerialNumber);
				Globals.UnPack(reader, out modelTypeName);
				Globals.UnPack(reader, out modelTypeNumber);
				// Reached only after all three fields unpack. If the name fails, the serial number
				// has already been replaced while the model number keeps its old value, and Parsed
				// is set to Failed.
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
