/*
 * Wraps one automatic exposure settings object for the tele camera as a message with identifier
 * 6969, category 0x0001 and interface code 0x1B. The settings object is the only state.
 * Constructors and the property set it, ToBinaryStream writes it through its own writer, and
 * ParseBinaryStream replaces it with what UnPack reads. Equals and the operators compare the
 * wrapped settings.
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
	internal class Var_AutomaticExposureControlTargetTele : VariableType
	{
		
       
		/// <summary>
		/// Identifiers 6969 to 6973 belong to the tele, meas, over, pano and plum exposure classes,
		/// which otherwise share layout and codes.
		/// </summary>
		public const ushort VariableId = 6969;

	

		#region Constructors
		/// <summary>
		/// A fresh settings object is needed because Equals and ToBinaryStream call into it
		/// directly.
		/// </summary>
		public Var_AutomaticExposureControlTargetTele()
			: base()
		{
            //---------------------------------------

            settings = new AutomaticExposureControlSettings();
		}

		//---------------------------------------
		public Var_AutomaticExposureControlTargetTele(AutomaticExposureControlSettings settings) : base()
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

			// Only the exact type is compared by settings. The meas, over, pano and plum classes
			// do not take this branch even with equal settings, since GetType differs.
			if (obj.GetType() == typeof(Var_AutomaticExposureControlTargetTele))
			{
				Var_AutomaticExposureControlTargetTele var = (Var_AutomaticExposureControlTargetTele)obj;

                //---------------------------------------
                if(!settings.Equals(var.settings))
                    return false;

                return true;
			}

			return base.Equals(obj);
		}

		public static bool operator ==(Var_AutomaticExposureControlTargetTele a, Var_AutomaticExposureControlTargetTele b)
		{
			// If both are null, return true.
			if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null))
				return true;
			
			// If one is null, but not both returns false.
			if (System.Object.ReferenceEquals(a, null))
				return false;
			
			// a is non-null here; a null b is caught by the null check in Equals and yields false.
			return a.Equals(b);
		}
		
		public static bool operator !=(Var_AutomaticExposureControlTargetTele a, Var_AutomaticExposureControlTargetTele b)
		{ 
			return !(a == b);
		}
		#endregion

		#region Overrides of VariableType
		/// <summary>
		/// The message body is only the settings object, so its size is whatever that object
		/// writes.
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

                // Set only after UnPack returns without throwing.
                this.Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				// A failed read marks the object Failed, then rethrows with the original stack
				// trace.
				this.Parsed = ParsedStatus.Failed;
				throw;
			}

		}
		#endregion
	}
}
