/*
 * Sends an obsolete request with Id 40 that carries a TArray of LinkTypeWrap values, the same
 * element type GetActiveRadio returns. The array is written by its own ToBinaryStream and read
 * back through Globals.UnPack. After that read, Parsed becomes Complete, or Failed if reading
 * throws. The matching response class has no payload.
 */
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
[Types.Request()]
internal class SetActiveRadio_Request : DeviceRequest<SetActiveRadio_Request>
{
	#region PRIVATE VARIABLES
	/// <summary>
	/// The only payload. The Radios property exposes it as LinkTypeWrap[] through casts.
	/// </summary>
	private TArray<LinkTypeWrap> radios;
	#endregion PRIVATE VARIABLES

	#region Public Variables
	//ID
	public const byte Id = 40;
	#endregion Public Variables

	#region Construction/Destruction
	/// <summary>
	/// Default constructor.
	/// </summary>
	public SetActiveRadio_Request()
	{
		// A new TArray gives a default request something to serialize before Radios is set.
		radios = new TArray<LinkTypeWrap>();
	}

	public SetActiveRadio_Request(
		TArray<LinkTypeWrap> radios)
	{
		this.radios = radios;
	}
	#endregion Construction/Destruction

	#region Public Variables
	public LinkTypeWrap[] Radios
	{
		get
		{
			return (LinkTypeWrap[])radios;
		}
		set
		{
			radios = (TArray<LinkTypeWrap>)value;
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
		get{ return SetActiveRadio_Request.Id; }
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
	public override void ToBinaryStream(BinaryWriter writer)
	{
		try
		{
			radios.ToBinaryStream(writer);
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
			// Replaces the whole array with what is read, so the earlier contents are dropped when
			// the read succeeds.
			Globals.UnPack(reader, out radios);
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
