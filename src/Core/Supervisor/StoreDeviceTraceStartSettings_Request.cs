/*
 * Encodes a request with Id 37 that names a device by type and serial and carries a list of
 * TraceStoreStartSetting entries. ToBinaryStream writes the type, the serial and then the list
 * through its TArray writer. ParseBinaryStream reads them in that order and records Complete, or
 * Failed with the exception rethrown. The list is exposed as a plain array through casts, while
 * the other two fields are exposed as they are. The paired response carries no payload.
 */
using System.IO;
using Brimeto.Core.DeviceCommon;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.Supervisor
{
/// <summary>
/// StoreDeviceTraceStartSettings
/// </summary>
[Types.Request()]
internal class StoreDeviceTraceStartSettings_Request : DeviceRequest<StoreDeviceTraceStartSettings_Request>
{
	#region PRIVATE VARIABLES
	private TU8 deviceType;
	private TU32 deviceSerial;
	/// <summary>
	/// The list comes last on the wire, so the two device fields before it keep their positions
	/// whatever its length.
	/// </summary>
	private TArray<TraceStoreStartSetting> traceStoreStartSettings;
	#endregion PRIVATE VARIABLES

	#region Public Variables
	//ID
	public const byte Id = 37;
	#endregion Public Variables

	#region Construction/Destruction
	/// <summary>
	/// Default constructor.
	/// </summary>
	public StoreDeviceTraceStartSettings_Request()
	{
		deviceType = new TU8();
		deviceSerial = new TU32();
		// Each field starts as a new instance, so a default request has a value in every member
		// whether it is serialized or parsed into.
		traceStoreStartSettings = new TArray<DeviceCommon.TraceStoreStartSetting>();
	}

	public StoreDeviceTraceStartSettings_Request(
		TU8 deviceType, 
		TU32 deviceSerial, 
		TArray<TraceStoreStartSetting> traceStoreStartSettings)
	{
		this.deviceType = deviceType;
		this.deviceSerial = deviceSerial;
		this.traceStoreStartSettings = traceStoreStartSettings;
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
    public TraceStoreStartSetting[] TraceStoreStartSettings
    {
        get
        {
            // Casts the TArray to an element array here, and the setter casts back, so the field
            // keeps the type that ToBinaryStream expects.
            return (DeviceCommon.TraceStoreStartSetting[])traceStoreStartSettings;
        }
        set
        {
            traceStoreStartSettings = (TArray<DeviceCommon.TraceStoreStartSetting>)value;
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
		get{ return StoreDeviceTraceStartSettings_Request.Id; }
	}
	/// <summary>
	/// Def_Name
	/// </summary>
	public override string Func_Name
	{
		get
		{
			return @"StoreDeviceTraceStartSettings";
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
			// This write must stay third to match the UnPack order in ParseBinaryStream.
			traceStoreStartSettings.ToBinaryStream(writer);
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
			Globals.UnPack(reader, out traceStoreStartSettings);
			// Set only after all three reads succeed. If the list read fails, deviceType and
			// deviceSerial already hold the new values while Parsed becomes Failed.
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
