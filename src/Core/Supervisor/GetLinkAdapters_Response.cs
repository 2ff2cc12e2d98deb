/*
 * Holds the reply for Id 39, a list of LinkTypeInstance entries answering a GetLinkAdapters
 * request. The list lives in a TArray field and is shown to callers as an array through Adapters.
 * ToBinaryStream writes it with the array's own writer, and ParseBinaryStream reads it with
 * Globals.UnPack before recording Complete, or Failed if the read throws.
 */
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.Supervisor
{
/// <summary>
/// GetLinkAdapters
/// </summary>
[Types.Response()]
internal class GetLinkAdapters_Response : DeviceResponse<GetLinkAdapters_Response>
{
	#region PRIVATE VARIABLES
	/// <summary>
	/// The sole payload field. Its encoding is whatever TArray writes, so the element count and the
	/// entries both come from it.
	/// </summary>
	private TArray<LinkTypeInstance> adapters;
	#endregion PRIVATE VARIABLES

	#region Public Variables
	//ID
	public const byte Id = 39;
	#endregion Public Variables

	#region Construction/Destruction
	/// <summary>
	/// Default constructor.
	/// </summary>
	public GetLinkAdapters_Response()
	{
		adapters = new TArray<LinkTypeInstance>();
	}

	public GetLinkAdapters_Response(
		TArray<LinkTypeInstance> adapters)
	{
		this.adapters = adapters;
	}
	#endregion Construction/Destruction

	#region Public Variables
	public LinkTypeInstance[] Adapters
	{
		get
		{
			// Cast to LinkTypeInstance[] here, and the setter casts back, so the field keeps the
			// TArray type that serialization needs.
			return (LinkTypeInstance[])adapters;
		}
		set
		{
			adapters = (TArray<LinkTypeInstance>)value;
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
		get{ return GetLinkAdapters_Response.Id; }
	}
	/// <summary>
	/// Def_Name
	/// </summary>
	public override string Func_Name
	{
		get
		{
			return @"GetLinkAdapters";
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
        get { return 3; }
    }
	#endregion Function Overloads

	#region Serialization
	public override void ToBinaryStream(BinaryWriter writer)
	{
		try
		{
			adapters.ToBinaryStream(writer);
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
			// Globals.UnPack must succeed before Parsed becomes Complete. An exception here goes
			// to the catch, which sets Failed and rethrows.
			Globals.UnPack(reader, out adapters);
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
