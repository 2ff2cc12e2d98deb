/*
 * Records a firmware package load with structured version data: previous and current package
 * versions, each paired with a build number, then the completed and started times, a validity flag
 * and a comment. The versions are PackageVersion and VersionNumber values instead of text, and the
 * record has its own variable id. The constructor, Equals, ToBinaryStream and ParseBinaryStream
 * all share one order for the eight fields, and that order is the binary layout. Changing it in
 * one method without the others would misalign every field read after the change.
 */
using System; 
using System.Linq; 
using System.IO; 
using Brimeto.Types.Devices;
using Brimeto.Types;
using Brimeto.Core.CommonTypes;

namespace Brimeto.Core.Supervisor 
{
	[Variable()]
	internal class FirmwarePackageInfoV2 : VariableType
	{

		/// <summary>
		/// Each package version is followed by its build number, in Equals and on the wire alike:
		/// the previous pair first, then the current pair.
		/// </summary>
		private PackageVersion previousVersion;
		private VersionNumber previousBuild;
		private PackageVersion currentVersion;
		private VersionNumber currentBuild;
		/// <summary>
		/// Completed precedes started in every method, the reverse of the order in which the two
		/// events occur.
		/// </summary>
		private TSyncTime loadCompleted;
		private TSyncTime loadStarted;
		/// <summary>
		/// Defaults to a new TBool; whatever state that holds is what a default record writes until
		/// Valid is set.
		/// </summary>
		private TBool valid;
		private TStringA comment;
		/// <summary>
		/// The version of the Variable
		/// </summary>
		public const ushort VariableId = 65287;

		/// <summary>
		/// Default Constructor 
		/// </summary>
		public FirmwarePackageInfoV2()
		{
			// Fresh instances for all eight fields keep Equals and ToBinaryStream from meeting a
			// null on a default-constructed record.
			previousVersion = new PackageVersion();
			previousBuild = new VersionNumber();
			currentVersion = new PackageVersion();
			currentBuild = new VersionNumber();
			loadCompleted = new TSyncTime();
			loadStarted = new TSyncTime();
			valid = new TBool();
			comment = new TStringA();
		}

		/// <summary>
		/// Constructor 
		/// </summary>
		public FirmwarePackageInfoV2( PackageVersion previousVersion,VersionNumber previousBuild,PackageVersion currentVersion,VersionNumber currentBuild,TSyncTime loadCompleted,TSyncTime loadStarted,TBool valid,TStringA comment )
		{
			this.previousVersion = previousVersion;
			this.previousBuild = previousBuild;
			this.currentVersion = currentVersion;
			this.currentBuild = currentBuild;
			this.loadCompleted = loadCompleted;
			this.loadStarted = loadStarted;
			this.valid = valid;
			this.comment = comment;
		}

		/// <summary>
		/// The last version before a press FW or a Downgrade
		/// </summary>
		public PackageVersion PreviousVersion
		{
			get
			{
				return previousVersion;
			}
			set
			{
				previousVersion = value;
			}
		}

		/// <summary>
		/// The last build before a press FW or a Downgrade
		/// </summary>
		public VersionNumber PreviousBuild
		{
			get
			{
				return previousBuild;
			}
			set
			{
				previousBuild = value;
			}
		}

		/// <summary>
		/// The  Current version
		/// </summary>
		public PackageVersion CurrentVersion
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
		/// The  Current build
		/// </summary>
		public VersionNumber CurrentBuild
		{
			get
			{
				return currentBuild;
			}
			set
			{
				currentBuild = value;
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
		/// Is package valid or not
		/// </summary>
		public TBool Valid
		{
			get
			{
				return valid;
			}
			set
			{
				valid = value;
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


		/// <summary>
		/// A constant hash of 0 stays consistent with Equals for every pair of records.
		/// </summary>
		public override int GetHashCode()
		{
			return 0;
		}

		/// <summary>
		/// Only an exact FirmwarePackageInfoV2 gets the eight-field comparison; a
		/// FirmwarePackageInfoV1 or any other object goes to the base class comparison.
		/// </summary>
		public override bool Equals( object obj )
		{
			if (obj == null)
			{
				return false;
			}

			if (obj.GetType() == typeof(FirmwarePackageInfoV2))
			{
				FirmwarePackageInfoV2 other = (FirmwarePackageInfoV2)obj;

				if (!previousVersion.Equals(other.previousVersion)) return false;
				if (!previousBuild.Equals(other.previousBuild)) return false;
				if (!currentVersion.Equals(other.currentVersion)) return false;
				if (!currentBuild.Equals(other.currentBuild)) return false;
				if (!loadCompleted.Equals(other.loadCompleted)) return false;
				if (!loadStarted.Equals(other.loadStarted)) return false;
				if (!valid.Equals(other.valid)) return false;
				if (!comment.Equals(other.comment)) return false;

				return true;

			}
			return base.Equals(obj);
		}

		/// <summary>
		/// Nulls are handled before Equals is called, so a null left operand never throws; null ==
		/// null is true.
		/// </summary>
		public static bool operator==( FirmwarePackageInfoV2 a, FirmwarePackageInfoV2 b )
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

		public static bool operator!=( FirmwarePackageInfoV2 a, FirmwarePackageInfoV2 b )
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
				previousVersion.ToBinaryStream(writer);
				previousBuild.ToBinaryStream(writer);
				currentVersion.ToBinaryStream(writer);
				currentBuild.ToBinaryStream(writer);
				loadCompleted.ToBinaryStream(writer);
				loadStarted.ToBinaryStream(writer);
				// The flag is written after both times and before the comment, which stays last.
				valid.ToBinaryStream(writer);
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
				// Each UnPack consumes the next field in the order written above. If the comment
				// fails, the seven earlier fields already hold parsed values while Parsed becomes
				// Failed.
				Globals.UnPack(reader, out previousVersion);
				Globals.UnPack(reader, out previousBuild);
				Globals.UnPack(reader, out currentVersion);
				Globals.UnPack(reader, out currentBuild);
				Globals.UnPack(reader, out loadCompleted);
				Globals.UnPack(reader, out loadStarted);
				Globals.UnPack(reader, out valid);
				Globals.UnPack(reader, out comment);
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
