/*
 * Links a numeric file number to a TStringA file name for one scan update, writing and reading the
 * number first and the name second. How the name's length is encoded is left to TStringA. Equality
 * needs both the number and the name to match.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using Brimeto.Types;
using Brimeto.Types.Devices;
namespace Brimeto.Sally.InstrumentManager
{
	[Data]
	internal class ScanUpdateInfo : DeviceValueType
	{
		public const ushort TypeId = 3600;

		private TU32 fileNr;

		private TStringA fileName;

		public override ushort Type_Id => 3600;

		public TU32 FileNr
		{
			get
			{
				return fileNr;
			}
			set
			{
				fileNr = value;
			}
		}

		public TStringA FileName
		{
			get
			{
				return fileName;
			}
			set
			{
				fileName = value;
			}
		}

		/// <summary>
		/// Starts with a default TU32 and an empty TStringA, so the object can be written before
		/// any values are set.
		/// </summary>
		public ScanUpdateInfo()
		{
			fileNr = new TU32();
			fileName = new TStringA();
		}

		public ScanUpdateInfo(TU32 fileNr, TStringA fileName)
		{
			this.fileNr = fileNr;
			this.fileName = fileName;
		}

		public override int GetHashCode()
		{
			return 0;
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			if (obj.GetType() == typeof(ScanUpdateInfo))
			{
				ScanUpdateInfo scanUpdateInfo = (ScanUpdateInfo)obj;
				if (!fileNr.Equals(scanUpdateInfo.fileNr))
				{
					return false;
				}
				if (!fileName.Equals(scanUpdateInfo.fileName))
				{
					return false;
				}
				return true;
			}
			return base.Equals(obj);
		}

		public static bool operator ==(ScanUpdateInfo a, ScanUpdateInfo b)
		{
			if ((object)a == null && (object)b == null)
			{
				return true;
			}
			if ((object)a == null)
			{
				return false;
			}
			return a.Equals(b);
		}

		public static bool operator !=(ScanUpdateInfo a, ScanUpdateInfo b)
		{
			return !(a == b);
		}

		/// <summary>
		/// Field order is the wire contract: number, then name.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				fileNr.ToBinaryStream(writer);
				fileName.ToBinaryStream(writer);
			}
			catch (Exception)
			{
				throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				// Reads the fixed-size number first, so the reader is placed at the name when
				// TStringA parses it.
				Globals.UnPack<TU32>(reader, out fileNr);
				Globals.UnPack<TStringA>(reader, out fileName);
				Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
}
