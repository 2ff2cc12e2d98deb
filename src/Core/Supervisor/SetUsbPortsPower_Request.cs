namespace Brimeto.Core.Supervisor 
{
	using System;  
	using System.IO; 
	using Brimeto.Types; 
	using Brimeto.Types.Devices; 
	using Brimeto.Core.CommonTypes; 
	using System.ComponentModel;
	
	/// <summary>
	/// Switches power on or off for the USB ports chosen by the hubChain bit mask.
	/// </summary>
	[Request]
	internal class SetUsbPortsPower_Request : DeviceRequest<SetUsbPortsPower_Request> 
	{ 
		private TU32 hubChain; 
		private TBool powerOn; 
		public const byte Id = 21; 

		public SetUsbPortsPower_Request() 
		{ 
			hubChain = new TU32(); 
			powerOn = new TBool(); 
		} 

		public SetUsbPortsPower_Request(TU32 hubChain, TBool powerOn)
		{ 
			this.hubChain = hubChain; 
			this.powerOn = powerOn; 
		} 

		/// <summary> The USB port per hub bits to Set. Each bit in the 32bit value address an individual port on the hub being addressed by hubChain. LSb=Port1, bit 31=Port 32 </summary>
		public TU32 HubChain 
		{ 
			/// <summary> Gets the HubChain </summary>
			get { return hubChain; } 
			/// <summary> Sets the HubChain </summary>
			set { hubChain = value; } 
		} 

		/// <summary> True #TSIC_SETUSBPORTPOWER_ON or FALSE #TSIC_SETUSBPORTPOWER_OFF </summary>
		public TBool PowerOn 
		{ 
			/// <summary> Gets the PowerOn </summary>
			get { return powerOn; } 
			/// <summary> Sets the PowerOn </summary>
			set { powerOn = value; } 
		} 

		[DefaultValue(false)] 
		public override bool IsInternal { get { return false; } } 
		public override Byte Func_Id { get {return 21; }} 
		public override string Func_Name { get {return "SetUsbPortsPower"; }} 
		public override Byte Func_InterfaceId { get {return 255; }} 
		public override TU16 DefaultTimeOut { get {return 3; } } 

		/// <summary>
		/// The 32-bit mask is written first, then the on/off flag, and the parser reads them in the
		/// same order.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer) 
		{ 
			try 
			{ 
				hubChain.ToBinaryStream(writer);
				powerOn.ToBinaryStream(writer);
			} 
			catch(Exception) 
			{ 
				throw; 
			} 
		} 

		public override void ParseBinaryStream(BinaryReader reader, int count) 
		{ 
			try 
			{ 
				Globals.UnPack(reader, out hubChain);
				Globals.UnPack(reader, out powerOn);
				Parsed = ParsedStatus.Complete; 
			}
			catch(Exception) 
			{ 
				Parsed = ParsedStatus.Failed;
				throw; 
			} 
		} 
		
	} 
} 
