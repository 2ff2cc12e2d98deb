/*
 * Defines the SetWhiteBalanceSettings request and response pair (function id 7, interface id 39).
 * The request serializes three fields in order: a camera identifier, a WhiteBalanceMode enum and a
 * WhiteBalanceGain. The response has no payload. Both classes report a default timeout of 2, where
 * most messages here report 0. As elsewhere, Parsed becomes Complete only after every read
 * succeeds.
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
	class SetWhiteBalanceSettings_Request : Brimeto.Types.Devices.DeviceRequest<SetWhiteBalanceSettings_Request>
	{

		#region Serialization

		private CameraId cameraId;
		/// <summary>
		/// Written as an enum right after the camera id.
		/// </summary>
		private WhiteBalanceMode mode;
		/// <summary>
		/// Written last, through WhiteBalanceGain's own ToBinaryStream.
		/// </summary>
		private WhiteBalanceGain gain;
		public const byte Id = 7;

		/// <summary>
		/// C# default Constructor
		/// </summary>
		public SetWhiteBalanceSettings_Request()
		{
			// create instances of Brimeto argument types and assigned initial values to members
			this.cameraId = CameraId.IllegalCameraId;
			// The default constructor picks AutoSimple, so a request built without arguments asks
			// for that mode along with a default gain.
			this.mode = WhiteBalanceMode.AutoSimple;
			this.gain = new WhiteBalanceGain();
		}

		/// <summary>
		/// C# Constructor initializing all members
		/// </summary>
		/// <param name="cameraId">Type: CameraS.CameraId</param>
		/// <param name="mode">Type: WhiteBalanceMode</param>
		public SetWhiteBalanceSettings_Request(CameraId cameraId, WhiteBalanceMode mode, WhiteBalanceGain gain)
		{
			// All three values are stored as passed, with no check that the mode and gain fit
			// together.
			this.cameraId= cameraId;
			this.mode= mode;
			this.gain= gain;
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
		/// Getter and setter for mode
		/// </summary>
		public WhiteBalanceMode Mode
		{
			get
			{
				return this.mode;
			}
			set
			{
				this.mode = value;
			}
		}
		/// <summary>
		/// Getter and setter for gain
		/// </summary>
		public Brimeto.Sally.CameraS.WhiteBalanceGain Gain
		{
			get
			{
				return this.gain;
			}
			set
			{
				this.gain = value;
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
				return 7;
			}
		}

		public override string Func_Name
		{
			get
			{
				return "SetWhiteBalanceSettings";
			}
		}

		public override byte Func_InterfaceId
		{
			get
			{
				return 39;
			}
		}

			

		/// <summary>
		/// 2 here, unlike the 0 that most of these messages return; the response reports the same
		/// value.
		/// </summary>
		public override TU16 DefaultTimeOut
		{
			get
			{
				return 2;
			}
		}    

		public override void ToBinaryStream(BinaryWriter writer)
		{    
			try
			{
				// Field order on the wire is camera id, mode, then gain. ParseBinaryStream reads
				// the same sequence, so reordering here breaks the parse.
				Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<Brimeto.Sally.CameraS.CameraId>(this.cameraId, writer);
				Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<WhiteBalanceMode>(this.mode, writer);
				this.gain.ToBinaryStream(writer);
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
				// Both enums are read and cast directly, so any value present in the stream is
				// accepted.
				this.cameraId = (Brimeto.Sally.CameraS.CameraId)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<Brimeto.Sally.CameraS.CameraId>(reader);
				this.mode = (WhiteBalanceMode)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<WhiteBalanceMode>(reader);
				// Replaces gain through the out argument. A failure here leaves the camera id and
				// mode already updated, and Parsed becomes Failed.
				Brimeto.Types.Globals.UnPack<WhiteBalanceGain>(reader, out this.gain);	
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
	class SetWhiteBalanceSettings_Response : Brimeto.Types.Devices.DeviceResponse<SetWhiteBalanceSettings_Response>
	{

		#region Serialization

		public const byte Id = 7;

		/// <summary>
		/// C# default Constructor
		/// </summary>
		public SetWhiteBalanceSettings_Response()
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
				return 7;
			}
		}

		public override string Func_Name
		{
			get
			{
				return "SetWhiteBalanceSettings";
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
				return 2;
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
				// No fields to read, so the response is complete as soon as parsing is called.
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
