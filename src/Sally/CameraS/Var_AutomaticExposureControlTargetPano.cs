/*
 * Carries the automatic exposure settings for the pano camera as a message with identifier 6972,
 * category 0x0001 and interface code 0x1B. All state is one settings field. It is set at
 * construction or through the property, serialized by ToBinaryStream with the object's own writer,
 * and replaced by ParseBinaryStream from the stream. The equality members compare only that field.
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
	internal class Var_AutomaticExposureControlTargetPano : VariableType
	{
		
       
		/// <summary>
		/// Fourth of the identifiers 6969 to 6973 used by the per-camera exposure classes, which
		/// otherwise share everything.
		/// </summary>
		public const ushort VariableId = 6972;

	

		#region Constructors
		/// <summary>
		/// Starting with a real object lets Equals and ToBinaryStream call into the settings
		/// without a null check.
		/// </summary>
		public Var_AutomaticExposureControlTargetPano()
			: base()
		{
            //---------------------------------------

            settings = new AutomaticExposureControlSettings();
		}

		//---------------------------------------
		public Var_AutomaticExposureControlTargetPano(AutomaticExposureControlSettings settings) : base()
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

			// Only the exact type takes the settings comparison; the other cameras' exposure
			// classes fall through to base.Equals.
			if (obj.GetType() == typeof(Var_AutomaticExposureControlTargetPano))
			{
				Var_AutomaticExposureControlTargetPano var = (Var_AutomaticExposureControlTargetPano)obj;

                //---------------------------------------
                if(!settings.Equals(var.settings))
                    return false;

                return true;
			}

			return base.Equals(obj);
		}

		public static bool operator ==(Var_AutomaticExposureControlTargetPano a, Var_AutomaticExposureControlTargetPano b)
		{
			// If both are null, return true.
			if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null))
				return true;
			
			// If one is null, but not both returns false.
			if (System.Object.ReferenceEquals(a, null))
				return false;
			
			// Both-null and a-null cases are already handled, so a is non-null and Equals handles
			// a null b.
			return a.Equals(b);
		}
		
		public static bool operator !=(Var_AutomaticExposureControlTargetPano a, Var_AutomaticExposureControlTargetPano b)
		{ 
			// The negation of ==, so the two operators agree on every pair.
			return !(a == b);
		}
		#endregion

		#region Overrides of VariableType
		/// <summary>
		/// The body is just the settings object, laid out by its own writer.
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

                // Reached only when UnPack did not throw.
                this.Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				// Marks the parse Failed and rethrows with the original stack trace.
				this.Parsed = ParsedStatus.Failed;
				throw;
			}

		}
		#endregion
	}
}
