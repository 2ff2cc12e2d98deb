/*
 * Carries an event on interface 50 with Id 33 whose only payload is one TBool upgrade-success
 * flag. ToBinaryStream writes the flag and ParseBinaryStream reads it back. Parsing marks the
 * event Complete, or Failed before rethrowing.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.Mx35
{
	[DeviceEvent]
	[Obsolete]
	internal class UpgradeFirmwareFinished_Event : DeviceEventFromServer<UpgradeFirmwareFinished_Event>
	{
		TBool upgradeSuccessful;
		public const Byte Id = 33;
		public UpgradeFirmwareFinished_Event()
		{
			this.upgradeSuccessful = new TBool();
		}

		public UpgradeFirmwareFinished_Event(TBool upgradeSuccessful)
		{
			this.upgradeSuccessful = upgradeSuccessful;
		}

		public TBool UpgradeSuccessful { get => upgradeSuccessful; set => upgradeSuccessful = value; }

		public override byte Func_Id => UpgradeFirmwareFinished_Event.Id;

		[System.ComponentModel.DefaultValue(false)]
		public override bool IsInternal => false;

		public override string Func_Name => "UpgradeFirmwareFinished";

		public override byte Func_InterfaceId => 50;

		public override void ToBinaryStream (BinaryWriter writer)
		{
			try
			{
				this.upgradeSuccessful.ToBinaryStream(writer);
			}
			catch (Exception) { throw; }
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				// UnPack replaces the field through its out parameter. If reading fails, the catch
				// below sets Failed and lets the original exception reach the caller.
				Globals.UnPack<TBool>(reader, out this.upgradeSuccessful);
				this.Parsed = ParsedStatus.Complete;
			}

			catch (Exception)
			{
				this.Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
}
