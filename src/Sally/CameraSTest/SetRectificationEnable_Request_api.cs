/*
 * Defines the SetRectificationEnable request and response pair (function id 11, interface id 39).
 * The request serializes a camera identifier and then a TBool flag. The response has no fields.
 * Each parse method sets Parsed to Complete when its reads finish, or to Failed before rethrowing.
 * The request's write and read methods must keep the same field order.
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
	class SetRectificationEnable_Request : Brimeto.Types.Devices.DeviceRequest<SetRectificationEnable_Request>
	{

		#region Serialization

		/// <summary>
		/// Starts at IllegalCameraId, which is sent unless CameraId is set.
		/// </summary>
		private CameraId cameraId;
		/// <summary>
		/// The second field on the wire, after the camera id.
		/// </summary>
		private Brimeto.Types.TBool enable;
		public const byte Id = 11;

		/// <summary>
		/// C# default Constructor
		/// </summary>
		public SetRectificationEnable_Request()
		{
			// create instances of Brimeto argument types and assigned initial values to members
			this.cameraId = CameraId.IllegalCameraId;
			// Gives the flag a default TBool so ToBinaryStream has a value to write even if Enable
			// is never set.
			this.enable = new Brimeto.Types.TBool();
		}

		/// <summary>
		/// C# Constructor initializing all members
		/// </summary>
		/// <param name="cameraId">Type: CameraS.CameraId</param>
		/// <param name="enable">Type: Brimeto.Types.TBool</param>
		public SetRectificationEnable_Request(CameraId cameraId, Brimeto.Types.TBool enable)
		{
			this.cameraId= cameraId;
			this.enable= enable;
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
		/// <summary>
		/// Getter and setter for enable
		/// </summary>
		public Brimeto.Types.TBool Enable
		{
			get
			{
				return this.enable;
			}
			set
			{
				this.enable = value;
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
				return 11;
			}
		}

		public override string Func_Name
		{
			get
			{
				return "SetRectificationEnable";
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
				// Wire order is camera id, then flag; ParseBinaryStream mirrors it.
				Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<Brimeto.Sally.CameraS.CameraId>(this.cameraId, writer);
				this.enable.ToBinaryStream(writer);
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
				// The enum value read is cast to CameraId as is, with no check that it names a
				// known camera.
				this.cameraId = (Brimeto.Sally.CameraS.CameraId)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<Brimeto.Sally.CameraS.CameraId>(reader);
				// The out argument replaces enable. If this read fails, the camera id read just
				// before it is kept and Parsed becomes Failed.
				Brimeto.Types.Globals.UnPack<Brimeto.Types.TBool>(reader, out this.enable);	
				Parsed = ParsedStatus.Complete;
			}
			catch(Exception ex)
			{
				Parsed = ParsedStatus.Failed;
				// A bare throw preserves the original exception and its stack trace.
				throw;
			}		
		}
    
		#endregion
	};

	[Brimeto.Types.Response]
	class SetRectificationEnable_Response : Brimeto.Types.Devices.DeviceResponse<SetRectificationEnable_Response>
	{

		#region Serialization

		/// <summary>
		/// Matches the request's Id and this class's Func_Id.
		/// </summary>
		public const byte Id = 11;

		/// <summary>
		/// C# default Constructor
		/// </summary>
		public SetRectificationEnable_Response()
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
				return 11;
			}
		}

		public override string Func_Name
		{
			get
			{
				return "SetRectificationEnable";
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
				// No payload, so parsing reads nothing and simply records completion.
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
