/*
 * Defines the StartCapturing request and response pair (function id 8, interface id 39). The
 * request serializes one camera identifier as an enum, and the response has no payload. Both
 * report a default timeout of 4. The parse methods set Parsed to Complete after their reads, or to
 * Failed before rethrowing.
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
	class StartCapturing_Request : Brimeto.Types.Devices.DeviceRequest<StartCapturing_Request>
	{

		#region Serialization

		/// <summary>
		/// Initialised to IllegalCameraId; callers set CameraId to address a camera.
		/// </summary>
		private CameraId cameraId;
		/// <summary>
		/// Equals Func_Id and the response's Id.
		/// </summary>
		public const byte Id = 8;

		/// <summary>
		/// C# default Constructor
		/// </summary>
		public StartCapturing_Request()
		{
			// create instances of Brimeto argument types and assigned initial values to members
			this.cameraId = CameraId.IllegalCameraId;
		}

		/// <summary>
		/// C# Constructor initializing all members
		/// </summary>
		/// <param name="cameraId">Type: CameraS.CameraId</param>
		public StartCapturing_Request(CameraId cameraId)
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
				return 8;
			}
		}

		public override string Func_Name
		{
			get
			{
				return "StartCapturing";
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
				// 4, where StopCapturing reports 0.
				return 4;
			}
		}    

		public override void ToBinaryStream(BinaryWriter writer)
		{    
			try
			{
				// The single enum is the whole payload, read back by ParseBinaryStream.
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
				// The cast accepts any value the stream holds; no range check is made.
				this.cameraId = (Brimeto.Sally.CameraS.CameraId)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<Brimeto.Sally.CameraS.CameraId>(reader);
				Parsed = ParsedStatus.Complete;
			}
			catch(Exception ex)
			{
				// Recorded before rethrowing so the object reflects the failed parse.
				Parsed = ParsedStatus.Failed;
				throw;
			}		
		}
    
		#endregion
	};

	[Brimeto.Types.Response]
	class StartCapturing_Response : Brimeto.Types.Devices.DeviceResponse<StartCapturing_Response>
	{

		#region Serialization

		public const byte Id = 8;

		/// <summary>
		/// C# default Constructor
		/// </summary>
		public StartCapturing_Response()
		{
			// create instances of Brimeto argument types and assigned initial values to members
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
				return 8;
			}
		}

		public override string Func_Name
		{
			get
			{
				return "StartCapturing";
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
				// Same timeout value as the request.
				return 4;
			}
		}    

		public override void ToBinaryStream(BinaryWriter writer)
		{    
			try
			{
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
				// No payload to read; completion is recorded at once.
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
