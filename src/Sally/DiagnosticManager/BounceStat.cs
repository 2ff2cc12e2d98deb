/*
 * Holds one bounce-test measurement, a time and a packet size, as a device value. Two instances
 * compare field by field, and the value writes or reads its two fields as binary with the time
 * first. Parsing must read in that same order, or the two fields would swap.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.DiagnosticManager
{
	[Data]	
internal class BounceStat: DeviceValueType
{
	/// <summary>
	/// Type_Id returns this number, so each instance reports it as its type.
	/// </summary>
	public const ushort TypeId = 6657;
	private TU32 bounceTime;
	private TU16 packetSize;
	public TU32 BounceTime{
		get {return bounceTime;} 
		set {bounceTime = value; }
	}
	public TU16 PacketSize{
		get {return packetSize;} 
		set {packetSize = value; }
	}
	public override ushort Type_Id {
		get {
			return TypeId;
		}
	}
	public BounceStat()
	{
		bounceTime = new TU32();
		packetSize = new TU16();
		}
	public BounceStat(TU32 bounceTime, TU16 packetSize)
	{
		this.bounceTime = bounceTime;
		this.packetSize = packetSize;
		}
	public override int GetHashCode() 
	{
		return 0;
	}
	public override bool Equals(Object obj) 
	{
		if(obj == null)
			return false;

		// Only an exact BounceStat is compared by its fields; a subclass or any other type is
		// handed to DeviceValueType's Equals.
		if(obj.GetType() == typeof(BounceStat) )
		{
			BounceStat p = (BounceStat)obj;

			if(!bounceTime.Equals(p.bounceTime))
				return false;
			if(!packetSize.Equals(p.packetSize))
				return false;

			return true;
		}
		else
			return base.Equals(obj);
	}
	public static bool operator == (BounceStat a, BounceStat b)
	{
		if( ((object)a) == null && ((object)b) == null)
			return true;
		// A null left side with a non-null right side is unequal; a null right side reaches
		// Equals, which returns false.
		if( ((object)a) == null)
			return false;
		return a.Equals(b);
	}
	public static bool operator != (BounceStat a, BounceStat b)
	{
		return !(a == b);
	}
	public override void ToBinaryStream( BinaryWriter writer)
	{
		try
		{
			bounceTime.ToBinaryStream(writer);
			packetSize.ToBinaryStream(writer);
		}
		catch( Exception)
		{
			throw;
		}
	}
	public override void ParseBinaryStream( BinaryReader reader, Int32 count)
	{
		try
		{
			Globals.UnPack(reader, out bounceTime);
			Globals.UnPack(reader, out packetSize);

			// The value is marked Complete only after both fields unpack; a throw from either read
			// sets Failed and passes the exception on.
			Parsed = ParsedStatus.Complete;
		}
		catch( Exception)
		{
			Parsed = ParsedStatus.Failed;
			throw;
		}
	}
}
}
