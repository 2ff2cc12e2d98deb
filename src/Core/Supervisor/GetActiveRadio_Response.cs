/*
 * Carries the obsolete reply for Id 41, a TArray of LinkTypeWrap values that callers reach as an
 * array through Radios. Serialization passes the array to its own ToBinaryStream. Parsing replaces
 * the array with what Globals.UnPack reads and sets Parsed to Complete, or to Failed with the
 * exception rethrown. The default timeout of 2 matches the request class of the same name.
 */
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
[Types.Response()]
internal class GetActiveRadio_Response : DeviceResponse<GetActiveRadio_Response>
{
	#region PRIVATE VARIABLES
	/// <summary>
	/// The only payload. Radios converts it to and from LinkTypeWrap[] by casts.
	/// </summary>
	private TArray<LinkTypeWrap> radios;
	#endregion PRIVATE VARIABLES

	#region Public Variables
	//ID
	public const byte Id = 41;
	#endregion Public Variables

	#region Construction/Destruction
	/// <summary>
	/// Default constructor.
	/// </summary>
	public GetActiveRadio_Response()
	{
		// A fresh TArray gives ToBinaryStream an instance to call on before any parse has run.
		radios = new TArray<LinkTypeWrap>();
	}

	public GetActiveRadio_Response(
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
		get{ return GetActiveRadio_Response.Id; }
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
			// UnPack must assign a newly read array to the field through its out parameter, and
			// Complete is set only if that step succeeds.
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
