/*
 * Holds a column and row pair of TU16 values as device variable 6928, with category 0x0001 and
 * interface 0x1B, and writes and reads them in binary. ToBinaryStream writes column then row, and
 * ParseBinaryStream reads them in the same order, so changing one order without the other swaps
 * the coordinates. Equality needs both values to match, and Parsed reports how the last read
 * ended.
 */
using System;
using System.IO;

using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraS
{
	/// <summary>
	/// Not marked obsolete, unlike most of the records beside it.
	/// </summary>
	[Variable]
	internal class Var_PlummetRotationCenterVga : VariableType
	{
		/// <summary>
		/// A default instance starts at column 320, row 240, until a parse or the setters replace
		/// those values.
		/// </summary>
		public Var_PlummetRotationCenterVga()
		{
			column = new TU16(320);
			row = new TU16(240);
		}
		
		/// <summary>
		/// Takes column first and row second, the same order the stream uses.
		/// </summary>
		public Var_PlummetRotationCenterVga(TU16 column,TU16 row)
		{
			this.column = column;
			this.row = row;
		}
		
		//Properties
		
		
		public TU16 Column
		{
			get
			{
					return column;
			}
			set
			{
					column = value;
			}
		
		}
		
		
		public TU16 Row
		{
			get
			{
					return row;
			}
			set
			{
					row = value;
			}
		
		}
		

        public override UInt16 Variable_Id
		{
			get
			{
				return VariableId;
			}
		}
		
		//Overrides
		/*!
			\brief See Brimeto.Types.Devices.VariableType
		*/
		public override UInt16 Category
		{
			get
			{
				return 0x0001;
			}
		}
		
		/*!
			\brief See Brimeto.Types.Devices.VariableType
		*/
		public override byte Func_InterfaceId
		{
			get
			{
				return 0x1B;
			}
		}

        public override Int32 GetHashCode()
        {
            return 0;
        }

        public override bool Equals(System.Object obj)
        {
            // If parameter is null return false.
            if (obj == null)
            {
                return false;
            }

            // If parameter is of this type, compare the fields.
            if (obj.GetType() == typeof(Var_PlummetRotationCenterVga))
            {
                Var_PlummetRotationCenterVga p = (Var_PlummetRotationCenterVga)obj;
                // Return true if the fields match:
                   if (!(column.Equals(p.column))) return false;
                   // Reached only if the columns match; a row mismatch then returns false.
                   if (!(row.Equals(p.row))) return false;
                return true;
            }
            return base.Equals(obj);
        }

        public static bool operator ==(Var_PlummetRotationCenterVga a, Var_PlummetRotationCenterVga b)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(a, b))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            // Return true if the fields match:
            return a.Equals(b);
        }

        public static bool operator !=(Var_PlummetRotationCenterVga a, Var_PlummetRotationCenterVga b)
        {
            return !(a == b);
        }
        		
		/*!
		\brief See  Brimeto.Types.Devices.VariableType
		*/
		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
		    column.ToBinaryStream(writer);
		    // Row must follow column here to match the read order below.
		    row.ToBinaryStream(writer);
			}
			catch(Exception)
			{
				throw;
			}
		}
		
		/*!
		\brief See Brimeto.Types.Devices.VariableType
		*/
		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
		    Globals.UnPack<TU16>(reader, out column);
		    // If reading the row throws, the column already read stays in its field and Parsed
		    // becomes Failed.
		    Globals.UnPack<TU16>(reader, out row);
		Parsed = ParsedStatus.Complete;
			}
			catch(Exception)
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
		
		//Variables
		private TU16 column;
		public const UInt16 VariableId = 6928;
		/// <summary>
		/// The second coordinate; it follows column in the constructor, the stream and the
		/// comparison.
		/// </summary>
		private TU16 row;
	}
}
