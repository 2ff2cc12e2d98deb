/*
 * Defines six request/response message pairs for one device interface. Every message returns
 * Func_InterfaceId 0x27, and each request shares its Func_Id (0x01 to 0x06) with its response. A
 * request holds a camera id plus any settings. ToBinaryStream writes them and ParseBinaryStream
 * reads them back in the same fixed order, so the two methods must always change together.
 * Responses carry one payload value or none, and the empty ones write nothing and read nothing.
 * Every ParseBinaryStream sets Parsed to Complete on success, or to Failed before rethrowing, and
 * the first three pairs carry the Obsolete attribute.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;
using Brimeto.Types.Devices.CameraS;
using System.ComponentModel;
using Brimeto.Sally.CameraS;

#region - Sync_Test -
namespace Brimeto.Sally.CameraSTest
{
    //================================
    //==========   Request    ========
    //================================
    [System.Obsolete]
	[Request]
	internal class SyncTest_Request : DeviceRequest<SyncTest_Request>
	{
		/// <summary>
		/// These fields go on the wire in declaration order: camera id, then pulse count, then
		/// exposure settings. ParseBinaryStream expects exactly that sequence.
		/// </summary>
		private CameraId          cameraId;
		private TU32              numberOfSyncPulsesToTry;
		private ExposureSetting   exposureSettings;
		
		/// <summary>
		/// Id repeats the value Func_Id returns (0x01). Changing one without the other makes the
		/// constant and the override disagree.
		/// </summary>
		public const byte Id = 0x01;

		/// <summary>
		/// The parameterless constructor starts from IllegalCameraId, ten pulses and a fresh
		/// ExposureSetting, and ParseBinaryStream overwrites all three. For example, new
		/// SyncTest_Request() serialized unchanged writes IllegalCameraId, then 10, then the
		/// default settings.
		/// </summary>
		public SyncTest_Request()
		{
			cameraId                = CameraId.IllegalCameraId;
			numberOfSyncPulsesToTry = new TU32(10);
			exposureSettings        = new ExposureSetting();
		}

		/// <summary>
		/// Stores the arguments exactly as given, with no check on the camera id or the pulse
		/// count.
		/// </summary>
		public SyncTest_Request(
			CameraId        cameraId,
			TU32            numberOfSyncPulsesToTry,
			ExposureSetting exposureSettings)
		{
			this.cameraId                = cameraId;
			this.numberOfSyncPulsesToTry = numberOfSyncPulsesToTry;
			this.exposureSettings        = exposureSettings;
		}

		public CameraId CameraId
		{
			get { return cameraId; }
			set { cameraId = value; }
		}
		public TU32 NumberOfSyncPulsesToTry
		{
			get { return numberOfSyncPulsesToTry; }
			set { numberOfSyncPulsesToTry = value; }
		}
		public ExposureSetting ExposureSettings
		{
			get { return exposureSettings; }
			set { exposureSettings = value; }
		}

		
		/// <summary>
		/// DefaultValue(false) tells System.ComponentModel consumers that false is the default,
		/// which matches the getter: it always returns false.
		/// </summary>
		[DefaultValue(false)]
		public override bool    IsInternal { get { return false; } }
		public override byte    Func_Id { get { return 0x01; } }
		/// <summary>
		/// DefaultTimeOut is 0 for the three Obsolete pairs and 2 for the three pairs after them.
		/// </summary>
		public override TU16    DefaultTimeOut { get { return 0; } }
		public override string  Func_Name { get { return "SyncTest"; } }
		/// <summary>
		/// Every message in this file returns 0x27 here, so only Func_Id and Func_Name tell the
		/// pairs apart.
		/// </summary>
		public override byte    Func_InterfaceId { get { return 0x27; } }
		
		//------------------------------
		//--       ToBinaryStream     --
		//------------------------------
		public override void ToBinaryStream(BinaryWriter writer)
		{
			// The camera id is written first through the enum helper, and then each remaining
			// field writes itself. The catch rethrows unchanged, so a failure midway leaves the
			// bytes already written in the writer.
			try
			{
				CalrivoSerializeRoot.WriteEnum<CameraId>(cameraId, writer);
				
				numberOfSyncPulsesToTry.ToBinaryStream(writer);

				exposureSettings.ToBinaryStream(writer);
			}
			catch (Exception) { throw; }
		}

		//------------------------------
		//--      ParseBinaryStream   --
		//------------------------------
		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			// Reads the fields in the order ToBinaryStream wrote them: camera id, pulse count,
			// settings.
			try
			{
				cameraId                = ((CameraId)CalrivoSerializeRoot.ReadEnum<CameraId>(reader));
				
				// Each value is unpacked into a local and only then assigned. If UnPack throws,
				// this field keeps its previous value, but cameraId has already been replaced, so
				// a failed parse can leave the object half updated.
				TU32             var_NumberOfSyncPulsesToTry;
				reader.UnPack( out var_NumberOfSyncPulsesToTry);
				numberOfSyncPulsesToTry = var_NumberOfSyncPulsesToTry;

				ExposureSetting var_ExposureSettings;
				reader.UnPack( out var_ExposureSettings);
				exposureSettings        = var_ExposureSettings;

				// Complete is reached only after every field was read. Any exception on the way
				// sets Failed instead and is passed on to the caller.
				Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}

    //================================
    //==========   Response   ========
    //================================
    [System.Obsolete]
    [Response]
	internal class SyncTest_Response : DeviceResponse<SyncTest_Response>
	{
		/// <summary>
		/// The only payload of this response, written and read as a single TU32.
		/// </summary>
		private TU32 numberOfSuccessfulSyncPulses;
		/// <summary>
		/// Matches the request's Id, so the pair shares function number 0x01.
		/// </summary>
		public const byte Id = 0x01;
		
		public SyncTest_Response()
		{
			numberOfSuccessfulSyncPulses = new TU32();
		}

		public SyncTest_Response(
			TU32 numberOfSuccessfulSyncPulses)
		{
			this.numberOfSuccessfulSyncPulses = numberOfSuccessfulSyncPulses;
		}

		public TU32 NumberOfSuccessfulSyncPulses
		{
			get { return numberOfSuccessfulSyncPulses; }
			set { numberOfSuccessfulSyncPulses = value; }
		}

		[DefaultValue(false)]
		public override bool   IsInternal         { get { return false; } }
		public override byte   Func_Id            { get { return 0x01; } }
		public override TU16   DefaultTimeOut     { get { return 0; } }
		public override string Func_Name          { get { return "SyncTest";} }
		public override byte   Func_InterfaceId   { get { return 0x27; } }
				
		//------------------------------
		//--       ToBinaryStream     --
		//------------------------------
		public override void ToBinaryStream(BinaryWriter writer)
		{
			// The single TU32 is the whole response body, so its size is exactly what
			// TU32.ToBinaryStream writes.
			try
			{
				numberOfSuccessfulSyncPulses.ToBinaryStream(writer);
			}
			catch (Exception) { throw;}
		}

		//------------------------------
		//--      ParseBinaryStream   --
		//------------------------------
		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				// Same local-then-assign pattern as the request. On failure the field keeps its
				// old value and Parsed becomes Failed.
				TU32 var_NumberOfSuccessfulSyncPulses;
				reader.UnPack( out var_NumberOfSuccessfulSyncPulses);
				numberOfSuccessfulSyncPulses = var_NumberOfSuccessfulSyncPulses;

				Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
}
#endregion
#region - Set_Exposure -
namespace Brimeto.Sally.CameraSTest
{
    //================================
    //==========   Request    ========
    //================================
    [System.Obsolete]
    [Request]
	internal class SetExposure_Request : DeviceRequest<SetExposure_Request>
	{
		/// <summary>
		/// Serialized as camera id followed by exposure settings. This is the SyncTest request
		/// layout without the pulse count between them.
		/// </summary>
		private CameraId        cameraId;
		private ExposureSetting exposureSettings;
		public const byte Id = 0x02;

		public SetExposure_Request()
		{
			cameraId         = Brimeto.Sally.CameraS.CameraId.IllegalCameraId;
			exposureSettings = new ExposureSetting();
		}

		public SetExposure_Request(
			CameraId        cameraId,
			ExposureSetting exposureSettings)
		{
			this.cameraId         = cameraId;
			this.exposureSettings = exposureSettings;
		}

		public CameraId CameraId
		{
			get { return cameraId; }
			set { cameraId = value; }
		}
		public ExposureSetting ExposureSettings
		{
			get { return exposureSettings; }
			set { exposureSettings = value; }
		}

		[DefaultValue(false)]
		public override bool    IsInternal { get { return false; } }
		public override byte    Func_Id { get { return 0x02; } }
		public override TU16    DefaultTimeOut { get { return 0; } }
		public override string  Func_Name { get { return "SetExposure"; } }
		public override byte    Func_InterfaceId { get { return 0x27; } }
		
		//------------------------------
		//--       ToBinaryStream     --
		//------------------------------
		public override void ToBinaryStream(BinaryWriter writer)
		{
			// The order here, camera id then settings, must match the reads in ParseBinaryStream
			// below.
			try
			{
				CalrivoSerializeRoot.WriteEnum<CameraId>(cameraId, writer);
				
				exposureSettings.ToBinaryStream(writer);
			}
			catch (Exception) { throw; }
		}

		//------------------------------
		//--      ParseBinaryStream   --
		//------------------------------
		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				// If reading the settings throws, cameraId has already been replaced while
				// exposureSettings keeps its old value, and Parsed is set to Failed.
				cameraId              = ((CameraId)CalrivoSerializeRoot.ReadEnum<CameraId>(reader));

				ExposureSetting var_ExposureSettings;
				reader.UnPack( out var_ExposureSettings);
				exposureSettings      = var_ExposureSettings;

				Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	} 

    //================================
    //==========   Response   ========
    //================================
    [System.Obsolete]
    [Response]
	internal class SetExposure_Response : DeviceResponse<SetExposure_Response>
	{
		/// <summary>
		/// This response has no fields. It carries only its identity, Func_Id 0x02 on interface
		/// 0x27, shared with SetExposure_Request.
		/// </summary>
		public const byte Id = 0x02;

		public SetExposure_Response()
		{
		}

		[DefaultValue(false)]
		public override bool    IsInternal         { get { return false; } }
		public override byte    Func_Id            { get { return 0x02; } }
		public override TU16    DefaultTimeOut     { get { return 0; } }
		public override string  Func_Name          { get { return "SetExposure";} }
		public override byte    Func_InterfaceId   { get { return 0x27; } }
		
		//------------------------------
		//--       ToBinaryStream     --
		//------------------------------
		public override void ToBinaryStream(BinaryWriter writer){}

		//------------------------------
		//--      ParseBinaryStream   --
		//------------------------------
		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			// Nothing is read from the reader, so this method marks the response Complete whatever
			// the stream holds.
			try
			{
				Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
}
#endregion
#region - Get_Exposure -
namespace Brimeto.Sally.CameraSTest
{
    //================================
    //==========   Request    ========
    //================================
    [System.Obsolete]
    [Request]
	internal class GetExposure_Request : DeviceRequest<GetExposure_Request>
	{
		/// <summary>
		/// The camera id is the whole payload of this request. The settings travel back in
		/// GetExposure_Response.
		/// </summary>
		private CameraId  cameraId;
		public const byte Id = 0x03;
		
		public GetExposure_Request()
		{
			cameraId = CameraId.IllegalCameraId;
		}

		public GetExposure_Request(
			CameraId cameraId)
		{
			this.cameraId = cameraId;
		}

		public CameraId CameraId
		{
			get { return cameraId; }
			set { cameraId = value; }
		}

		
		[DefaultValue(false)]
		public override bool    IsInternal { get { return false; } }
		public override byte    Func_Id { get { return 0x03; } }
		public override TU16    DefaultTimeOut { get { return 0; } }
		public override string  Func_Name { get { return "GetExposure"; } }
		public override byte    Func_InterfaceId { get { return 0x27;   } }
		
		//------------------------------
		//--       ToBinaryStream     --
		//------------------------------
		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				// The output is just the enum value of cameraId, the same leading field every
				// request in this file writes.
				CalrivoSerializeRoot.WriteEnum<CameraId>(cameraId, writer);
			}
			catch (Exception) { throw; }
		}

		//------------------------------
		//--      ParseBinaryStream   --
		//------------------------------
		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				// A read failure leaves cameraId unchanged, since the cast result is only assigned
				// after ReadEnum returns.
				cameraId = ((CameraId)CalrivoSerializeRoot.ReadEnum<CameraId>(reader));

				Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}

    //================================
    //==========   Response   ========
    //================================
    [System.Obsolete]
    [Response]
	internal class GetExposure_Response : DeviceResponse<GetExposure_Response>
	{
		/// <summary>
		/// The payload is one ExposureSetting. The default constructor creates a fresh one so an
		/// unparsed response still has settings to write.
		/// </summary>
		private ExposureSetting exposureSettings;
		public const byte Id = 0x03;

		public GetExposure_Response()
		{
			exposureSettings = new ExposureSetting();
		}

		public GetExposure_Response(
			ExposureSetting exposureSettings)
		{
			this.exposureSettings = exposureSettings;
		}

		public ExposureSetting ExposureSettings
		{
			get { return exposureSettings; }
			set { exposureSettings = value; }
		}

		
		[DefaultValue(false)]
		public override bool    IsInternal { get { return false; } }
		public override byte    Func_Id { get { return 0x03; } }
		public override TU16    DefaultTimeOut { get { return 0; } }
		public override string  Func_Name { get { return "GetExposure";} }
		public override byte    Func_InterfaceId { get { return 0x27; } }
		
		//------------------------------
		//--       ToBinaryStream     --
		//------------------------------
		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				// The response body is exactly what ExposureSetting.ToBinaryStream produces.
				exposureSettings.ToBinaryStream(writer);
			}
			catch (Exception) { throw; }
		}

		//------------------------------
		//--      ParseBinaryStream   --
		//------------------------------
		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				// Reads one ExposureSetting, which is the mirror of ToBinaryStream above.
				ExposureSetting var_ExposureSettings;
				reader.UnPack( out var_ExposureSettings);
				exposureSettings = var_ExposureSettings;

				Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
}
#endregion
#region - Enable_Acentric_Zoom -
namespace Brimeto.Sally.CameraSTest
{
    //================================
    //==========   Request    ========
    //================================
    [Request]
	internal class EnableAcentricZoom_Request : DeviceRequest<EnableAcentricZoom_Request>
	{
		/// <summary>
		/// This pair and the two pairs after it lack the Obsolete attribute and return
		/// DefaultTimeOut 2 instead of 0.
		/// </summary>
		private CameraId  cameraId;
		public const byte Id = 0x04;
		
		public EnableAcentricZoom_Request()
		{
			cameraId = CameraId.IllegalCameraId;
		}

		public EnableAcentricZoom_Request(
			CameraId cameraId)
		{
			this.cameraId = cameraId;
		}

		public CameraId CameraId
		{
			get { return cameraId; }
			set { cameraId = value; }
		}

		
		[DefaultValue(false)]
		public override bool    IsInternal { get { return false; } }
		public override byte    Func_Id { get { return 0x04; } }
		/// <summary>
		/// Request and response both return 2 here, as do all the pairs from 0x04 onward.
		/// </summary>
		public override TU16    DefaultTimeOut { get { return 2; } }
		public override string  Func_Name { get { return "EnableAcentricZoom"; } }
		public override byte    Func_InterfaceId { get { return 0x27; } }
		
		//------------------------------
		//--       ToBinaryStream     --
		//------------------------------
		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				// Only the camera id is sent, so the request carries no further parameters.
				CalrivoSerializeRoot.WriteEnum<CameraId>(cameraId, writer);
			}
			catch (Exception) { throw; }
		}

		//------------------------------
		//--      ParseBinaryStream   --
		//------------------------------
		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				// A single enum read. Complete is set only if it returns without throwing.
				cameraId                = ((CameraId)CalrivoSerializeRoot.ReadEnum<CameraId>(reader));

				Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}

    //================================
    //==========   Response   ========
    //================================
    [Response]
	internal class EnableAcentricZoom_Response : DeviceResponse<EnableAcentricZoom_Response>
	{
		/// <summary>
		/// No payload: this response is identified only by Func_Id 0x04 and interface 0x27.
		/// </summary>
		public const byte Id = 0x04;

		public EnableAcentricZoom_Response()
		{
		}

		[DefaultValue(false)]
		public override bool    IsInternal {get { return false; } }
		public override byte    Func_Id { get { return 0x04; } }
		public override TU16    DefaultTimeOut { get { return 2; } }
		public override string  Func_Name { get { return "EnableAcentricZoom";} }
		public override byte    Func_InterfaceId { get { return 0x27; } }
				
		//------------------------------
		//--       ToBinaryStream     --
		//------------------------------
		public override void ToBinaryStream(BinaryWriter writer){}
	
		//------------------------------
		//--      ParseBinaryStream   --
		//------------------------------
		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				// No bytes are consumed, so any trailing data in the reader is left for the
				// caller.
				Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
}
#endregion
#region - Disable_Acentric_Zoom -
namespace Brimeto.Sally.CameraSTest
{
    //================================
    //==========   Request    ========
    //================================
    [Request]
	internal class DisableAcentricZoom_Request : DeviceRequest<DisableAcentricZoom_Request>
	{
		/// <summary>
		/// Same shape as EnableAcentricZoom_Request. Only Func_Id 0x05 and Func_Name differ.
		/// </summary>
		private CameraId  cameraId;
		public const byte Id = 0x05;
		
		public DisableAcentricZoom_Request()
		{
			cameraId = CameraId.IllegalCameraId;
		}

		public DisableAcentricZoom_Request(
			CameraId cameraId)
		{
			this.cameraId = cameraId;
		}

		public CameraId CameraId
		{
			get { return cameraId; }
			set { cameraId = value; }
		}
		
		
		[DefaultValue(false)]
		public override bool    IsInternal { get { return false; } }
		public override byte    Func_Id { get { return 0x05; } }
		public override TU16    DefaultTimeOut { get { return 2; } }
		public override string  Func_Name { get { return "DisableAcentricZoom"; } }
		public override byte    Func_InterfaceId { get { return 0x27; } }
		
		//------------------------------
		//--       ToBinaryStream     --
		//------------------------------
		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				// Identical wire layout to the Enable request, so only the function id in the
				// message header can separate the two.
				CalrivoSerializeRoot.WriteEnum<CameraId>(cameraId, writer);
			}
			catch (Exception) { throw; }
		}

		//------------------------------
		//--      ParseBinaryStream   --
		//------------------------------
		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				cameraId                = ((CameraId)CalrivoSerializeRoot.ReadEnum<CameraId>(reader));

				Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}

    //================================
    //==========   Response   ========
    //================================
    [Response]
	internal class DisableAcentricZoom_Response : DeviceResponse<DisableAcentricZoom_Response>
	{
		/// <summary>
		/// Empty response sharing Func_Id 0x05 with DisableAcentricZoom_Request.
		/// </summary>
		public const byte Id = 0x05;

		public DisableAcentricZoom_Response()
		{
		}

		[DefaultValue(false)]
		public override bool    IsInternal         { get { return false; } }
		public override byte    Func_Id            { get { return 0x05; } }
		public override TU16    DefaultTimeOut     { get { return 2; } }
		public override string  Func_Name          { get { return "DisableAcentricZoom";} }
		public override byte    Func_InterfaceId   { get { return 0x27; } }
		
		//------------------------------
		//--       ToBinaryStream     --
		//------------------------------
		public override void ToBinaryStream(BinaryWriter writer){}

		//------------------------------
		//--      ParseBinaryStream   --
		//------------------------------
		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				// Nothing to read, so the response always ends Complete.
				Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
}
#endregion
#region - Set_Exposure_Settings -
namespace Brimeto.Sally.CameraSTest
{
    //================================
    //==========   Request    ========
    //================================
    [Request]
	internal class SetExposureSettings_Request : DeviceRequest<SetExposureSettings_Request>
	{
		/// <summary>
		/// Wire order is cameraId, mode, exposureTime, gain. The two enums go through the enum
		/// helper, and the two numbers write themselves.
		/// </summary>
		private CameraId   cameraId;
		private ExposureMode   mode;
		private TD32   exposureTime;
		private TU32   gain;
		public const byte Id = 0x06;
		
		public SetExposureSettings_Request()
		{
			cameraId = CameraId.IllegalCameraId;
			// The defaults are the illegal camera id, Auto mode, and freshly constructed TD32 and
			// TU32 values.
			mode = ExposureMode.Auto;
			exposureTime = new TD32();
			gain = new TU32();
		}

		public SetExposureSettings_Request(
			CameraId cameraId,
			ExposureMode mode,
			TD32 exposureTime,
			TU32 gain)
		{
			this.cameraId = cameraId;
			this.mode = mode;
			this.exposureTime = exposureTime;
			this.gain = gain;
		}

		public CameraId CameraId
		{
			get { return cameraId; }
			set { cameraId = value; }
		}
		public ExposureMode Mode
		{
			get { return mode; }
			set { mode = value; }
		}
		public TD32 ExposureTime
		{
			get { return exposureTime; }
			set { exposureTime = value; }
		}
		public TU32 Gain
		{
			get { return gain; }
			set { gain = value; }
		}
		
		
		[DefaultValue(false)]
		public override bool    IsInternal { get { return false; } }
		public override byte    Func_Id { get { return 0x06; } }
		public override TU16    DefaultTimeOut { get { return 2; } }
		public override string  Func_Name { get { return "SetExposureSettings"; } }
		public override byte    Func_InterfaceId { get { return 0x27; } }
		
		//------------------------------
		//--       ToBinaryStream     --
		//------------------------------
		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				// For example, a request built with some camera, ExposureMode.Auto, an exposure
				// time and a gain writes four values in sequence: camera enum, mode enum, the
				// TD32, then the TU32. ParseBinaryStream must consume them in that order.
				CalrivoSerializeRoot.WriteEnum<CameraId>(cameraId, writer);
				CalrivoSerializeRoot.WriteEnum<ExposureMode>(mode, writer);
				exposureTime.ToBinaryStream(writer);
				gain.ToBinaryStream(writer);
			}
			catch (Exception) { throw; }
		}

		//------------------------------
		//--      ParseBinaryStream   --
		//------------------------------
		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				// Two enum reads are followed by two UnPack calls. If reading gain throws,
				// cameraId, mode and exposureTime already hold the new values while gain keeps the
				// old one.
				cameraId = ((CameraId)CalrivoSerializeRoot.ReadEnum<CameraId>(reader));
				mode = ((ExposureMode)CalrivoSerializeRoot.ReadEnum<ExposureMode>(reader));
				TD32 var_ExposureTime;
				reader.UnPack( out var_ExposureTime);
				exposureTime  = var_ExposureTime;
				TU32 var_Gain;
				reader.UnPack( out var_Gain);
				gain   = var_Gain;

				Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	} 

    //================================
    //==========   Response   ========
    //================================
    [Response]
	internal class SetExposureSettings_Response : DeviceResponse<SetExposureSettings_Response>
	{
		/// <summary>
		/// No payload: this response is only the acknowledgement shape for Func_Id 0x06.
		/// </summary>
		public const byte Id = 0x06;

		public SetExposureSettings_Response()
		{
		}

		[DefaultValue(false)]
		public override bool    IsInternal { get { return false; } }
		public override byte    Func_Id { get { return 0x06; } }
		public override TU16    DefaultTimeOut { get { return 2; } }
		public override string  Func_Name { get { return "SetExposureSettings";} }
		public override byte    Func_InterfaceId { get { return 0x27; } }
		
		//------------------------------
		//--       ToBinaryStream     --
		//------------------------------
		public override void ToBinaryStream(BinaryWriter writer){}

		//------------------------------
		//--      ParseBinaryStream   --
		//------------------------------
		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				// Nothing is read, so only the surrounding message identifies this response.
				Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
}
#endregion
