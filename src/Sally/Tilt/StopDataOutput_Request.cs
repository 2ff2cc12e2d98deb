/*
 * Asks the device on interface 0x04 to stop data output under function 0x02, so here the Id
 * constant and the Func_Id override are both 0x02 and must stay equal. It carries no payload, so
 * serializing writes nothing and parsing only sets Parsed to Complete.
 */
using Brimeto.Types;
using Brimeto.Types.Devices;
using System.ComponentModel;

namespace Brimeto.Sally.Tilt
{
	[Request]
	internal class StopDataOutput_Request : DeviceRequest<StopDataOutput_Request>
	{
		public const byte Id = 0x02;

		public StopDataOutput_Request()
		{
		}

		[DefaultValue(false)]
		public override bool IsInternal { get { return false; } }
		public override byte Func_Id { get { return 0x02; } }
		public override string Func_Name { get { return "StopDataOutput"; } }
		public override byte Func_InterfaceId { get { return 0x04; } }
		public override TU16 DefaultTimeOut { get { return ((TU16)(0)); } }


		public override void ToBinaryStream( System.IO.BinaryWriter writer)
		{
		}


		public override void ParseBinaryStream( System.IO.BinaryReader reader, int count)
		{
			try
			{
				Parsed = ParsedStatus.Complete;
			}
			catch ( System.Exception )
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
}
