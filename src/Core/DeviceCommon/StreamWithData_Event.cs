using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.DeviceCommon
{
	/// <summary>
	///    <code>
	/// STREAMWITHDATA_EVENT is emitted along with streaming STREAMID
	/// to notify the stream set up data 
	/// </code> </summary>
	[DeviceEvent]
	[UsesMapping]
	internal class StreamWithData_Event : DeviceEventFromServer<StreamWithData_Event>
	{
		private TU32 streamId;
		private TU32 sequenceNumber;
		private TU32 sequenceMax;
		private TU32 dataChecksum;
		private TBlob data;
		
		/// <summary>
		/// Function number 203 on interface 2; it must not clash with another function on the same
		/// interface.
		/// </summary>
		public const Byte Id = 203;

		/// <summary>
		///    Creates an initialized Event
		/// </summary>
		public StreamWithData_Event() 
		{
			streamId = new TU32();
			sequenceNumber = new TU32();
			sequenceMax = new TU32();
			dataChecksum = new TU32();
			data = new TBlob();
		}

		/// <summary>
		///    Creates an initialized Event
		/// </summary>
		public StreamWithData_Event(TU32 streamId, 
		TU32 sequenceNumber, 
		TU32 sequenceMax, 
		TU32 dataChecksum, 
		TBlob data) 
		{
			// The passed objects are stored as given, so the caller and this event share the same
			// field instances.
			this.streamId = streamId;
			this.sequenceNumber = sequenceNumber;
			this.sequenceMax = sequenceMax;
			this.dataChecksum = dataChecksum;
			this.data = data;
		}
		
		/// <summary>
		///  Unique ID for this event when returning scan or other set-up information. 
		/// </summary> 
        public TU32 StreamId
		{
			get { return streamId; }
			set { streamId = value; }
		}
		
		/// <summary>
		///  Sequence number for this item; initially 0, then increases by one for each stream event until the set is complete. 
		/// </summary> 
        public TU32 SequenceNumber
		{
			get { return sequenceNumber; }
			set { sequenceNumber = value; }
		}
		
		/// <summary>
		///  Highest number within the current sequence, i.e. the stream set up data, this can be zero. 
		/// </summary> 
        public TU32 SequenceMax
		{
			get { return sequenceMax; }
			set { sequenceMax = value; }
		}
		
		/// <summary>
		///  Checksum of the data.
		/// </summary> 
		[Mapping("chk:Data")]
        public TU32 DataChecksum
		{
			get { return dataChecksum; }
			set { dataChecksum = value; }
		}
		
        public TBlob Data
		{
			get { return data; }
			set { data = value; }
		}

		/// <summary>
		///    unique integer associated with function
		/// </summary>
		public override Byte Func_Id
		{
			get { return Id; }
		}


        [System.ComponentModel.DefaultValue(false)]
		public override Boolean IsInternal
		{
			get { return false; }
		}

		public override String Func_Name
		{
			get { return "StreamWithData"; }
		}

		/// <summary>
		///    unique integer associated with interface this function belongs to
		/// </summary>
		public override Byte Func_InterfaceId
		{
			get { return 2; }
		}

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				// Wire order is streamId, sequenceNumber, sequenceMax, dataChecksum, then the
				// blob.
				streamId.ToBinaryStream(writer);
				sequenceNumber.ToBinaryStream(writer);
				sequenceMax.ToBinaryStream(writer);
				dataChecksum.ToBinaryStream(writer);
				data.ToBinaryStream(writer);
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
				// Fields are read in the same order ToBinaryStream writes them, so reordering
				// either method alone breaks every message of this type.
				Globals.UnPack(reader, out streamId);
				Globals.UnPack(reader, out sequenceNumber);
				Globals.UnPack(reader, out sequenceMax);
				Globals.UnPack(reader, out dataChecksum);
				Globals.UnPack(reader, out data);
				// Parsed is marked Complete only after all five fields have been read.
				Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				// A partial read leaves Parsed as Failed and rethrows, so callers still see the
				// original exception.
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
	
}
