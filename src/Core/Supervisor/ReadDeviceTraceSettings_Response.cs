/*
 * Carries the reply for Id 35, a list of DeviceTraceChannelSettings from the Supervisor namespace.
 * The list is stored as a TArray and offered to callers as an array, under a property that has the
 * same name as the element type. ToBinaryStream delegates to the TArray writer, and
 * ParseBinaryStream reads the list with Globals.UnPack and marks Parsed Complete, or Failed if the
 * read throws.
 */
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.Supervisor
{
/// <summary>
/// ReadDeviceTraceSettings
/// </summary>
[Types.Response()]
internal class ReadDeviceTraceSettings_Response : DeviceResponse<ReadDeviceTraceSettings_Response>
{
	#region PRIVATE VARIABLES
	/// <summary>
	/// Inside this class the simple name DeviceTraceChannelSettings also names the property. That
	/// is why the constructor and the property qualify the element type with Supervisor.
	/// </summary>
	private TArray<DeviceTraceChannelSettings> deviceTraceChannelSettings;
	#endregion PRIVATE VARIABLES

	#region Public Variables
	//ID
	public const byte Id = 35;
	#endregion Public Variables

	#region Construction/Destruction
	/// <summary>
	/// Default constructor.
	/// </summary>
	public ReadDeviceTraceSettings_Response()
	{
		// A default reply starts with a new TArray, which gives ToBinaryStream an instance to
		// call.
		deviceTraceChannelSettings = new TArray<Supervisor.DeviceTraceChannelSettings>();
	}

	public ReadDeviceTraceSettings_Response(
		TArray<DeviceTraceChannelSettings> deviceTraceChannelSettings)
	{
		this.deviceTraceChannelSettings = deviceTraceChannelSettings;
	}
	#endregion Construction/Destruction

	#region Public Variables
	public DeviceTraceChannelSettings[] DeviceTraceChannelSettings
	{
		get
		{
			// Explicit casts convert between the TArray field and the array the property exposes,
			// one cast in each direction.
			return (Supervisor.DeviceTraceChannelSettings[])deviceTraceChannelSettings;
		}
		set
		{
			deviceTraceChannelSettings = (TArray<Supervisor.DeviceTraceChannelSettings>)value;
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
		get{ return ReadDeviceTraceSettings_Response.Id; }
	}
	/// <summary>
	/// Def_Name
	/// </summary>
	public override string Func_Name
	{
		get
		{
			return @"ReadDeviceTraceSettings";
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
            deviceTraceChannelSettings.ToBinaryStream(writer);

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
			// UnPack takes the list's length and entries from the stream, and Complete is set only
			// after a successful read.
			Globals.UnPack(reader, out deviceTraceChannelSettings);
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
