/*
 * Holds the reply for Id 36, which is a TArray of TraceBitInformation entries. ToBinaryStream
 * hands the whole array to its own writer, and ParseBinaryStream rebuilds it with Globals.UnPack
 * and then records Complete, or Failed if unpacking throws. The BitDescriptionList property
 * converts between the TArray field and a plain array with a cast in each direction.
 */
using System.IO;
using Brimeto.Core.DeviceCommon;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.Supervisor
{
/// <summary>
/// DeviceTraceMaskBitInformation
/// </summary>
[Types.Response()]
internal class DeviceTraceMaskBitInformation_Response : DeviceResponse<DeviceTraceMaskBitInformation_Response>
{
	#region PRIVATE VARIABLES
	/// <summary>
	/// Kept as a TArray so the array can write and read itself. Callers see it as a plain array
	/// through BitDescriptionList.
	/// </summary>
	private TArray<TraceBitInformation> bitDescriptionList;
	#endregion PRIVATE VARIABLES

	#region Public Variables
	//ID
	public const byte Id = 36;
	#endregion Public Variables

	#region Construction/Destruction
	/// <summary>
	/// Default constructor.
	/// </summary>
	public DeviceTraceMaskBitInformation_Response()
	{
		// Starts with a new TArray, so ToBinaryStream has an instance to call even before any
		// parse.
		bitDescriptionList = new TArray<DeviceCommon.TraceBitInformation>();
	}

	public DeviceTraceMaskBitInformation_Response(
		TArray<TraceBitInformation> bitDescriptionList)
	{
		this.bitDescriptionList = bitDescriptionList;
	}
	#endregion Construction/Destruction

	#region Public Variables
	public TraceBitInformation[] BitDescriptionList
	{
		get
		{
			// The getter converts the field with an explicit cast and the setter casts the other
			// way, so the field always stays a TArray.
			return (DeviceCommon.TraceBitInformation[])bitDescriptionList;
		}
		set
		{
			bitDescriptionList = (TArray<DeviceCommon.TraceBitInformation>)value;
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
		get{ return DeviceTraceMaskBitInformation_Response.Id; }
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
            bitDescriptionList.ToBinaryStream(writer);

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
			// UnPack reads the array whole, so the array's own encoding decides how many entries
			// follow.
			Globals.UnPack(reader, out bitDescriptionList);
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
