/*
 * Builds a request with Id 43 that carries flags, a client id and a client name, and converts it
 * to and from bytes. The three fields go on the wire in the order flags, clientId, clientName.
 * ParseBinaryStream reads them back in that same order before marking Complete, or Failed on an
 * exception. IsInternal returns true here, where the other message classes in these files return
 * false.
 */
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.Supervisor
{
/// <summary>
/// RegisterClientToSupervisor2
/// </summary>
[Types.Request()]
internal class RegisterClientToSupervisor2_Request : DeviceRequest<RegisterClientToSupervisor2_Request>
{
	#region PRIVATE VARIABLES
	/// <summary>
	/// Carried as a single TU32 value. No individual bits are read or set in this class.
	/// </summary>
	private TU32 flags;
	private TU32 clientId;
	/// <summary>
	/// Written last, after the two TU32 fields, so its encoded length cannot shift their positions.
	/// </summary>
	private TStringA clientName;
	#endregion PRIVATE VARIABLES

	#region Public Variables
	//ID
	public const byte Id = 43;
	#endregion Public Variables

	#region Construction/Destruction
	/// <summary>
	/// Default constructor.
	/// </summary>
	public RegisterClientToSupervisor2_Request()
	{
		flags = new TU32();
		clientId = new TU32();
		clientName = new TStringA();
	}

	public RegisterClientToSupervisor2_Request(
		TU32 flags, 
		TU32 clientId, 
		TStringA clientName)
	{
		this.flags = flags;
		this.clientId = clientId;
		this.clientName = clientName;
	}
	#endregion Construction/Destruction

	#region Public Variables
	public TU32 Flags
	{
		get
		{
			return flags; 
		}
		set
		{
			flags = value;
		}
	}
	public TU32 ClientId
	{
		get
		{
			return clientId; 
		}
		set
		{
			clientId = value;
		}
	}
	public TStringA ClientName
	{
		get
		{
			return clientName; 
		}
		set
		{
			clientName = value;
		}
	}
	#endregion PRIVATE VARIABLES  Public Variables

	#region Function Overloads
	[System.ComponentModel.DefaultValue(false)]
	public override bool IsInternal
	{
        // Returns true, while every other message class shown here returns false. The attribute
        // above only declares false as the default value.
        get{ return true; }
	}
	/// <summary>
	/// Def Id
	/// </summary>
	public override byte Func_Id
	{
		get{ return RegisterClientToSupervisor2_Request.Id; }
	}
	/// <summary>
	/// Def_Name
	/// </summary>
	public override string Func_Name
	{
		get
		{
			return @"RegisterClientToSupervisor2";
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
			flags.ToBinaryStream(writer);
			clientId.ToBinaryStream(writer);
			// The name follows the two TU32 fields, so ParseBinaryStream must also read it third.
			clientName.ToBinaryStream(writer);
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
			Globals.UnPack(reader, out flags);
			Globals.UnPack(reader, out clientId);
			Globals.UnPack(reader, out clientName);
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
