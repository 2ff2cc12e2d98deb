/*
 * Records a firmware package load as a supervisor variable marked obsolete: the version strings
 * before and after, when the load started and completed, and a free-text comment. The constructor,
 * Equals, the binary writer and the parser all use one fixed field order: last version, current
 * version, load completed, load started, comment. That order is the wire layout, so both sides
 * must read and write the same sequence. The times are TSyncTime values and the versions are plain
 * TStringA text.
 */
using System; 
using System.Linq; 
using System.IO; 
using Brimeto.Types.Devices;
using Brimeto.Types;
using Brimeto.Core.CommonTypes;

namespace Brimeto.Core.Supervisor 
{
	[Obsolete()]
	[Variable()]
	internal class FirmwarePackageInfoV1 : VariableType
	{

		private TStringA lastVersion;
		private TStringA currentVersion;
		/// <summary>
		/// Declared, written and read before loadStarted. Keep that order even though it is not
		/// chronological, because the parser expects the completed time first.
		/// </summary>
		private TSyncTime loadCompleted;
		private TSyncTime loadStarted;
		private TStringA comment;
		/// <summary>
		/// The version of the Variable
		/// </summary>
		public const ushort VariableId = 65286;

		/// <summary>
		/// Default Constructor 
		/// </summary>
		public FirmwarePackageInfoV1()
		{
			// Every field starts as a fresh empty instance, so a default record can be compared
			// and written without meeting a null.
			lastVersion = new TStringA();
			currentVersion = new TStringA();
			loadCompleted = new TSyncTime();
			loadStarted = new TSyncTime();
			comment = new TStringA();
		}

		/// <summary>
		/// Constructor 
		/// </summary>
		public FirmwarePackageInfoV1( TStringA lastVersion,TStringA currentVersion,TSyncTime loadCompleted,TSyncTime loadStarted,TStringA comment )
		{
			this.lastVersion = lastVersion;
			this.currentVersion = currentVersion;
			this.loadCompleted = loadCompleted;
			this.loadStarted = loadStarted;
			this.comment = comment;
		}

		/// <summary>
		/// The last version before a press FW or a Downgrade
		/// </summary>
		public TStringA LastVersion
		{
			get
			{
				return lastVersion;
			}
			set
			{
				lastVersion = value;
			}
		}

		/// <summary>
		/// The  Current active version
		/// </summary>
		public TStringA CurrentVersion
		{
			get
			{
				return currentVersion;
			}
			set
			{
				currentVersion = value;
			}
		}

		/// <summary>
		/// The time of when this was loaded
		/// </summary>
		public TSyncTime LoadCompleted
		{
			get
			{
				return loadCompleted;
			}
			set
			{
				loadCompleted = value;
			}
		}

		/// <summary>
		/// The time of when this was loaded
		/// </summary>
		public TSyncTime LoadStarted
		{
			get
			{
				return loadStarted;
			}
			set
			{
				loadStarted = value;
			}
		}

		/// <summary>
		/// The loaders comment
		/// </summary>
		public TStringA Comment
		{
			get
			{
				return comment;
			}
			set
			{
				comment = value;
			}
		}

		/// <summary>
		/// The version of the variable
		/// </summary>
		public override ushort Variable_Id
		{
			get
			{
				return VariableId;
			}
		}

		public override ushort Category
		{
			get
			{
				return 2;
			}
		}

		/// <summary>
		/// This attribute is not supported by this variable.
		/// </summary>
		public override byte Func_InterfaceId
		{
			get
			{
				return 255;
			}
		}


		public override int GetHashCode()
		{
			return 0;
		}

		public override bool Equals( object obj )
		{
			if (obj == null)
			{
				return false;
			}

			if (obj.GetType() == typeof(FirmwarePackageInfoV1))
			{
				FirmwarePackageInfoV1 other = (FirmwarePackageInfoV1)obj;

				// Five comparisons, each ending the check at the first difference; two packages
				// that differ only in comment are unequal.
				if (!lastVersion.Equals(other.lastVersion)) return false;
				if (!currentVersion.Equals(other.currentVersion)) return false;
				if (!loadCompleted.Equals(other.loadCompleted)) return false;
				if (!loadStarted.Equals(other.loadStarted)) return false;
				if (!comment.Equals(other.comment)) return false;

				return true;

			}
			return base.Equals(obj);
		}

		/// <summary>
		/// With a non-null left side the result is Equals, so two distinct objects holding equal
		/// fields compare as ==.
		/// </summary>
		public static bool operator==( FirmwarePackageInfoV1 a, FirmwarePackageInfoV1 b )
		{
			if (ReferenceEquals(a, null) && ReferenceEquals(b, null))
			{
				return true;
			}
			else if (ReferenceEquals(a, null))
			{
				return false;
			}

			return a.Equals(b);
		}

		public static bool operator!=( FirmwarePackageInfoV1 a, FirmwarePackageInfoV1 b )
		{
			return !(a == b);
		}


		/// <summary>
		/// Write this Variable to a BinaryStream
		/// </summary>
		public override void ToBinaryStream( System.IO.BinaryWriter writer )
		{
			try
			{
				// The two strings come first, then the two times with completed before started,
				// then the comment; ParseBinaryStream mirrors this line by line.
				lastVersion.ToBinaryStream(writer);
				currentVersion.ToBinaryStream(writer);
				loadCompleted.ToBinaryStream(writer);
				loadStarted.ToBinaryStream(writer);
				comment.ToBinaryStream(writer);
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Parse this Variable from a BinaryStream
		/// </summary>
		public override void ParseBinaryStream( System.IO.BinaryReader reader, int count )
		{
			try
			{
				Globals.UnPack(reader, out lastVersion);
				Globals.UnPack(reader, out currentVersion);
				Globals.UnPack(reader, out loadCompleted);
				Globals.UnPack(reader, out loadStarted);
				Globals.UnPack(reader, out comment);
				// Complete only when all five fields have unpacked. A failure part way, for
				// example in loadStarted, leaves both versions and loadCompleted already replaced,
				// sets Failed and rethrows.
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
