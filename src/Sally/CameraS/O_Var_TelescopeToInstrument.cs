/*
 * Carries an array of TransformParams as device variable 6921, with category 0x0001 and interface
 * 0x1B, and reads and writes it in binary. Its layout, category and interface match the
 * camera-to-telescope record, so among its own members only Variable_Id tells the two apart.
 * Writes and reads go through the one private field in the same order, and Parsed reports the
 * result of the last read.
 */
using System;
using System.IO;

using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraS
{
    /// <summary>
    /// Each compiled use raises an obsolete warning. Because the class is internal, only this
    /// assembly can reference it.
    /// </summary>
    [Obsolete]
	[Variable]
	internal class O_Var_TelescopeToInstrument : VariableType
	{
		public O_Var_TelescopeToInstrument()
		{
			transformParams = new TArray<TransformParams>();
		}
		
		public O_Var_TelescopeToInstrument(TArray<TransformParams> transformParams)
		{
			this.transformParams = transformParams;
		}
		
		//Properties
		
		
		public TransformParams[] TransformParams
		{
			get
			{
					return transformParams;
			}
			set
			{
					transformParams = value;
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
            if (obj.GetType() == typeof(O_Var_TelescopeToInstrument))
            {
                // The GetType test above guarantees that this cast succeeds.
                O_Var_TelescopeToInstrument p = (O_Var_TelescopeToInstrument)obj;
                // Return true if the fields match:
                   if (!(transformParams.Equals(p.transformParams))) return false;
                // Reached only when the array comparison found no difference.
                return true;
            }
            return base.Equals(obj);
        }

        /// <summary>
        /// Two null references compare equal here, while null against an instance is false, which
        /// matches Equals rejecting null.
        /// </summary>
        public static bool operator ==(O_Var_TelescopeToInstrument a, O_Var_TelescopeToInstrument b)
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

        public static bool operator !=(O_Var_TelescopeToInstrument a, O_Var_TelescopeToInstrument b)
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
		    transformParams.ToBinaryStream(writer);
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
		    Globals.UnPack<TArray<TransformParams>>(reader, out transformParams);
		Parsed = ParsedStatus.Complete;
			}
			catch(Exception)
			{
				// Any exception from UnPack marks the record Failed before the bare throw passes
				// it on with its original stack trace.
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
		
		//Tarrays
		private TArray<TransformParams> transformParams;
		public const UInt16 VariableId = 6921;
	}
}
