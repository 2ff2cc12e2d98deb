/*
 * Carries the automatic exposure settings for the plum camera as a message with identifier 6973,
 * category 0x0001 and interface code 0x1B. One settings field is the whole state. Constructors and
 * the property assign it, ToBinaryStream writes it with the object's own writer, and
 * ParseBinaryStream replaces it with what UnPack reads. Equality and the operators compare only
 * the wrapped settings.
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
	internal class Var_AutomaticExposureControlTargetPlum : VariableType
	{
		
       
		/// <summary>
		/// Last of the consecutive identifiers 6969 to 6973 used by the five exposure classes, and
		/// the only value setting this one apart.
		/// </summary>
		public const ushort VariableId = 6973;

	

		#region Constructors
		/// <summary>
		/// The settings need a real object from the start, because Equals and ToBinaryStream call
		/// into it directly.
		/// </summary>
		public Var_AutomaticExposureControlTargetPlum()
			: base()
		{
            //---------------------------------------

            settings = new AutomaticExposureControlSettings();
		}

		//---------------------------------------
		public Var_AutomaticExposureControlTargetPlum(AutomaticExposureControlSettings settings) : base()
		{
            //---------------------------------------

            this.settings = settings;
		}
		#endregion

		#region Public Properties
        //---------------------------------------
        AutomaticExposureControlSettings settings;
        public AutomaticExposureControlSettings Settings
        {
            get { return settings; }
            set
            {
                // Swaps the wrapped object; later writes and comparisons use the new one.
                settings = value;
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

			// Only this exact type compares by settings, so another camera's exposure message with
			// equal settings does not take this branch.
			if (obj.GetType() == typeof(Var_AutomaticExposureControlTargetPlum))
			{
				Var_AutomaticExposureControlTargetPlum var = (Var_AutomaticExposureControlTargetPlum)obj;

                //---------------------------------------
                if(!settings.Equals(var.settings))
                    return false;

                return true;
			}

			return base.Equals(obj);
		}

		public static bool operator ==(Var_AutomaticExposureControlTargetPlum a, Var_AutomaticExposureControlTargetPlum b)
		{
			// If both are null, return true.
			if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null))
				return true;
			
			// If one is null, but not both returns false.
			if (System.Object.ReferenceEquals(a, null))
				return false;
			
			// a is non-null here, and a null b returns false from the null check in Equals.
			return a.Equals(b);
		}
		
		public static bool operator !=(Var_AutomaticExposureControlTargetPlum a, Var_AutomaticExposureControlTargetPlum b)
		{ 
			return !(a == b);
		}
		#endregion

		#region Overrides of VariableType
		/// <summary>
		/// Nothing but the settings object is written, so the body layout is that object's own.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
                //---------------------------------------
                settings.ToBinaryStream(writer);
            }
			catch (Exception)
			{
				throw;
			}
		}

		//---------------------------------------
		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
                //---------------------------------------
                reader.UnPack(out settings);

                // Set only when UnPack has completed.
                this.Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				// A read error leaves the status Failed and propagates the same exception.
				this.Parsed = ParsedStatus.Failed;
				throw;
			}

		}
		#endregion
	}
}
