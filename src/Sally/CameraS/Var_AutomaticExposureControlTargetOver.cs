/*
 * Carries the automatic exposure settings for the over camera as a message with identifier 6971,
 * category 0x0001 and interface code 0x1B. The class owns one settings field. Construction or the
 * property assigns it, ToBinaryStream emits it via the object's own writer, and ParseBinaryStream
 * overwrites it from the reader. Equals and == / != all come down to comparing that field.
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
	internal class Var_AutomaticExposureControlTargetOver : VariableType
	{
		
       
		/// <summary>
		/// Part of the consecutive range 6969 to 6973 shared by the five exposure classes; nothing
		/// else in their layout differs.
		/// </summary>
		public const ushort VariableId = 6971;

	

		#region Constructors
		/// <summary>
		/// The default object is required because the settings are called into directly by Equals
		/// and ToBinaryStream.
		/// </summary>
		public Var_AutomaticExposureControlTargetOver()
			: base()
		{
            //---------------------------------------

            settings = new AutomaticExposureControlSettings();
		}

		//---------------------------------------
		public Var_AutomaticExposureControlTargetOver(AutomaticExposureControlSettings settings) : base()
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
			// A constant hash stays consistent with Equals even when the settings are swapped
			// through the property.
			return 0;
		}

		//---------------------------------------
		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;

			// An exact type match is required, so the tele, meas, pano and plum variants do not
			// compare by settings here.
			if (obj.GetType() == typeof(Var_AutomaticExposureControlTargetOver))
			{
				Var_AutomaticExposureControlTargetOver var = (Var_AutomaticExposureControlTargetOver)obj;

                //---------------------------------------
                if(!settings.Equals(var.settings))
                    return false;

                return true;
			}

			return base.Equals(obj);
		}

		public static bool operator ==(Var_AutomaticExposureControlTargetOver a, Var_AutomaticExposureControlTargetOver b)
		{
			// If both are null, return true.
			if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null))
				return true;
			
			// If one is null, but not both returns false.
			if (System.Object.ReferenceEquals(a, null))
				return false;
			
			// a cannot be null at this point; a null b is rejected inside Equals.
			return a.Equals(b);
		}
		
		public static bool operator !=(Var_AutomaticExposureControlTargetOver a, Var_AutomaticExposureControlTargetOver b)
		{ 
			return !(a == b);
		}
		#endregion

		#region Overrides of VariableType
		/// <summary>
		/// The settings object alone makes up the body, so the byte layout is defined by its
		/// writer.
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

                // Only set once UnPack has returned.
                this.Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				// Failure marks the object Failed and rethrows the original exception.
				this.Parsed = ParsedStatus.Failed;
				throw;
			}

		}
		#endregion
	}
}
