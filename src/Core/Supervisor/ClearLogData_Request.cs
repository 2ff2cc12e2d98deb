/*
 * Builds a request, marked obsolete, that names a device by type and serial and adds a FileArea,
 * and moves it to and from a binary stream. ToBinaryStream writes the type, the serial and then
 * the area, the last one as an enum through CalrivoSerializeRoot. ParseBinaryStream reads the same
 * three fields in the same order and sets Parsed to Complete, or to Failed on an exception. Its Id
 * of 42 is shared with the response class of the same name, and the Obsolete attribute makes the
 * compiler warn wherever this type is used.
 */
using System;
using System.IO;
using Brimeto.Core.FileTransfer;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.Supervisor
{
/// <summary>
/// ClearLogData
/// </summary>
[Obsolete]
[Types.Request()]
internal class ClearLogData_Request : DeviceRequest<ClearLogData_Request>
{
	#region PRIVATE VARIABLES
	private TU8 deviceType;
	private TU32 deviceSerial;
	/// <summary>
	/// Unlike the two fields above, this is an enum, so it goes through the CalrivoSerializeRoot
	/// enum helpers rather than its own ToBinaryStream.
	/// </summary>
	private FileArea fileArea;
	#endregion PRIVATE VARIABLES

	#region Public Variables
	//ID
	public const byte Id = 42;
	#endregion Public Variables

	#region Construction/Destruction
	/// <summary>
	/// Default constructor.
	/// </summary>
	public ClearLogData_Request()
	{
		deviceType = new TU8();
		deviceSerial = new TU32();
		// Stays FileArea.None until a caller or ParseBinaryStream sets it.
		fileArea = FileArea.None;
	}

	public ClearLogData_Request(
		TU8 deviceType, 
		TU32 deviceSerial, 
		FileArea fileArea)
	{
		this.deviceType = deviceType;
		this.deviceSerial = deviceSerial;
		this.fileArea = fileArea;
	}
	#endregion Construction/Destruction

	#region Public Variables
	public TU8 DeviceType
	{
		get
		{
			return deviceType; 
		}
		set
		{
			deviceType = value;
		}
	}
	public TU32 DeviceSerial
	{
		get
		{
			return deviceSerial; 
		}
		set
		{
			deviceSerial = value;
		}
	}
	public FileArea FileArea
	{
		get
		{
			return fileArea; 
		}
		set
		{
			fileArea = value;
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
		get{ return ClearLogData_Request.Id; }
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
	public override void ToBinaryStream(BinaryWriter writer)
	{
		try
		{
			deviceType.ToBinaryStream(writer);
			deviceSerial.ToBinaryStream(writer);
			// The enum is written last, so ReadEnum in ParseBinaryStream must take it from that
			// same final position.
			CalrivoSerializeRoot.WriteEnum<FileArea>(fileArea, writer);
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
			Globals.UnPack(reader, out deviceType);
			Globals.UnPack(reader, out deviceSerial);
			// ReadEnum's result is cast back to FileArea before it is stored.
			fileArea = (FileArea)CalrivoSerializeRoot.ReadEnum<FileArea>(reader);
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
