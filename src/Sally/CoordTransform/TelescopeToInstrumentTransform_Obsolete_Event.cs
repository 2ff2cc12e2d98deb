using System;
using Brimeto.Types;
using Brimeto.Types.Devices;
using System.ComponentModel;
using System.Xml.Serialization;
using Brimeto.Sally.CameraS;
using Brimeto.Sally.CoordTransform;
using System.IO;

namespace Brimeto.Sally.CoordTransform
{
	/// <summary>
	/// <para>Internal DESCRIPTION of the Request/Response</para>
	/// <para>  Order of Parameters of the Serial Command: --- </para>
	/// <para>  Internal parameter description: --- </para>
	/// <para>  Required authentication level:  Level 1 </para>
	/// </summary>
	[ClientEvent()]
	internal class TelescopeToInstrumentTransform_Obsolete_Event : DeviceEventFromClient<TelescopeToInstrumentTransform_Obsolete_Event>
	{
		#region FIELDS

		/// <summary>
		/// The whole payload is one TransformParams struct, and its own serializer decides the
		/// layout.
		/// </summary>
		private Brimeto.Sally.CameraS.TransformParams transformParams;

		/// <summary>
		/// This Id is 1, the same value as the file-transfer messages. Those messages report
		/// interface 8, while this event reports interface 38.
		/// </summary>
		public const byte Id = 1;

		#endregion

		#region CONSTRUCTORS

		/// <summary>
		/// Constructor to create empty response.
		/// </summary>
		public TelescopeToInstrumentTransform_Obsolete_Event() : base()
		{
			// A default TransformParams is created, so an empty event still has a value to write.
			this.transformParams = new Brimeto.Sally.CameraS.TransformParams();
		}

		/// <summary>
		/// Constructor taking all parameters of the response with the class specific types.
		/// </summary>
		/// <param name="transformParams">A struct containing the standard transform parameters.</param>
		public TelescopeToInstrumentTransform_Obsolete_Event
			(Brimeto.Sally.CameraS.TransformParams transformParams)
			: base()
		{
			this.transformParams = transformParams;
		}

		#endregion

		#region PROPERTIES

		/// <summary>
		/// PropertyName : Func_Id Description : Returns the functional ID of the event.
		/// </summary>
		public override byte Func_Id
		{
			get
			{
				return TelescopeToInstrumentTransform_Obsolete_Event.Id;
			}
		}

