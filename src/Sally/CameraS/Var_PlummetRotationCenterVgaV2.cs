/*
 * Holds a column and row pair for the plummet camera as one message with identifier 6968, category
 * 0x0001 and interface code 0x1B. The default constructor sets the pair to the centre of a 640 by
 * 480 frame; the other constructor and the properties replace either value. ToBinaryStream writes
 * column then row, ParseBinaryStream reads them back in that order, and Equals compares both.
 */
using System;
using System.IO;

using Brimeto;
using Brimeto.Types;
using Brimeto.Types.Devices;


namespace Brimeto.Sally.CameraS
{
	//-------------------------------------------------------------------------
	[Variable]
	internal class Var_PlummetRotationCenterVgaV2 : VariableType
	{
		
       
		public const ushort VariableId = 6968;

	

		#region Constructors
		/// <summary>
		/// The defaults are half the VGA frame size: 640 / 2 = 320 for the column and 480 / 2 = 240
		/// for the row.
		/// </summary>
		public Var_PlummetRotationCenterVgaV2()
			: base()
		{
            //---------------------------------------

            column = new TU16(320);
            row = new TU16(240);
		}

		//---------------------------------------
		public Var_PlummetRotationCenterVgaV2(TU16 column, TU16 row) : base()
		{
            //---------------------------------------

            this.column = column;
            // Stores both values as given, with no range check against the frame size.
            this.row = row;
		}
		#endregion

		#region Public Properties
        //---------------------------------------
        TU16 column;
        public TU16 Column
        {
            get { return column; }
            set
            {
                column = value;
            }
        }

        //---------------------------------------
        TU16 row;
        public TU16 Row
        {
            get { return row; }
            set
            {
                row = value;
            }
        }

        #endregion

		#region Overrides of Variable
		public override ushort Variable_Id
		{
			get { return VariableId; }
		}

		//---------------------------------------
		public override ushort Category
		{
            // Same category, 0x0001, as the geometry and exposure classes.
            get { return 0x0001; }
		}

		public override byte Func_InterfaceId
		{
            get { return 0x1B; }
		}
		#endregion

		#region Overrides of Object -------------------------------------------
		public override int GetHashCode() 
		{ 
			return 0;
		}

		//---------------------------------------
		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;

			if (obj.GetType() == typeof(Var_PlummetRotationCenterVgaV2))
			{
				// Column is checked before row and the first difference returns false. For
				// example, (320, 240) against (320, 241) passes the column check and fails on the
				// row.
				Var_PlummetRotationCenterVgaV2 var = (Var_PlummetRotationCenterVgaV2)obj;

                //---------------------------------------
                if(!column.Equals(var.column))
                    return false;

                //---------------------------------------
                if(!row.Equals(var.row))
                    return false;

                return true;
			}

			return base.Equals(obj);
		}

		public static bool operator ==(Var_PlummetRotationCenterVgaV2 a, Var_PlummetRotationCenterVgaV2 b)
		{
			// If both are null, return true.
			if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null))
				return true;
			
			// If one is null, but not both returns false.
			if (System.Object.ReferenceEquals(a, null))
				return false;
			
			return a.Equals(b);
		}
		
		public static bool operator !=(Var_PlummetRotationCenterVgaV2 a, Var_PlummetRotationCenterVgaV2 b)
		{ 
			return !(a == b);
		}
		#endregion

		#region Overrides of VariableType
		/// <summary>
		/// Column goes first and row second with nothing between them, so swapping these lines
		/// would swap the two values for any reader.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
                //---------------------------------------
                column.ToBinaryStream(writer);

                //---------------------------------------
                row.ToBinaryStream(writer);
            }
			catch (Exception)
			{
				throw;
			}
		}

		//---------------------------------------
		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			// Reads column then row to mirror ToBinaryStream. If the row read throws, column
			// already holds its new value.
			try
			{
                //---------------------------------------
                reader.UnPack(out column);

                //---------------------------------------
                reader.UnPack(out row);

                this.Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				// Failed is recorded before the exception continues to the caller.
				this.Parsed = ParsedStatus.Failed;
				throw;
			}

		}
		#endregion
	}
}
