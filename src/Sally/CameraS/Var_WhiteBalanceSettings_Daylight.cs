/*
 * Holds one daylight white balance setting for each of five cameras, tele, meas, over, pano and
 * plum, as a single message with its own identifier, category and interface code. Either
 * constructor fills all five slots, and the properties replace them one at a time. ToBinaryStream
 * writes the slots back to back in that fixed order and ParseBinaryStream reads them in the same
 * order, so the two methods must change together. Equals compares slot by slot, and == and !=
 * route through it.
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
	internal class Var_WhiteBalanceSettings_Daylight : VariableType
	{
		
       
		/// <summary>
		/// Value returned by Variable_Id. The cloudy and light bulb classes share this layout,
		/// category and interface code and differ only in 6965 and 6966, so this number alone tells
		/// the lighting conditions apart.
		/// </summary>
		public const ushort VariableId = 6964;

	

		#region Constructors
		/// <summary>
		/// Gives every slot a fresh object, because Equals and ToBinaryStream call a method on each
		/// slot without checking for null.
		/// </summary>
		public Var_WhiteBalanceSettings_Daylight()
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
		public Var_WhiteBalanceSettings_Daylight(
		    WhiteBalanceModeSettings teleCameraSettings,
		    WhiteBalanceModeSettings measCameraSettings,
		    WhiteBalanceModeSettings overCameraSettings,
		    WhiteBalanceModeSettings panoCameraSettings,
		    WhiteBalanceModeSettings plumCameraSettings) : base()
		{
            //---------------------------------------

            this.teleCameraSettings = teleCameraSettings;
            // Stores the caller's objects as given, with no null check. All five must be non-null,
            // because Equals and ToBinaryStream call into every slot.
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
            // Category 0x0040 is shared by the three white balance classes; the geometry, plummet
            // and exposure classes report 0x0001.
            get { return 0x0040; }
		}

		public override byte Func_InterfaceId
		{
            get { return 0x1B; }
		}
		#endregion

		#region Overrides of Object -------------------------------------------
		/// <summary>
		/// A constant hash agrees with Equals for any slot values, even after a setter or
		/// ParseBinaryStream changes them.
		/// </summary>
		public override int GetHashCode() 
		{ 
			return 0;
		}

		//---------------------------------------
		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;

			// Only the exact runtime type is compared slot by slot; a derived instance goes to
			// base.Equals.
			if (obj.GetType() == typeof(Var_WhiteBalanceSettings_Daylight))
			{
				// Checks run in wire order and stop at the first mismatch. Two objects that differ
				// only in the plum slot pass four checks and fail the fifth.
				Var_WhiteBalanceSettings_Daylight var = (Var_WhiteBalanceSettings_Daylight)obj;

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

		public static bool operator ==(Var_WhiteBalanceSettings_Daylight a, Var_WhiteBalanceSettings_Daylight b)
		{
			// If both are null, return true.
			if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null))
				return true;
			
			// If one is null, but not both returns false.
			if (System.Object.ReferenceEquals(a, null))
				return false;
			
			// Reached only with a non-null a. A null b makes Equals return false at its first
			// check, so instance == null is false.
			return a.Equals(b);
		}
		
		public static bool operator !=(Var_WhiteBalanceSettings_Daylight a, Var_WhiteBalanceSettings_Daylight b)
		{ 
			return !(a == b);
		}
		#endregion

		#region Overrides of VariableType
		/// <summary>
		/// No length or separator is written between slots, so the reader finds each one by
		/// position alone.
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
				// Rethrows the same exception with its stack trace; slots already written stay in
				// the writer.
				throw;
			}
		}

		//---------------------------------------
		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			// Each UnPack writes straight into its field through out, so the object changes slot
			// by slot as the stream is consumed.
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

                // Complete is set only once all five reads have succeeded.
                this.Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				// Slots read before a failure already hold their new values and the rest keep
				// their old ones. Failed marks that mixed object before the exception goes on to
				// the caller.
				this.Parsed = ParsedStatus.Failed;
				throw;
			}

		}
		#endregion
	}
}
