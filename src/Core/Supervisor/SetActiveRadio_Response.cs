using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.Supervisor
{
/// <summary>
/// SetActiveRadio
/// </summary>
[Obsolete]
[Types.Response()]
internal class SetActiveRadio_Response : DeviceResponse<SetActiveRadio_Response>
{
	#region Public Variables
	//ID
	public const byte Id = 40;
	#endregion Public Variables

	#region Construction/Destruction
	/// <summary>
	/// Default constructor.
	/// </summary>
	public SetActiveRadio_Response()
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
		// Id 40 pairs this response with SetActiveRadio_Request.
		get{ return SetActiveRadio_Response.Id; }
	}
	/// <summary>
	/// Def_Name
	/// </summary>
	public override string Func_Name
	{
		get
		{
			return @"SetActiveRadio";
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
