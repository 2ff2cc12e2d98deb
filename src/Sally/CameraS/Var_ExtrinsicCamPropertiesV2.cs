/*
 * Carries a list of camera mounting geometry records as one message with identifier 6967, category
 * 0x0001 and interface code 0x1B. The whole list lives in a single TArray field. The property
 * converts it to and from a plain array, ToBinaryStream hands it to the TArray's own writer, and
 * ParseBinaryStream replaces it with what UnPack reads. Equals and the operators compare through
 * the TArray's Equals.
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
	internal class Var_ExtrinsicCamPropertiesV2 : VariableType
	{
		
       
		public const ushort VariableId = 6967;

	

		#region Constructors
		/// <summary>
		/// Starts with a new TArray so Equals and ToBinaryStream have an object to call into after
		/// default construction.
		/// </summary>
		public Var_ExtrinsicCamPropertiesV2()
			: base()
		{
            //---------------------------------------

            extrinsicCamProperties = new TArray<ExtrinsicCamProperties>();
		}

		//---------------------------------------
		public Var_ExtrinsicCamPropertiesV2(TArray<ExtrinsicCamProperties> extrinsicCamProperties) : base()
		{
            //---------------------------------------

            this.extrinsicCamProperties = extrinsicCamProperties;
		}
		#endregion

		#region Public Properties
        //---------------------------------------
        TArray<ExtrinsicCamProperties> extrinsicCamProperties;
        /// <summary>
        /// Both accessors go through explicit conversions between ExtrinsicCamProperties[] and
        /// TArray. Callers work with a plain array while the field keeps the type that serializes
        /// itself.
        /// </summary>
        public ExtrinsicCamProperties[] ExtrinsicCamProperties
        {
            get { return (ExtrinsicCamProperties[])extrinsicCamProperties; }
            set
            {
                extrinsicCamProperties = (TArray<ExtrinsicCamProperties>)value;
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
            // Category 0x0001, unlike the 0x0040 of the white balance classes.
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

			// Only an exact type match is compared by content; a derived instance goes to
			// base.Equals.
			if (obj.GetType() == typeof(Var_ExtrinsicCamPropertiesV2))
			{
				// The whole comparison is delegated to the TArray's Equals, so what counts as
				// equal lists is decided there.
				Var_ExtrinsicCamPropertiesV2 var = (Var_ExtrinsicCamPropertiesV2)obj;

                //---------------------------------------
                if(!extrinsicCamProperties.Equals(var.extrinsicCamProperties))
                    return false;

                return true;
			}

			return base.Equals(obj);
		}

		public static bool operator ==(Var_ExtrinsicCamPropertiesV2 a, Var_ExtrinsicCamPropertiesV2 b)
		{
			// If both are null, return true.
			if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null))
				return true;
			
			// If one is null, but not both returns false.
			if (System.Object.ReferenceEquals(a, null))
				return false;
			
			return a.Equals(b);
		}
		
		public static bool operator !=(Var_ExtrinsicCamPropertiesV2 a, Var_ExtrinsicCamPropertiesV2 b)
		{ 
			return !(a == b);
		}
		#endregion

		#region Overrides of VariableType
		/// <summary>
		/// The list is written as a single value. Whatever length or framing it needs comes from
		/// the TArray writer, since this class writes nothing else.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
                //---------------------------------------
                extrinsicCamProperties.ToBinaryStream(writer);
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
                reader.UnPack(out extrinsicCamProperties);

                // Complete is set only after UnPack returns. If it throws, Failed is recorded and
                // the exception is rethrown.
                this.Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				this.Parsed = ParsedStatus.Failed;
				throw;
			}

		}
		#endregion
	}
}
