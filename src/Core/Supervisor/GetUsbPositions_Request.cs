/*
 * Builds the GetUsbPositions request, function 22, which sends an array of DeviceInstance filters.
 * The array serializes itself through TArray, and the Filters property converts between that
 * TArray and a plain DeviceInstance array. This pair uses a DefaultTimeOut of 2, one less than the
 * other supervisor messages shown.
 */
namespace Brimeto.Core.Supervisor 
{
	using System;  
	using System.IO; 
	using Brimeto.Types; 
	using Brimeto.Types.Devices; 
	using System.Collections.Generic; 
	using Brimeto.Core.CommonTypes; 
	using System.ComponentModel;
	
	[Request]
	internal class GetUsbPositions_Request : DeviceRequest<GetUsbPositions_Request> 
	{ 
		/// <summary>
		/// Filter array sent as the whole payload; its wire layout comes from TArray and
		/// DeviceInstance.
		/// </summary>
		private TArray<DeviceInstance> filters; 
		public const byte Id = 22; 

		public GetUsbPositions_Request() 
		{ 
			filters = new TArray<DeviceInstance>(); 
		} 

		public GetUsbPositions_Request(TArray<DeviceInstance> filters)
		{ 
			this.filters = filters; 
		} 

		/// <summary> List of device instance filters </summary>
		public DeviceInstance[] Filters 
		{ 
			/// <summary> Gets the Filters </summary>
			get { return (DeviceInstance[])filters; } 
			/// <summary> Sets the Filters </summary>
			set { filters = (TArray<DeviceInstance>) value; } 
		} 

		[DefaultValue(false)] 
		public override bool IsInternal { get { return false; } } 
		public override Byte Func_Id { get {return 22; }} 
		public override string Func_Name { get {return "GetUsbPositions"; }} 
		public override Byte Func_InterfaceId { get {return 255; }} 
		public override TU16 DefaultTimeOut { get {return 2; } } 

		public override void ToBinaryStream(BinaryWriter writer) 
		{ 
			try 
			{ 
				filters.ToBinaryStream(writer);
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
				// Reading replaces the filters field wholesale through the out argument.
				Globals.UnPack(reader, out filters);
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
