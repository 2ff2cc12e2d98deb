/*
 * Wraps the automatic exposure settings of the meas camera in a message with identifier 6970,
 * category 0x0001 and interface code 0x1B. A single settings field is the entire state. It is set
 * by the constructors or the property, written by ToBinaryStream through the object's own writer,
 * and replaced by ParseBinaryStream from the stream. Equality and the operators reduce to
 * comparing that one field.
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
	internal class Var_AutomaticExposureControlTargetMeas : VariableType
	{
		
       
		/// <summary>
		/// One of five consecutive identifiers, 6969 to 6973, for the per-camera exposure classes.
		/// Here it is the only value that separates this class from the others.
		/// </summary>
		public const ushort VariableId = 6970;

	

		#region Constructors
		/// <summary>
		/// Creates a settings object up front, since Equals and ToBinaryStream invoke it without a
		/// null check.
		/// </summary>
		public Var_AutomaticExposureControlTargetMeas()
			: base()
		{
            //---------------------------------------

            settings = new AutomaticExposureControlSettings();
		}

		//---------------------------------------
		public Var_AutomaticExposureControlTargetMeas(AutomaticExposureControlSettings settings) : base()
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
                // Replaces the wrapped object; the next ToBinaryStream writes whatever this holds.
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

			// Requires the exact type, so an exposure message for another camera never reaches the
			// settings comparison.
			if (obj.GetType() == typeof(Var_AutomaticExposureControlTargetMeas))
			{
				Var_AutomaticExposureControlTargetMeas var = (Var_AutomaticExposureControlTargetMeas)obj;

                //---------------------------------------
                if(!settings.Equals(var.settings))
                    return false;

                return true;
			}

			return base.Equals(obj);
		}

		public static bool operator ==(Var_AutomaticExposureControlTargetMeas a, Var_AutomaticExposureControlTargetMeas b)
		{
			// If both are null, return true.
			if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null))
				return true;
			
			// If one is null, but not both returns false.
			if (System.Object.ReferenceEquals(a, null))
				return false;
			
			// Only a non-null a gets here; Equals returns false when b is null.
			return a.Equals(b);
		}
		
		public static bool operator !=(Var_AutomaticExposureControlTargetMeas a, Var_AutomaticExposureControlTargetMeas b)
		{ 
			return !(a == b);
		}
		#endregion

		#region Overrides of VariableType
		/// <summary>
		/// Writes nothing but the settings object, so the body layout is entirely that object's.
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

                // Reached only if UnPack completed.
                this.Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				// On a read error the status becomes Failed and the exception is passed on
				// unchanged.
				this.Parsed = ParsedStatus.Failed;
				throw;
			}

		}
		#endregion
	}
}
