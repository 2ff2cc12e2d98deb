/*
 * Pairs an instrument task identifier with a one-byte command handle and carries both in the
 * instrument's binary protocol. ToBinaryStream writes the task enum and then the handle, and
 * ParseBinaryStream reads them back in that same order, so the two methods must change together.
 * Equality compares both fields, and the == and != operators go through Equals.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using Brimeto.Types;
using Brimeto.Types.Devices;
namespace Brimeto.Sally.InstrumentManager
{
	[Data]
	internal class ImTaskType : DeviceValueType
	{
		public const ushort TypeId = 3597;

		private ImTask taskId;

		private TU8 commandHandle;

		/// <summary>
		/// Returns the literal rather than TypeId, so the two must be kept equal by hand.
		/// </summary>
		public override ushort Type_Id => 3597;

		public ImTask TaskId
		{
			get
			{
				return taskId;
			}
			set
			{
				taskId = value;
			}
		}

		public TU8 CommandHandle
		{
			get
			{
				return commandHandle;
			}
			set
			{
				commandHandle = value;
			}
		}

		public ImTaskType()
		{
			taskId = (ImTask)0u;
			commandHandle = new TU8();
		}

		public ImTaskType(ImTask taskId, TU8 commandHandle)
		{
			this.taskId = taskId;
			this.commandHandle = commandHandle;
		}

		/// <summary>
		/// Every instance hashes to 0, so equal objects always share a hash code even after their
		/// settable fields change.
		/// </summary>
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
			if (obj.GetType() == typeof(ImTaskType))
			{
				ImTaskType imTaskType = (ImTaskType)obj;
				if (!taskId.Equals(imTaskType.taskId))
				{
					return false;
				}
				if (!commandHandle.Equals(imTaskType.commandHandle))
				{
					return false;
				}
				return true;
			}
			return base.Equals(obj);
		}

		public static bool operator ==(ImTaskType a, ImTaskType b)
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

		public static bool operator !=(ImTaskType a, ImTaskType b)
		{
			return !(a == b);
		}

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				CalrivoSerializeRoot.WriteEnum<ImTask>(taskId, writer);
				commandHandle.ToBinaryStream(writer);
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
				taskId = (ImTask)CalrivoSerializeRoot.ReadEnum<ImTask>(reader);
				// UnPack fills the handle through its out parameter, and Parsed becomes Complete
				// only after both fields have been read.
				Globals.UnPack<TU8>(reader, out commandHandle);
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
