/*
 * Encodes a request that identifies a device by type and serial and adds a TU16 trace channel, and
 * restores it from bytes. The three fields are written and read in the fixed order type, serial,
 * channel. ParseBinaryStream sets Parsed to Complete after the last read, or to Failed if any read
 * throws. Id 36 is shared with the response class, whose payload is a list of TraceBitInformation.
 */
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.Supervisor
{
/// <summary>
/// DeviceTraceMaskBitInformation
/// </summary>
[Types.Request()]
internal class DeviceTraceMaskBitInformation_Request : DeviceRequest<DeviceTraceMaskBitInformation_Request>
{
	#region PRIVATE VARIABLES
	private TU8 deviceType;
	private TU32 deviceSerial;
	/// <summary>
	/// The third and last field on the wire, after deviceType and deviceSerial.
	/// </summary>
	private TU16 traceChannel;
	#endregion PRIVATE VARIABLES

	#region Public Variables
	//ID
	public const byte Id = 36;
	#endregion Public Variables

	#region Construction/Destruction
	/// <summary>
	/// Default constructor.
	/// </summary>
	public DeviceTraceMaskBitInformation_Request()
	{
		// Each field gets its own new instance, so serializing or parsing into a default request
		// finds no field without a value.
		deviceType = new TU8();
		deviceSerial = new TU32();
		traceChannel = new TU16();
	}

	public DeviceTraceMaskBitInformation_Request(
		TU8 deviceType, 
		TU32 deviceSerial, 
		TU16 traceChannel)
	{
		this.deviceType = deviceType;
		this.deviceSerial = deviceSerial;
		this.traceChannel = traceChannel;
	}
	#endregion Construction/Destruction

	#region Public Variables
	public TU8 DeviceType
	{
		get
		{
			return deviceType; 
		}
		set
		{
			deviceType = value;
		}
	}
	public TU32 DeviceSerial
	{
		get
		{
			return deviceSerial; 
		}
		set
		{
			deviceSerial = value;
		}
	}
	public TU16 TraceChannel
	{
		get
		{
			return traceChannel; 
		}
		set
		{
			traceChannel = value;
		}
	}
	#endregion PRIVATE VARIABLES  Public Variables

	#region Function Overloads
	[System.ComponentModel.DefaultValue(false)]
	public override bool IsInternal
	{
		get{ return false; }
	}
	/// <summary>
	/// Def Id
	/// </summary>
	public override byte Func_Id
	{
		get{ return DeviceTraceMaskBitInformation_Request.Id; }
	}
	/// <summary>
	/// Def_Name
	/// </summary>
	public override string Func_Name
	{
		get
		{
			return @"DeviceTraceMaskBitInformation";
		}
	}
	/// <summary>
	/// Returns "Interface ID" as defined in the command file or in the construction.
	/// </summary>
	public override byte Func_InterfaceId
	{
		get{ return 255; }
	}
    public override TU16 DefaultTimeOut
    {
        get { return 5; }
    }
	#endregion Function Overloads

	#region Serialization
	public override void ToBinaryStream(BinaryWriter writer)
	{
		try
		{
			deviceType.ToBinaryStream(writer);
			deviceSerial.ToBinaryStream(writer);
			// This order must mirror ParseBinaryStream. Any new field has to be added at the same
			// position in both methods.
			traceChannel.ToBinaryStream(writer);
		}
		catch (System.Exception)
		{
			throw;
		}
	}
	public override void ParseBinaryStream(BinaryReader reader, int count)
	{
		try
		{
			Globals.UnPack(reader, out deviceType);
			Globals.UnPack(reader, out deviceSerial);
			Globals.UnPack(reader, out traceChannel);
			// Reached only when all three reads succeed. With partial input, the fields read so
			// far are already overwritten while the catch below records Failed.
			this.Parsed = ParsedStatus.Complete;
		}
		catch (System.Exception)
		{
			this.Parsed = ParsedStatus.Failed;
			throw;
		}
	}
	#endregion Serialization
}
}
