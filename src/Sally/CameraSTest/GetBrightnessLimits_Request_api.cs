/*
 * Defines the GetBrightnessLimits request and response pair. The request carries one camera
 * identifier and the response carries one BrightnessLimit value. Each class reports fixed
 * identifiers through its base-class overrides: function id 12, interface id 39, the function name
 * and a default timeout of 0. ToBinaryStream turns the payload into bytes and ParseBinaryStream
 * reads it back. Both parse methods set Parsed before returning or rethrowing, so the outcome of
 * the last parse can be checked on the object.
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
	class GetBrightnessLimits_Request : Brimeto.Types.Devices.DeviceRequest<GetBrightnessLimits_Request>
	{

		#region Serialization

		/// <summary>
		/// Set to IllegalCameraId by the default constructor, so a request sent without assigning
		/// CameraId carries that sentinel.
		/// </summary>
		private CameraId cameraId;
		/// <summary>
		/// Equals the value returned by Func_Id below; keep both in step if either changes.
		/// </summary>
		public const byte Id = 12;

		/// <summary>
		/// C# default Constructor
		/// </summary>
		public GetBrightnessLimits_Request()
		{
			// create instances of Brimeto argument types and assigned initial values to members
			this.cameraId = CameraId.IllegalCameraId;
		}

		/// <summary>
		/// C# Constructor initializing all members
		/// </summary>
		/// <param name="cameraId">Type: CameraS.CameraId</param>
		public GetBrightnessLimits_Request(CameraId cameraId)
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
				return 12;
			}
		}

		public override string Func_Name
		{
			get
			{
				return "GetBrightnessLimits";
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
				// The camera id is the entire request payload. ParseBinaryStream reads back
				// exactly this one enum, so the write and read sides must change together.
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
				this.cameraId = (Brimeto.Sally.CameraS.CameraId)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<Brimeto.Sally.CameraS.CameraId>(reader);
				// Reached only after the enum read returned, so a throwing read never leaves
				// Complete behind.
				Parsed = ParsedStatus.Complete;
			}
			catch(Exception ex)
			{
				// The failure is recorded before rethrowing, so the status stays accurate even
				// when a caller catches the exception.
				Parsed = ParsedStatus.Failed;
				throw;
			}		
		}
    
		#endregion
	};

	[Brimeto.Types.Response]
	class GetBrightnessLimits_Response : Brimeto.Types.Devices.DeviceResponse<GetBrightnessLimits_Response>
	{

		#region Serialization

		/// <summary>
		/// Non-null after the default constructor. ParseBinaryStream replaces it through an out
		/// argument rather than filling the existing instance.
		/// </summary>
		private BrightnessLimit brightnessLimit;
		public const byte Id = 12;

		/// <summary>
		/// C# default Constructor
		/// </summary>
		public GetBrightnessLimits_Response()
		{
			// create instances of Brimeto argument types and assigned initial values to members
			this.brightnessLimit = new BrightnessLimit();
		}

		/// <summary>
		/// C# Constructor initializing all members
		/// </summary>
		/// <param name="brightnessLimit">Type: CameraSTest.BrightnessLimit</param>
		public GetBrightnessLimits_Response(BrightnessLimit brightnessLimit)
		{
			this.brightnessLimit= brightnessLimit;
		}


		/// <summary>
		/// Getter and setter for brightnessLimit
		/// </summary>
		public Brimeto.Sally.CameraSTest.BrightnessLimit BrightnessLimit
		{
			get
			{
				return this.brightnessLimit;
			}
			set
			{
				this.brightnessLimit = value;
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
				return 12;
			}
		}

		public override string Func_Name
		{
			get
			{
				return "GetBrightnessLimits";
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
				this.brightnessLimit.ToBinaryStream(writer);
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
				// Overwrites brightnessLimit with the unpacked value. The byte layout read here
				// must mirror what BrightnessLimit.ToBinaryStream writes in the method above.
				Brimeto.Types.Globals.UnPack<BrightnessLimit>(reader, out this.brightnessLimit);	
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
