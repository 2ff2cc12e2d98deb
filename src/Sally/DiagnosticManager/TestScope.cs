/*
 * Holds a device-type number and a flag saying whether to run a test, as one device value. Two
 * instances compare on both fields. In binary, the device-type byte comes first and the flag
 * second.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.DiagnosticManager
{
	[Data]	
internal class TestScope: DeviceValueType
{
	public const ushort TypeId = 6659;
	private TU8 devicetype;
	private TBool dotest;
	public TU8 Devicetype{
		get {return devicetype;} 
		set {devicetype = value; }
	}
	public TBool Dotest{
		get {return dotest;} 
		set {dotest = value; }
	}
	public override ushort Type_Id {
		get {
			return TypeId;
		}
	}
	public TestScope()
	{
		devicetype = new TU8();
		// The flag is set to false explicitly, so a default-built scope has Dotest false until it
		// is assigned.
		dotest = new TBool(false);
		}
	public TestScope(TU8 devicetype, TBool dotest)
	{
		this.devicetype = devicetype;
		this.dotest = dotest;
		}
	public override int GetHashCode() 
	{
		return 0;
	}
	public override bool Equals(Object obj) 
	{
		if(obj == null)
			return false;

		// Only an exact TestScope is compared by both fields; any other type falls to
		// DeviceValueType's Equals.
		if(obj.GetType() == typeof(TestScope) )
		{
			TestScope p = (TestScope)obj;

			if(!devicetype.Equals(p.devicetype))
				return false;
			if(!dotest.Equals(p.dotest))
				return false;

			return true;
		}
		else
			return base.Equals(obj);
	}
	public static bool operator == (TestScope a, TestScope b)
	{
		if( ((object)a) == null && ((object)b) == null)
			return true;
		if( ((object)a) == null)
			return false;
		return a.Equals(b);
	}
	public static bool operator != (TestScope a, TestScope b)
	{
		return !(a == b);
	}
	public override void ToBinaryStream( BinaryWriter writer)
	{
		try
		{
			devicetype.ToBinaryStream(writer);
			dotest.ToBinaryStream(writer);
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
			// Reads the fields in the order ToBinaryStream writes them. Parsed becomes Complete
			// only when both reads succeed; otherwise it becomes Failed before the exception is
			// rethrown.
			Globals.UnPack(reader, out devicetype);
			Globals.UnPack(reader, out dotest);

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
