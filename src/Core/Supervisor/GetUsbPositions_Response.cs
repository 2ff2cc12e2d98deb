/*
 * Holds the reply to GetUsbPositions, function 22: an array of UsbPosition entries. ToBinaryStream
 * hands the array to TArray for writing, and ParseBinaryStream reads it back with Globals.UnPack,
 * then sets Parsed to Complete, or to Failed before rethrowing. Its DefaultTimeOut of 2 matches
 * the request class.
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
	
	[Response]
	internal class GetUsbPositions_Response : DeviceResponse<GetUsbPositions_Response> 
	{ 
		/// <summary>
		/// Kept as TArray for serialization; the Positions property exposes it as UsbPosition[]
		/// through TArray's explicit conversions.
		/// </summary>
		private TArray<UsbPosition> positions; 
		public const byte Id = 22; 

		public GetUsbPositions_Response() 
		{ 
			positions = new TArray<UsbPosition>(); 
		} 

		public GetUsbPositions_Response(TArray<UsbPosition> positions)
		{ 
			this.positions = positions; 
		} 

		/// <summary> List of USB positions </summary>
		public UsbPosition[] Positions 
		{ 
			/// <summary> Gets the Positions </summary>
			get { return (UsbPosition[])positions; } 
			/// <summary> Sets the Positions </summary>
			set { positions = (TArray<UsbPosition>) value; } 
		} 

		[DefaultValue(false)] 
		public override bool IsInternal { get { return false; } } 
		public override Byte Func_Id { get {return 22; }} 
		public override string Func_Name { get {return "GetUsbPositions"; }} 
		public override Byte Func_InterfaceId { get {return 255; }} 
		/// <summary>
		/// Keep this value in step with GetUsbPositions_Request, which reports the same 2.
		/// </summary>
		public override TU16 DefaultTimeOut { get {return 2; } } 

		public override void ToBinaryStream(BinaryWriter writer) 
		{ 
			try 
			{ 
				positions.ToBinaryStream(writer);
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
				Globals.UnPack(reader, out positions);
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
