/*
 * Defines the StopCapturing request and response pair (function id 9, interface id 39). The
 * request carries one camera identifier, written and read as an enum, and the response carries
 * nothing. Both report a default timeout of 0. Parse outcomes are tracked in Parsed: Complete
 * after a successful read, Failed before the exception is rethrown.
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
	class StopCapturing_Request : Brimeto.Types.Devices.DeviceRequest<StopCapturing_Request>
	{

		#region Serialization

		/// <summary>
		/// Left at IllegalCameraId by the default constructor unless CameraId is assigned.
		/// </summary>
		private CameraId cameraId;
		/// <summary>
		/// Same value as Func_Id below and the response's Id.
		/// </summary>
		public const byte Id = 9;

		/// <summary>
		/// C# default Constructor
		/// </summary>
		public StopCapturing_Request()
		{
			// create instances of Brimeto argument types and assigned initial values to members
			this.cameraId = CameraId.IllegalCameraId;
		}

		/// <summary>
		/// C# Constructor initializing all members
		/// </summary>
		/// <param name="cameraId">Type: CameraS.CameraId</param>
		public StopCapturing_Request(CameraId cameraId)
		{
			// Stored as given; no camera id is checked.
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
				return 9;
			}
		}

		public override string Func_Name
		{
			get
			{
				return "StopCapturing";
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
				// The camera id is the only thing written; ParseBinaryStream reads exactly this
				// enum back.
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
				// Any enum value present in the stream is cast to CameraId as is.
				this.cameraId = (Brimeto.Sally.CameraS.CameraId)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<Brimeto.Sally.CameraS.CameraId>(reader);
				// Reached only when the read returned, so Complete always follows a full read.
				Parsed = ParsedStatus.Complete;
			}
			catch(Exception ex)
			{
				Parsed = ParsedStatus.Failed;
				// A bare throw keeps the original exception for the caller.
				throw;
			}		
		}
    
		#endregion
	};

	[Brimeto.Types.Response]
	class StopCapturing_Response : Brimeto.Types.Devices.DeviceResponse<StopCapturing_Response>
	{

		#region Serialization

		public const byte Id = 9;

		/// <summary>
		/// C# default Constructor
		/// </summary>
		public StopCapturing_Response()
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
				return 9;
			}
		}

		public override string Func_Name
		{
			get
			{
				return "StopCapturing";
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
				// No payload, so the reader is not touched and the status is set to Complete.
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
