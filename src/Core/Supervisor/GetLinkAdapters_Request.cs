using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.Supervisor
{
/// <summary>
/// GetLinkAdapters
/// </summary>
[Types.Request()]
internal class GetLinkAdapters_Request : DeviceRequest<GetLinkAdapters_Request>
{
	#region PRIVATE VARIABLES
	/// <summary>
	/// The filter is carried as an enum written by CalrivoSerializeRoot.
	/// </summary>
	private LinkTypes filter;
	#endregion PRIVATE VARIABLES

	#region Public Variables
	//ID
	public const byte Id = 39;
	#endregion Public Variables

	#region Construction/Destruction
	/// <summary>
	/// Default constructor.
	/// </summary>
	public GetLinkAdapters_Request()
	{
		// The default is LinkTypes.Any.
		filter = LinkTypes.Any;
	}

	public GetLinkAdapters_Request(
		LinkTypes filter)
	{
		this.filter = filter;
	}
	#endregion Construction/Destruction

	#region Public Variables
	public LinkTypes Filter
	{
		get
		{
			return filter; 
		}
		set
		{
			filter = value;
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
		// Id 39 pairs this request with GetLinkAdapters_Response.
		get{ return GetLinkAdapters_Request.Id; }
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
        // The timeout is 3, shorter than for the trace messages.
        get { return 3; }
    }
	#endregion Function Overloads

	#region Serialization
	public override void ToBinaryStream(BinaryWriter writer)
	{
		try
		{
			// WriteEnum and ReadEnum must stay paired, so both sides agree on how the enum is
			// encoded.
			CalrivoSerializeRoot.WriteEnum<LinkTypes>(filter, writer);
		}
		catch (System.Exception)
		{
			throw;
		}
	}
	/// <summary>
	/// The count argument is not used.
	/// </summary>
	public override void ParseBinaryStream(BinaryReader reader, int count)
	{
		try
		{
			// The cast back to LinkTypes is needed because ReadEnum's return is cast here.
			filter = (LinkTypes)CalrivoSerializeRoot.ReadEnum<LinkTypes>(reader);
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
