/*
 * Holds the reply to the request with Id 38 and has no fields of its own, so serialization writes
 * no bytes and parsing consumes none. The Id, name, interface value and timeout are the same as in
 * the request class.
 */
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.Supervisor
{
/// <summary>
/// ClearDeviceStoredTraceSettings
/// </summary>
[Types.Response()]
internal class ClearDeviceStoredTraceSettings_Response : DeviceResponse<ClearDeviceStoredTraceSettings_Response>
{
	#region Public Variables
	//ID
	public const byte Id = 38;
	#endregion Public Variables

	#region Construction/Destruction
	/// <summary>
	/// Default constructor.
	/// </summary>
	public ClearDeviceStoredTraceSettings_Response()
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
		get{ return ClearDeviceStoredTraceSettings_Response.Id; }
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
	/// <summary>
	/// Writes nothing, so the reply body is empty on the wire.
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
			// Marks the reply Complete without touching the reader, because there are no fields to
			// read. Any bytes the reader still holds are left unread.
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
