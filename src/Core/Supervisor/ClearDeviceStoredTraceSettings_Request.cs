/*
 * Carries a request that names one device by type and serial, and turns it into bytes and back.
 * ToBinaryStream writes the type and then the serial, and ParseBinaryStream reads them in that
 * same order before marking the message Complete, or Failed if a read throws. Its Id of 38 is
 * shared with the response class of the same name, which carries no payload.
 */
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.Supervisor
{
/// <summary>
/// ClearDeviceStoredTraceSettings
/// </summary>
[Types.Request()]
internal class ClearDeviceStoredTraceSettings_Request : DeviceRequest<ClearDeviceStoredTraceSettings_Request>
{
	#region PRIVATE VARIABLES
	/// <summary>
	/// Written and read first, ahead of deviceSerial.
	/// </summary>
	private TU8 deviceType;
	private TU32 deviceSerial;
	#endregion PRIVATE VARIABLES

	#region Public Variables
	//ID
	public const byte Id = 38;
	#endregion Public Variables

	#region Construction/Destruction
	/// <summary>
	/// Default constructor.
	/// </summary>
	public ClearDeviceStoredTraceSettings_Request()
	{
		// Both fields start as fresh instances, so a default-constructed request can be serialized
		// or parsed into without further setup.
		deviceType = new TU8();
		deviceSerial = new TU32();
	}

	public ClearDeviceStoredTraceSettings_Request(
		TU8 deviceType, 
		TU32 deviceSerial)
	{
		this.deviceType = deviceType;
		this.deviceSerial = deviceSerial;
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
		get{ return ClearDeviceStoredTraceSettings_Request.Id; }
	}
	/// <summary>
	/// Def_Name
	/// </summary>
	public override string Func_Name
	{
		get
		{
			return @"ClearDeviceStoredTraceSettings";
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
			// The write order here must match the read order in ParseBinaryStream. Swapping these
			// two lines would make the receiver read the serial's bytes as the type.
			deviceSerial.ToBinaryStream(writer);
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
			// Complete is set only after both reads succeed. If the stream runs short, a read
			// throws before this line, and the catch marks the message Failed before rethrowing.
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
