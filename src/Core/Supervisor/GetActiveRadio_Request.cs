using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.Supervisor
{
/// <summary>
/// GetActiveRadio
/// </summary>
[Obsolete]
[Types.Request()]
internal class GetActiveRadio_Request : DeviceRequest<GetActiveRadio_Request>
{
	#region Public Variables
	//ID
	public const byte Id = 41;
	#endregion Public Variables

	#region Construction/Destruction
	/// <summary>
	/// Default constructor.
	/// </summary>
	public GetActiveRadio_Request()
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
		// Id 41 pairs this request with GetActiveRadio_Response.
		get{ return GetActiveRadio_Request.Id; }
	}
	/// <summary>
	/// Def_Name
	/// </summary>
	public override string Func_Name
	{
		get
		{
			return @"GetActiveRadio";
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
        get { return 2; }
    }
	#endregion Function Overloads

	#region Serialization
	/// <summary>
	/// This request has no payload, so only its id identifies it.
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
	/// There is nothing to read, so the message always parses as Complete.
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
