/*
 * Holds one cloudy-light white balance setting for each of the tele, meas, over, pano and plum
 * cameras as a single message. The constructors fill all five slots and the properties swap them
 * individually. Serialization is positional: ToBinaryStream emits the five slots in a fixed order
 * and ParseBinaryStream consumes them in that same order, so any reordering must be made in both.
 * Equality is slot by slot, and the operators delegate to Equals.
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
	internal class Var_WhiteBalanceSettings_Cloudy : VariableType
	{
		
       
		/// <summary>
		/// Returned by Variable_Id. It sits between the daylight class's 6964 and the light bulb
		/// class's 6966, which have identical layout and codes, so this value is what marks the
		/// cloudy variant.
		/// </summary>
		public const ushort VariableId = 6965;

	

		#region Constructors
		/// <summary>
		/// Each slot gets its own new object so that the later calls into every slot in Equals and
		/// ToBinaryStream have something to act on.
		/// </summary>
		public Var_WhiteBalanceSettings_Cloudy()
			: base()
		{
            //---------------------------------------

            teleCameraSettings = new WhiteBalanceModeSettings();
            measCameraSettings = new WhiteBalanceModeSettings();
            overCameraSettings = new WhiteBalanceModeSettings();
            panoCameraSettings = new WhiteBalanceModeSettings();
            plumCameraSettings = new WhiteBalanceModeSettings();
		}

		//---------------------------------------
		public Var_WhiteBalanceSettings_Cloudy(
		    WhiteBalanceModeSettings teleCameraSettings,
		    WhiteBalanceModeSettings measCameraSettings,
		    WhiteBalanceModeSettings overCameraSettings,
		    WhiteBalanceModeSettings panoCameraSettings,
		    WhiteBalanceModeSettings plumCameraSettings) : base()
		{
            //---------------------------------------

            this.teleCameraSettings = teleCameraSettings;
            // Takes the arguments as they are, without copying or checking them. Passing null for
            // any slot breaks the precondition that Equals and ToBinaryStream rely on.
            this.measCameraSettings = measCameraSettings;
            this.overCameraSettings = overCameraSettings;
            this.panoCameraSettings = panoCameraSettings;
            this.plumCameraSettings = plumCameraSettings;
		}
		#endregion

		#region Public Properties
        //---------------------------------------
        WhiteBalanceModeSettings teleCameraSettings;
        public WhiteBalanceModeSettings TeleCameraSettings
        {
            get { return teleCameraSettings; }
            set
            {
                teleCameraSettings = value;
            }
        }

        //---------------------------------------
        WhiteBalanceModeSettings measCameraSettings;
        public WhiteBalanceModeSettings MeasCameraSettings
        {
            get { return measCameraSettings; }
            set
            {
                measCameraSettings = value;
            }
        }

        //---------------------------------------
        WhiteBalanceModeSettings overCameraSettings;
        public WhiteBalanceModeSettings OverCameraSettings
        {
            get { return overCameraSettings; }
            set
            {
                overCameraSettings = value;
            }
        }

        //---------------------------------------
        WhiteBalanceModeSettings panoCameraSettings;
        public WhiteBalanceModeSettings PanoCameraSettings
        {
            get { return panoCameraSettings; }
            set
            {
                panoCameraSettings = value;
            }
        }

        //---------------------------------------
        WhiteBalanceModeSettings plumCameraSettings;
        public WhiteBalanceModeSettings PlumCameraSettings
        {
            get { return plumCameraSettings; }
            set
            {
                plumCameraSettings = value;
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
            // Same category, 0x0040, as the daylight and light bulb classes, and different from
            // the 0x0001 used by the other camera classes.
            get { return 0x0040; }
		}

		public override byte Func_InterfaceId
		{
            get { return 0x1B; }
		}
		#endregion

		#region Overrides of Object -------------------------------------------
		public override int GetHashCode() 
		{ 
			// Returning one fixed value keeps the hash consistent with Equals no matter how the
			// settable slots change later.
			return 0;
		}

		//---------------------------------------
		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;

			// Requires the exact runtime type; subclasses and other types skip the slot comparison
			// and go to base.Equals.
			if (obj.GetType() == typeof(Var_WhiteBalanceSettings_Cloudy))
			{
				// Compares in the same order the slots are serialized and returns false on the
				// first difference. For example, a mismatch in tele returns at once without
				// touching the other four.
				Var_WhiteBalanceSettings_Cloudy var = (Var_WhiteBalanceSettings_Cloudy)obj;

                //---------------------------------------
                if(!teleCameraSettings.Equals(var.teleCameraSettings))
                    return false;

                //---------------------------------------
                if(!measCameraSettings.Equals(var.measCameraSettings))
                    return false;

                //---------------------------------------
                if(!overCameraSettings.Equals(var.overCameraSettings))
                    return false;

                //---------------------------------------
                if(!panoCameraSettings.Equals(var.panoCameraSettings))
                    return false;

                //---------------------------------------
                if(!plumCameraSettings.Equals(var.plumCameraSettings))
                    return false;

                return true;
			}

			return base.Equals(obj);
		}

		public static bool operator ==(Var_WhiteBalanceSettings_Cloudy a, Var_WhiteBalanceSettings_Cloudy b)
		{
			// If both are null, return true.
			if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null))
				return true;
			
			// If one is null, but not both returns false.
			if (System.Object.ReferenceEquals(a, null))
				return false;
			
			// Only a non-null a gets here; with a null b, Equals hits its null check and returns
			// false.
			return a.Equals(b);
		}
		
		public static bool operator !=(Var_WhiteBalanceSettings_Cloudy a, Var_WhiteBalanceSettings_Cloudy b)
		{ 
			// Defined as the negation of ==, so the two operators agree on every pair, nulls
			// included.
			return !(a == b);
		}
		#endregion

		#region Overrides of VariableType
		/// <summary>
		/// The five slots go out back to back with nothing in between, so the order here is the
		/// wire format.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
                //---------------------------------------
                teleCameraSettings.ToBinaryStream(writer);
                //---------------------------------------
                measCameraSettings.ToBinaryStream(writer);
                //---------------------------------------
                overCameraSettings.ToBinaryStream(writer);
                //---------------------------------------
                panoCameraSettings.ToBinaryStream(writer);
                //---------------------------------------
                plumCameraSettings.ToBinaryStream(writer);
            }
			catch (Exception)
			{
				throw;
			}
		}

		//---------------------------------------
		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			// Mirrors ToBinaryStream slot for slot. Each out argument fills the field directly, so
			// the instance is updated while reading proceeds.
			try
			{
                //---------------------------------------
                reader.UnPack(out teleCameraSettings);

                //---------------------------------------
                reader.UnPack(out measCameraSettings);

                //---------------------------------------
                reader.UnPack(out overCameraSettings);

                //---------------------------------------
                reader.UnPack(out panoCameraSettings);

                //---------------------------------------
                reader.UnPack(out plumCameraSettings);

                // Reached only if every UnPack returned normally.
                this.Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				// Slots unpacked before the exception keep the new data and later ones keep the
				// old, so the status is set to Failed and the exception is rethrown unchanged.
				this.Parsed = ParsedStatus.Failed;
				throw;
			}

		}
		#endregion
	}
}
