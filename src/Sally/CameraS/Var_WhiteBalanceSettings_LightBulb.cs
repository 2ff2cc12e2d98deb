/*
 * Holds the light bulb white balance setting of each of the five cameras, tele, meas, over, pano
 * and plum, in one message with an identifier, category and interface code. Construction fills all
 * five slots, and each property gets or replaces one slot. ToBinaryStream writes the slots one
 * after another and ParseBinaryStream reads them in the same sequence, so the two orders must stay
 * identical. Equals checks every slot, and the equality operators are built on it.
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
	internal class Var_WhiteBalanceSettings_LightBulb : VariableType
	{
		
       
		/// <summary>
		/// Variable_Id returns this. The daylight and cloudy classes use 6964 and 6965 with the
		/// same layout, category and interface code, so this number is the only difference among
		/// the three.
		/// </summary>
		public const ushort VariableId = 6966;

	

		#region Constructors
		/// <summary>
		/// Creates a separate object for each slot, because Equals and ToBinaryStream invoke
		/// methods on all five without a null test.
		/// </summary>
		public Var_WhiteBalanceSettings_LightBulb()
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
		public Var_WhiteBalanceSettings_LightBulb(
		    WhiteBalanceModeSettings teleCameraSettings,
		    WhiteBalanceModeSettings measCameraSettings,
		    WhiteBalanceModeSettings overCameraSettings,
		    WhiteBalanceModeSettings panoCameraSettings,
		    WhiteBalanceModeSettings plumCameraSettings) : base()
		{
            //---------------------------------------

            this.teleCameraSettings = teleCameraSettings;
            // Assigns the given objects directly. Each must be non-null, since every slot is later
            // called into by Equals and ToBinaryStream.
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
            // 0x0040 groups the three white balance classes; the geometry, plummet and exposure
            // classes use 0x0001.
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
			// A fixed hash satisfies the rule that equal objects hash alike for any slot contents,
			// even ones changed after construction.
			return 0;
		}

		//---------------------------------------
		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;

			// The exact type must match. A derived class instance is not compared slot by slot
			// here but goes to base.Equals.
			if (obj.GetType() == typeof(Var_WhiteBalanceSettings_LightBulb))
			{
				// Slot checks follow the serialization order and exit on the first mismatch.
				// Objects equal in tele, meas and over but not in pano stop at the fourth check.
				Var_WhiteBalanceSettings_LightBulb var = (Var_WhiteBalanceSettings_LightBulb)obj;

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

		public static bool operator ==(Var_WhiteBalanceSettings_LightBulb a, Var_WhiteBalanceSettings_LightBulb b)
		{
			// If both are null, return true.
			if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null))
				return true;
			
			// If one is null, but not both returns false.
			if (System.Object.ReferenceEquals(a, null))
				return false;
			
			// Only reached with a non-null a. If b is null, Equals returns false from its null
			// check.
			return a.Equals(b);
		}
		
		public static bool operator !=(Var_WhiteBalanceSettings_LightBulb a, Var_WhiteBalanceSettings_LightBulb b)
		{ 
			return !(a == b);
		}
		#endregion

		#region Overrides of VariableType
		/// <summary>
		/// Writes the slots contiguously with no count or marker, so the reader relies on the fixed
		/// order alone.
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
				// A bare throw passes the original exception up with its stack trace; bytes
				// already written are left in the writer.
				throw;
			}
		}

		//---------------------------------------
		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			// Reads in the exact order that ToBinaryStream writes. Through out, each read
			// overwrites its field immediately.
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

                // Set only after the last slot has been read successfully.
                this.Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				// If a read throws, earlier slots already carry the new values and later ones the
				// old, so the object is marked Failed and the exception is rethrown.
				this.Parsed = ParsedStatus.Failed;
				throw;
			}

		}
		#endregion
	}
}
