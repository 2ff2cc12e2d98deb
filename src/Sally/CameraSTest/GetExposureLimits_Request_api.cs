/*
 * Defines the GetExposureLimits request and response pair, with the same shape as the
 * brightness-limits messages. The request serializes a single camera identifier and the response
 * serializes a single ExposureLimit. Both report function id 13, interface id 39 and a default
 * timeout of 0. The parse methods mark Parsed as Complete only when every read succeeds; otherwise
 * they mark it Failed and rethrow the original exception.
 */
using Brimeto.Sally.CameraS;
using System;
using Brimeto.Types;
using Brimeto.Types.Devices;
using Brimeto.Types.Exceptions;
using Brimeto.Types.Events;
using System.IO;
using System.ComponentModel;

namespace Brimeto.Sally.CameraSTest
{
	[Brimeto.Types.Request]
	class GetExposureLimits_Request : Brimeto.Types.Devices.DeviceRequest<GetExposureLimits_Request>
	{

		#region Serialization

		/// <summary>
		/// The default constructor starts this at IllegalCameraId, which is what goes on the wire
		/// unless CameraId is set first.
		/// </summary>
		private CameraId cameraId;
		/// <summary>
		/// Mirrors the Func_Id override; the response class declares the same 13.
		/// </summary>
		public const byte Id = 13;

		/// <summary>
		/// C# default Constructor
		/// </summary>
		public GetExposureLimits_Request()
		{
			// create instances of Brimeto argument types and assigned initial values to members
			this.cameraId = CameraId.IllegalCameraId;
		}

		/// <summary>
		/// C# Constructor initializing all members
		/// </summary>
		/// <param name="cameraId">Type: CameraS.CameraId</param>
		public GetExposureLimits_Request(CameraId cameraId)
		{
			this.cameraId= cameraId;
		}


		/// <summary>
		/// Getter and setter for cameraId
		/// </summary>
		public Brimeto.Sally.CameraS.CameraId CameraId
		{
			get
			{				
				return this.cameraId;
			}
			set
			{
				this.cameraId = value;
			}
		}


		[DefaultValue(false)]
		public override Boolean IsInternal
		{
			get
			{
				return false;
			}
		}

		public override byte Func_Id
		{
			get
			{
				return 13;
			}
		}

		public override string Func_Name
		{
			get
			{
				return "GetExposureLimits";
			}
		}

		public override byte Func_InterfaceId
		{
			get
			{
				return 39;
			}
		}

			

		public override TU16 DefaultTimeOut
		{
			get
			{
				return 0;
			}
		}    

		public override void ToBinaryStream(BinaryWriter writer)
		{    
			try
			{
				// One enum is the whole payload, and the parse method below reads that same enum
				// back.
				Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<Brimeto.Sally.CameraS.CameraId>(this.cameraId, writer);
			}
			catch(Exception e)
			{
				throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				// The value read is cast back to CameraId without a range check, so any value the
				// stream holds becomes the field's value.
				this.cameraId = (Brimeto.Sally.CameraS.CameraId)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<Brimeto.Sally.CameraS.CameraId>(reader);
				Parsed = ParsedStatus.Complete;
			}
			catch(Exception ex)
			{
				Parsed = ParsedStatus.Failed;
				// A bare throw keeps the original exception and stack trace for the caller.
				throw;
			}		
		}
    
		#endregion
	};

	[Brimeto.Types.Response]
	class GetExposureLimits_Response : Brimeto.Types.Devices.DeviceResponse<GetExposureLimits_Response>
	{

		#region Serialization

		/// <summary>
		/// A fresh ExposureLimit from the default constructor; ParseBinaryStream later swaps in the
		/// unpacked instance.
		/// </summary>
		private ExposureLimit exposureLimit;
		public const byte Id = 13;

		/// <summary>
		/// C# default Constructor
		/// </summary>
		public GetExposureLimits_Response()
		{
			// create instances of Brimeto argument types and assigned initial values to members
			this.exposureLimit = new ExposureLimit();
		}

		/// <summary>
		/// C# Constructor initializing all members
		/// </summary>
		/// <param name="exposureLimit">Type: CameraSTest.ExposureLimit</param>
		public GetExposureLimits_Response(ExposureLimit exposureLimit)
		{
			this.exposureLimit= exposureLimit;
		}


		/// <summary>
		/// Getter and setter for exposureLimit
		/// </summary>
		public Brimeto.Sally.CameraSTest.ExposureLimit ExposureLimit
		{
			get
			{
				return this.exposureLimit;
			}
			set
			{
				this.exposureLimit = value;
			}
		}


		[DefaultValue(false)]
		public override Boolean IsInternal
		{
			get
			{
				return false;
			}
		}

		public override byte Func_Id
		{
			get
			{
				return 13;
			}
		}

		public override string Func_Name
		{
			get
			{
				return "GetExposureLimits";
			}
		}

		public override byte Func_InterfaceId
		{
			get
			{
				return 39;
			}
		}


		public override TU16 DefaultTimeOut
		{
			get
			{
				return 0;
			}
		}    

		public override void ToBinaryStream(BinaryWriter writer)
		{    
			try
			{
				// Serialization is delegated to ExposureLimit, so the response's wire layout is
				// whatever that type writes.
				this.exposureLimit.ToBinaryStream(writer);
			}
			catch(Exception e)
			{
				throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				// Replaces exposureLimit through the out argument. If this throws, Parsed becomes
				// Failed and the field is left as the call left it.
				Brimeto.Types.Globals.UnPack<ExposureLimit>(reader, out this.exposureLimit);	
				Parsed = ParsedStatus.Complete;
			}
			catch(Exception ex)
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}		
		}
    
		#endregion
	};
}
