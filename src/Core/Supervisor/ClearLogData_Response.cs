using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.Supervisor
{
/// <summary>
/// ClearLogData
/// </summary>
[Obsolete]
[Types.Response()]
internal class ClearLogData_Response : DeviceResponse<ClearLogData_Response>
{
	#region Public Variables
	//ID
	public const byte Id = 42;
	#endregion Public Variables

	#region Construction/Destruction
	/// <summary>
	/// Default constructor.
	/// </summary>
	public ClearLogData_Response()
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
		// Id 42 pairs this response with ClearLogData_Request.
		get{ return ClearLogData_Response.Id; }
	}
	/// <summary>
	/// Def_Name
	/// </summary>
	public override string Func_Name
	{
		get
		{
			return @"ClearLogData";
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
	/// This response has no payload, so nothing is written.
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
	/// <summary>
	/// There is nothing to read; the message is marked Complete on arrival.
	/// </summary>
	public override void ParseBinaryStream(BinaryReader reader, int count)
	{
		try
		{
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
