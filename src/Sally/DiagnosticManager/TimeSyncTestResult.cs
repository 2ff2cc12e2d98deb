/*
 * Holds the single true-or-false outcome of a time-sync test as one device value. It compares by
 * that flag and writes or reads it as binary.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.DiagnosticManager
{
	[Data]	
internal class TimeSyncTestResult: DeviceValueType
{
	public const ushort TypeId = 6658;
	private TBool result;
	public TBool Result{
		get {return result;} 
		set {result = value; }
	}
	public override ushort Type_Id {
		get {
			return TypeId;
		}
	}
	public TimeSyncTestResult()
	{
		// Unlike TestScope, the flag here is built with TBool's own default rather than an
		// explicit false.
		result = new TBool();
		}
	public TimeSyncTestResult(TBool result)
	{
		this.result = result;
		}
	public override int GetHashCode() 
	{
		// Every instance hashes to 0, so equal results always share a hash whatever their flag.
		return 0;
	}
	public override bool Equals(Object obj) 
	{
		if(obj == null)
			return false;

		if(obj.GetType() == typeof(TimeSyncTestResult) )
		{
			TimeSyncTestResult p = (TimeSyncTestResult)obj;

			if(!result.Equals(p.result))
				return false;

			return true;
		}
		else
			return base.Equals(obj);
	}
	public static bool operator == (TimeSyncTestResult a, TimeSyncTestResult b)
	{
		if( ((object)a) == null && ((object)b) == null)
			return true;
		// Both sides null count as equal; a null left side alone is unequal, and a null right side
		// makes Equals return false.
		if( ((object)a) == null)
			return false;
		return a.Equals(b);
	}
	public static bool operator != (TimeSyncTestResult a, TimeSyncTestResult b)
	{
		return !(a == b);
	}
	public override void ToBinaryStream( BinaryWriter writer)
	{
		try
		{
			result.ToBinaryStream(writer);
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
			Globals.UnPack(reader, out result);

			// Parsed becomes Complete only after the flag unpacks; on a failed read it is set to
			// Failed before the exception is rethrown.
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