		/// <summary>
		/// PropertyName : TransformParams Description : A struct containing
		/// the standard transform parameters.
		///  - Other(1):*XoffsetFocalPlane* -const--Offset from the calculated Focal plane to the Standard Focal Plane. If set to TsxTransformParamUndefined,
		/// the controller will use a default value.
		///  - Other(2):*YoffsetFocalPlane* -const--Offset from the calculated Focal plane to the Standard Focal Plane. If set to TsxTransformParamUndefined,
		/// the controller will use a default value.
		///  - Other(3):*XoffsetHorzAxis* -const--Offset from the calculated Focal plane to Horizontal Axis. If set to TsxTransformParamUndefined,
		/// the controller will use a default value.
		///  - Other(4):*YoffsetHorzAxis* -const--Offset from the calculated Focal plane to Horizontal Axis. If set to TsxTransformParamUndefined,
		/// the controller will use a default value.
		///  - Other(5):*XoffsetVertAxis* -const--Offset from the calculated Focal plane to the Vertical Axis. If set to TsxTransformParamUndefined,
		/// the controller will use a default value.
		///  - Other(6):*YoffsetVertAxis* -const--Offset from the calculated Focal plane to the Vertical Axis. If set to TsxTransformParamUndefined,
		/// the controller will use a default value.
		///  - Other(7):*TiltxAxis* -const--Pitch error parallel to the vertical axis. If set to TsxTransformParamUndefined,
		/// the controller will use a default value.
		///  - Other(8):*TiltzAxis* -const--Roll error parallel to the x axis of the instrument when level.
		///  - Other(9):*Focal Length* -const--The distance from the lens to the focal plane. If set to TsxTransformParamUndefined,
		/// the controller will use a default value (160.35).
		///  - Other(10):*Pixel Width* -const--Focal Plane long (X) Axis Pixel spacing. This is important for consecutive measurements. If set to TsxTransformParamUndefined,
		/// the controller will use a default value.
		///  - Other(11):*Pixel Height* -const--Focal Plane long (Y) Axis Pixel spacing. This is important for consecutive measurements. If set to TsxTransformParamUndefined,
		/// the controller will use a default value.
		///  - Other(12):*Gravity* -const--Force caused by gravity. If set to TsxTransformParamUndefined,
		/// the controller will use a default value. 
		///  - Other(13):*Coeff_S1.Xc* -const--Distortion coefficient (focal center). If set to TsxTransformParamUndefined,
		/// the controller will use a default value (0).
		///  - Other(14):*Coeff_S1.Yc* -const--Distortion coefficient (focal center). If set to TsxTransformParamUndefined,
		/// the controller will use a default value (0).
		///  - Other(15):*Coeff_S1.K1* -const--Distortion coefficient. If set to TsxTransformParamUndefined,
		/// the controller will use a default value (0).
		///  - Other(16):*Coeff_S1.K2* -const--Distortion coefficient. If set to TsxTransformParamUndefined,
		/// the controller will use a default value(0).
		///  - Other(17):*Coeff_S1.P1* -const--Distortion coefficient. If set to TsxTransformParamUndefined,
		/// the controller will use a default value (0).
		///  - Other(18):*Coeff_S1.P2* -const--Distortion coefficient. If set to TsxTransformParamUndefined,
		/// the controller will use a default value (0).
		///  - Other(19):*Coeff_S1.S1* -const--Distortion coefficient. If set to TsxTransformParamUndefined,
		/// the controller will use a default value (0).
		///  - Other(20):*Coeff_S1.S2* -const--Distortion coefficient. If set to TsxTransformParamUndefined,
		/// the controller will use a default value (0).</summary>
		public Brimeto.Sally.CameraS.TransformParams TransformParams
		{
			get
			{
				return this.transformParams;
			}
			set
			{
				transformParams = value;
			}
		}

		/// <summary>
		/// PropertyName : internal Description : DESCRIPTION
		/// </summary>
		[DefaultValue(false)]
		public override bool IsInternal
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// PropertyName : Func_Id Description : Returns the name of the function.
		/// </summary>
		public override string Func_Name
		{
			get
			{
				return "TelescopeToInstrumentTransform_Obsolete";
			}
		}

		/// <summary>
		/// PropertyName : Func_InterfaceId Description : Returns the interface ID of the affected interface.
		/// </summary>
		public override byte Func_InterfaceId
		{
			get
			{
				// Interface 38 separates this event from the file-transfer group on interface 8,
				// even though both use Id 1.
				return 38;
			}
		}

		#endregion

		#region METHODS

		/// <summary>
		/// Function ToBinaryStream() Description : Packs the properties of the instance in
		/// binary format of the request.
		/// </summary>
		public override void ToBinaryStream
			(BinaryWriter writer)
		{
			try
			{
				// Serialization is delegated entirely to TransformParams. The byte layout changes
				// only if that type changes.
				this.transformParams.ToBinaryStream(writer);
			}
			catch(Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Function ParseBinaryStream() Description : Unpacks the properties of the instance from
		/// binary format of the request.
		/// </summary>
		public override void ParseBinaryStream
			(BinaryReader reader, int count)
		{
			try
			{
				// Parsing is also delegated to TransformParams. Its read must match its own write.
				Globals.UnPack(reader, out this.transformParams);
				// Complete is set only after the full struct has been read.
				Parsed = ParsedStatus.Complete;
			}
			catch(Exception)
			{
				// Failed is recorded before rethrowing, so a truncated transform is not applied.
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}

		#endregion
	}
}
