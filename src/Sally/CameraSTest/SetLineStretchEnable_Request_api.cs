/*
 * Defines the SetLineStretchEnable request and response pair (function id 10, interface id 39).
 * The request carries a camera identifier followed by a TBool flag. The response carries nothing,
 * so its serialize and parse methods only set status. The request's ToBinaryStream and
 * ParseBinaryStream handle the two fields in the same order. Parsed is Complete only after both
 * reads succeed.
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
	class SetLineStretchEnable_Request : Brimeto.Types.Devices.DeviceRequest<SetLineStretchEnable_Request>
	{

		#region Serialization

		/// <summary>
		/// Defaults to IllegalCameraId until a caller assigns a camera.
		/// </summary>
		private CameraId cameraId;
		/// <summary>
		/// Written after the camera id; starts as a default TBool from the parameterless
		/// constructor.
		/// </summary>
		private Brimeto.Types.TBool enable;
		public const byte Id = 10;

		/// <summary>
		/// C# default Constructor
		/// </summary>
		public SetLineStretchEnable_Request()
		{
			// create instances of Brimeto argument types and assigned initial values to members
			this.cameraId = CameraId.IllegalCameraId;
			this.enable = new Brimeto.Types.TBool();
		}

		/// <summary>
		/// C# Constructor initializing all members
		/// </summary>
		/// <param name="cameraId">Type: CameraS.CameraId</param>
		/// <param name="enable">Type: Brimeto.Types.TBool</param>
		public SetLineStretchEnable_Request(CameraId cameraId, Brimeto.Types.TBool enable)
		{
			// Both values are stored as passed, without validation.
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
				return 10;
			}
		}

		public override string Func_Name
		{
			get
			{
				return "SetLineStretchEnable";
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
				// The camera enum goes first and the flag second. ParseBinaryStream relies on this
				// order, so the two methods must change together.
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
				// Read in the same order as written: enum first, then the TBool that follows it.
				this.cameraId = (Brimeto.Sally.CameraS.CameraId)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<Brimeto.Sally.CameraS.CameraId>(reader);
				// If this read throws, cameraId has already been replaced while enable keeps its
				// old value; Parsed then becomes Failed.
				Brimeto.Types.Globals.UnPack<Brimeto.Types.TBool>(reader, out this.enable);	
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

	[Brimeto.Types.Response]
	class SetLineStretchEnable_Response : Brimeto.Types.Devices.DeviceResponse<SetLineStretchEnable_Response>
	{

		#region Serialization

		/// <summary>
		/// Same id as the request, and returned again by Func_Id.
		/// </summary>
		public const byte Id = 10;

		/// <summary>
		/// C# default Constructor
		/// </summary>
		public SetLineStretchEnable_Response()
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
				return 10;
			}
		}

		public override string Func_Name
		{
			get
			{
				return "SetLineStretchEnable";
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
				// An empty response has nothing to read, so it is marked complete without touching
				// the reader.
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
