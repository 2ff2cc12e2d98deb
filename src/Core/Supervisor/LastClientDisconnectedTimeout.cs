/*
 * Stores one TU16 timeout, defaulting to 300, as a supervisor variable marked obsolete.
 * Construction sets the value, the property exposes it and Equals compares it. The write and parse
 * methods emit and consume that value alone, so both ends of the link must agree on this
 * single-value layout.
 */
using System; 
using System.Linq; 
using System.IO; 
using Brimeto.Types.Devices;
using Brimeto.Types;

namespace Brimeto.Core.Supervisor 
{
	[Obsolete()]
	[Variable()]
	internal class LastClientDisconnectedTimeout : VariableType
	{

		private TU16 timeoutValue;
		/// <summary>
		/// The version of the Variable
		/// </summary>
		public const ushort VariableId = 65283;

		/// <summary>
		/// Default Constructor 
		/// </summary>
		public LastClientDisconnectedTimeout()
		{
			// 300 is what a default-constructed record reports and writes until a caller sets
			// TimeoutValue or uses the other constructor.
			timeoutValue = new TU16(300);
		}

		/// <summary>
		/// Constructor 
		/// </summary>
		public LastClientDisconnectedTimeout( TU16 timeoutValue )
		{
			this.timeoutValue = timeoutValue;
		}

		public TU16 TimeoutValue
		{
			get
			{
				return timeoutValue;
			}
			set
			{
				timeoutValue = value;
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


		/// <summary>
		/// A constant hash keeps any two records that Equals calls equal in the same bucket,
		/// whatever their timeout.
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

			if (obj.GetType() == typeof(LastClientDisconnectedTimeout))
			{
				LastClientDisconnectedTimeout other = (LastClientDisconnectedTimeout)obj;

				if (!timeoutValue.Equals(other.timeoutValue)) return false;

				return true;

			}
			return base.Equals(obj);
		}

		/// <summary>
		/// null == null is true and null == x is false. x == null reaches Equals, which returns
		/// false for a null argument.
		/// </summary>
		public static bool operator==( LastClientDisconnectedTimeout a, LastClientDisconnectedTimeout b )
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

		public static bool operator!=( LastClientDisconnectedTimeout a, LastClientDisconnectedTimeout b )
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
				// Any exception from writing propagates unchanged; unlike parsing, a failed write
				// leaves Parsed untouched.
				timeoutValue.ToBinaryStream(writer);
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
				Globals.UnPack(reader, out timeoutValue);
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
