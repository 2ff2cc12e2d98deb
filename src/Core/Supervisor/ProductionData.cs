/*
 * Holds a production number and a prototype flag as one supervisor variable. Both fields start as
 * fresh empty instances and are compared in Equals. They are written and parsed in the same order,
 * number then flag, which forms the binary layout the other side must match.
 */
using System; 
using System.Linq; 
using System.IO; 
using Brimeto.Types.Devices;
using Brimeto.Types;

namespace Brimeto.Core.Supervisor 
{
	[Variable()]
	internal class ProductionData : VariableType
	{

		/// <summary>
		/// Narrow TStringA text, the same string type the firmware records use, rather than the
		/// TStringW of the display records.
		/// </summary>
		private TStringA productionNumber;
		private TBool prototypeInstrument;
		public const ushort VariableId = 65288;

		/// <summary>
		/// Default Constructor 
		/// </summary>
		public ProductionData()
		{
			productionNumber = new TStringA();
			prototypeInstrument = new TBool();
		}

		/// <summary>
		/// Constructor 
		/// </summary>
		public ProductionData( TStringA productionNumber,TBool prototypeInstrument )
		{
			this.productionNumber = productionNumber;
			// Both references are kept as passed; a null for either is only noticed when Equals or
			// ToBinaryStream touches it.
			this.prototypeInstrument = prototypeInstrument;
		}

		/// <summary>
		/// Production Number
		/// </summary>
		public TStringA ProductionNumber
		{
			get
			{
				return productionNumber;
			}
			set
			{
				productionNumber = value;
			}
		}

		/// <summary>
		/// Prototype Instrument
		/// </summary>
		public TBool PrototypeInstrument
		{
			get
			{
				return prototypeInstrument;
			}
			set
			{
				prototypeInstrument = value;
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

			if (obj.GetType() == typeof(ProductionData))
			{
				ProductionData other = (ProductionData)obj;

				// A record equals another only when both the number and the prototype flag match;
				// the number is checked first.
				if (!productionNumber.Equals(other.productionNumber)) return false;
				if (!prototypeInstrument.Equals(other.prototypeInstrument)) return false;

				return true;

			}
			return base.Equals(obj);
		}

		public static bool operator==( ProductionData a, ProductionData b )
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

		public static bool operator!=( ProductionData a, ProductionData b )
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
				// Number before flag; swapping these lines without swapping the UnPack calls would
				// misread both fields.
				productionNumber.ToBinaryStream(writer);
				prototypeInstrument.ToBinaryStream(writer);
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
				Globals.UnPack(reader, out productionNumber);
				Globals.UnPack(reader, out prototypeInstrument);
				Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				// The record is marked Failed even when the production number was read and only
				// the flag failed; the exception still reaches the caller.
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
}
