/*
 * Holds where monitoring console output goes: an append mode and a log file name, and converts
 * them to and from the binary protocol. The enum is written with WriteEnum and read with ReadEnum
 * before the file name, and both methods keep that order. Equality compares the mode, then the
 * file name, and the == and != operators delegate to Equals.
 */
using System;
using System.IO;
using Brimeto.Types.Devices;
using Brimeto.Types;
using Brimeto.Core.XnpInternal;
using Brimeto.Core.XnpProtocol;
using Brimeto.Types.Devices;
using Brimeto.Types.Encoding.XnpEncoding;
using Brimeto.Types.Encoding;

namespace Brimeto.Core.SupervisorDiagnostic
{
	/// <summary>
	/// This describes where the DEVICE monitoring console data should be sent.
	/// </summary>
	[Data]
	internal class ConsoleTarget : DeviceValueType
	{
		/// <summary>
		/// Default constructor for class ConsoleTarget.
		/// </summary>
		public ConsoleTarget()
		{ 
			// A default target uses the None append mode and a fresh TStringW file name instance.
			appendMode = ConsoleAppendMode.None;
			filename = new TStringW();
		}
		/// <summary>
		/// Constructor for class ConsoleTarget.
		/// </summary>
		/// <param name="appendMode">Instance for field appendMode.</param>
		/// <param name="filename">Instance for field filename.</param>
		public ConsoleTarget( ConsoleAppendMode appendMode, TStringW filename )
		{
			this.appendMode = appendMode;
			this.filename = filename;
		}
		/// <summary>
		/// Append Mode
		/// </summary>
		public ConsoleAppendMode AppendMode 
		{
			get { return appendMode; }
			set { appendMode = value; }
		}
		/// <summary>
		/// The name of the logfile (optional)
		/// </summary>
		public Brimeto.Types.TStringW Filename 
		{
			get { return filename; }
			set { filename = value; }
		}
		/// <summary>
		/// Unique Type Id used by the overloaded message 'XnpProtocol'.
		/// </summary>
		public const ushort TypeId = 65030;
		/// <summary>
		/// Unique Type Id used by the overloaded message 'XnpProtocol'.
		/// </summary>
		public override UInt16 Type_Id
		{
			get { return TypeId; }
		}
		/// <summary>
		/// Overriden operator GetHashCode.
		/// </summary>
		public override int GetHashCode()
		{
			// Every instance returns the same hash, so targets that Equals calls equal always
			// share a hash code.
			return 0;
		}
		/// <summary>
		/// Overriden operator Equals.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			// An object of exactly this type is compared field by field; any other type goes to
			// base.Equals.
			if (typeof(ConsoleTarget) == obj.GetType())
			{
				ConsoleTarget other = (ConsoleTarget)obj;
				// The append mode is compared by enum value first, so targets with different modes
				// are unequal whatever their file names are.
				if (!appendMode.Equals(other.appendMode))
				{
					return false;
				}
				if (!filename.Equals(other.filename))
				{
					return false;
				}
				return true;
			}
			return base.Equals(obj);
		}
		/// <summary>
		/// Overriden operator ==.
		/// </summary>
		public static bool operator ==(ConsoleTarget a, ConsoleTarget b)
		{
			// Casting to object keeps these null tests from calling this operator again; two nulls
			// are equal, and a null left side with a non-null right side is not.
			if ((object)a == null && (object)b == null)
			{
				return true;
			}
			if ((object)a == null)
			{
				return false;
			}
			return (a.Equals(b));
		}
		/// <summary>
		/// Overriden operator !=.
		/// </summary>
		public static bool operator !=(ConsoleTarget a, ConsoleTarget b)
		{
			return (!(a == b));
		}
		/// <summary>
		/// Performs the serialization of an object of this type into a binary stream
		/// </summary>
		public override void ToBinaryStream(System.IO.BinaryWriter writer)
		{
			try
			{
				// The append mode goes out first through WriteEnum, then the file name writes
				// itself; ParseBinaryStream reads them in this same order.
				Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<Brimeto.Core.SupervisorDiagnostic.ConsoleAppendMode>(appendMode, writer);
					filename.ToBinaryStream(writer);
			}
			catch (System.Exception)
			{
				throw;
			}
		}
		/// <summary>
		/// Performs the deserialization of an object of this type from a binary stream
		/// </summary>
		public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
		{
			try
			{
				// ReadEnum is given the ConsoleAppendMode type that WriteEnum used, and its result
				// is cast back to that enum.
				appendMode = (Brimeto.Core.SupervisorDiagnostic.ConsoleAppendMode)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum <Brimeto.Core.SupervisorDiagnostic.ConsoleAppendMode>(reader);
					Globals.UnPack(reader, out filename);
				// Parsed becomes Complete only after both the mode and the file name have been
				// read.
				Parsed = ParsedStatus.Complete;
			}
			catch (System.Exception)
			{
				// A failure in either read marks the object Failed, then rethrows the exception.
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
		private ConsoleAppendMode appendMode;
		private Brimeto.Types.TStringW filename;
	}
}
