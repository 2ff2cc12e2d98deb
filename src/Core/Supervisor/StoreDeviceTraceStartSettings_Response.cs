/*
 * Represents the empty reply with Id 37 to StoreDeviceTraceStartSettings. It holds no fields and
 * writes no bytes, and parsing consumes nothing before setting Parsed to Complete. The Id, name,
 * interface value 255 and timeout 5 all match the request class.
 */
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.Supervisor
{
/// <summary>
/// StoreDeviceTraceStartSettings
/// </summary>
[Types.Response()]
internal class StoreDeviceTraceStartSettings_Response : DeviceResponse<StoreDeviceTraceStartSettings_Response>
{
	#region Public Variables
	//ID
	public const byte Id = 37;
	#endregion Public Variables

	#region Construction/Destruction
	/// <summary>
	/// Default constructor.
	/// </summary>
	public StoreDeviceTraceStartSettings_Response()
	{
	}
	#endregion Construction/Destruction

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
		get{ return StoreDeviceTraceStartSettings_Response.Id; }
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
	/// <summary>
	/// The body is empty, so the reply adds no payload bytes to the writer.
	/// </summary>
	public override void ToBinaryStream(BinaryWriter writer)
	{
		try
		{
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
			// There are no fields to read, so Complete is set at once and the reader is left where
			// it was.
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
