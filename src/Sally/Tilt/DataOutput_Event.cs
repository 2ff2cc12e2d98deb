/*
 * Carries one reading sent from the device under function 0x01 on interface 0x04: a status, two
 * signed 32-bit values, a deviation byte, a signed temperature byte, a measurement time and a
 * 32-bit counter. ToBinaryStream and ParseBinaryStream handle the same seven fields in the same
 * order, so a change to one must be mirrored in the other to keep the byte layout matching.
 */
using Brimeto.Core.CommonTypes;
using Brimeto.Types;
using Brimeto.Types.Devices;
using System.ComponentModel;
namespace Brimeto.Sally.Tilt
{
	[DeviceEvent]
	internal class DataOutput_Event : DeviceEventFromServer<DataOutput_Event>
	{
		public const byte Id = 0x01;
		private Status status;
		private TS32 x;
		private TS32 y;
		private TU8 deviation;
		private TS8 temperature;
		private TSyncTime measureTime;
		private TU32 count;

		public DataOutput_Event()
		{
			status = Status.Ok;
			x = new TS32();
			y = new TS32();
			deviation = new TU8();
			temperature = new TS8();
			measureTime = new TSyncTime();
			count = new TU32();
		}


		public DataOutput_Event( Status status, TS32 x, TS32 y, TU8 deviation, TS8 temperature, TSyncTime measureTime, TU32 count)
		{
			this.status = status;
			this.x = x;
			this.y = y;
			this.deviation = deviation;
			this.temperature = temperature;
			this.measureTime = measureTime;
			this.count = count;
		}

		public Status Status
		{
			get { return status; }
			set { status = value; }
		}

		public TS32 X
		{
			get { return x; }
			set { x = value; }
		}

		public TS32 Y
		{
			get { return y; }
			set { y = value; }
		}

		public TU8 Deviation
		{
			get { return deviation; }
			set { deviation = value; }
		}

		public TS8 Temperature
		{
			get { return temperature; }
			set { temperature = value; }
		}

		public TSyncTime MeasureTime
		{
			get { return measureTime; }
			set { measureTime = value; }
		}

		public TU32 Count
		{
			get { return count; }
			set { count = value; }
		}

		public override byte Func_Id { get { return 0x01; } }

		[DefaultValue(false)]
		public override bool IsInternal { get { return false; } }
		public override string Func_Name { get { return "DataOutput"; } }
		public override byte Func_InterfaceId { get { return 0x04; } }


		public override void ToBinaryStream( System.IO.BinaryWriter writer)
		{
			try
			{
				// The order here is the byte layout, and it must match the reads in
				// ParseBinaryStream.
				CalrivoSerializeRoot.WriteEnum<Status>(status, writer);
				x.ToBinaryStream(writer);
				y.ToBinaryStream(writer);
				deviation.ToBinaryStream(writer);
				temperature.ToBinaryStream(writer);
				measureTime.ToBinaryStream(writer);
				count.ToBinaryStream(writer);
			}
			catch ( System.Exception )
			{
				throw;
			}
		}


		public override void ParseBinaryStream( System.IO.BinaryReader reader, int count)
		{
			try
			{
				status = (Status)(CalrivoSerializeRoot.ReadEnum<Status>(reader));
				Globals.UnPack(reader, out x);
				Globals.UnPack(reader, out y);
				Globals.UnPack(reader, out deviation);
				Globals.UnPack(reader, out temperature);
				Globals.UnPack(reader, out measureTime);
				// this.count is required because the count parameter hides the field of that name.
				Globals.UnPack(reader, out this.count);

				// Set only after all seven reads succeed; if one throws midway, earlier fields
				// already hold new values and later ones keep their old values.
				Parsed = ParsedStatus.Complete;
			}
			catch ( System.Exception )
			{
				// Recorded before rethrowing so the object itself shows the failed parse.
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
}
