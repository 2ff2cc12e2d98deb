/*
 * Collects a scan file header as a TArray of ScanUpdateInfo entries and writes or reads them as
 * one unit. The count and element layout are left to TArray, and each element uses its own
 * ScanUpdateInfo format. Equality defers to TArray.Equals on the two collections.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using Brimeto.Types;
using Brimeto.Types.Devices;
namespace Brimeto.Sally.InstrumentManager
{
	[Data]
	internal class ScanHeaderFile : DeviceValueType
	{
		public const ushort TypeId = 3601;

		private TArray<ScanUpdateInfo> updateInfos;

		public override ushort Type_Id => 3601;

		/// <summary>
		/// Presents the collection as a plain array through TArray's explicit conversions in both
		/// directions.
		/// </summary>
		public ScanUpdateInfo[] UpdateInfos
		{
			get
			{
				return (ScanUpdateInfo[])updateInfos;
			}
			set
			{
				updateInfos = (TArray<ScanUpdateInfo>)value;
			}
		}

		public ScanHeaderFile()
		{
			updateInfos = new TArray<ScanUpdateInfo>();
		}

		/// <summary>
		/// Stores the given TArray as it is, without copying it here.
		/// </summary>
		public ScanHeaderFile(TArray<ScanUpdateInfo> updateInfos)
		{
			this.updateInfos = updateInfos;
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
			if (obj.GetType() == typeof(ScanHeaderFile))
			{
				ScanHeaderFile scanHeaderFile = (ScanHeaderFile)obj;
				if (!updateInfos.Equals(scanHeaderFile.updateInfos))
				{
					return false;
				}
				return true;
			}
			return base.Equals(obj);
		}

		public static bool operator ==(ScanHeaderFile a, ScanHeaderFile b)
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

		public static bool operator !=(ScanHeaderFile a, ScanHeaderFile b)
		{
			return !(a == b);
		}

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				updateInfos.ToBinaryStream(writer);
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
				// Replaces the whole collection with what is parsed, and nothing is merged with
				// earlier entries.
				Globals.UnPack<TArray<ScanUpdateInfo>>(reader, out updateInfos);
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
