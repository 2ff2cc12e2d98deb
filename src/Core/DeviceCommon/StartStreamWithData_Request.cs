using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.DeviceCommon
{
	/// <summary>
	///    <code>
	/// This command is used to initiate measurement data streaming based on the table provided by the device ("Output Format").
	/// </code> </summary> //Timeout = 2  //4 Fields
	[Request]
	[UsesMapping]
	internal class StartStreamWithData_Request : DeviceRequest<StartStreamWithData_Request>
	{
		/// <summary>
		/// A value of 0 here means unlimited; for example, count 5 would ask for five streams.
		/// </summary>
		private TU32 count;
		private TU32 interval;
		private TU32 dataChecksum;
		private TBlob data;
		
		/// <summary>
		/// Function number 211, shared with StartStreamWithData_Response.
		/// </summary>
		public const Byte Id = 211;

		/// <summary>
		///    Creates an initialized Request
		/// </summary>
		public StartStreamWithData_Request() 
		{
			count = new TU32();
			interval = new TU32();
			dataChecksum = new TU32();
			data = new TBlob();
		}

		/// <summary>
		///    Creates an initialized Request
		/// </summary>
		public StartStreamWithData_Request(TU32 count, 
		TU32 interval, 
		TU32 dataChecksum, 
		TBlob data) 
		{
			this.count = count;
			this.interval = interval;
			this.dataChecksum = dataChecksum;
			this.data = data;
		}
		
		/// <summary>
		///   0 = unlimited number of streamed stream of Format
		/// </summary> 
        public TU32 Count
		{
			get { return count; }
			set { count = value; }
		}
		
		/// <summary>
		///   Time interval between output of two consecutive streams of Format
		/// </summary> 
        public TU32 Interval
		{
			get { return interval; }
			set { interval = value; }
		}
		
		/// <summary>
		///  Check Sum for the Stream Format 
		/// </summary> 
		[Mapping("chk:Data")]
        public TU32 DataChecksum
		{
			get { return dataChecksum; }
			set { dataChecksum = value; }
		}
		
		/// <summary>
		///  Stream Format Specification
		/// </summary> 
        public TBlob Data
		{
			get { return data; }
			set { data = value; }
		}

		  [System.ComponentModel.DefaultValue(false)]
		public override Boolean IsInternal
		{
			get { return false; }
		}

		/// <summary>
		///    unique integer associated with function
		/// </summary>
		public override Byte Func_Id
		{
			get { return Id; }
		}

		public override String Func_Name
		{
			get { return "StartStreamWithData"; }
		}

		/// <summary>
		///    unique integer associated with interface this function belongs to
		/// </summary>
		public override Byte Func_InterfaceId
		{
			get { return 2; }
		}

		/// <summary>
		///    Time in seconds elapsed before the client can be asked to resend
		/// </summary>
		public override TU16 DefaultTimeOut
		{
		  get 
		  { 
			// Two seconds, much shorter than Bounce's ten.
			return 2; 
		  }
		}



		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				// The wire order is count, interval, checksum, then the format blob.
				count.ToBinaryStream(writer);
				interval.ToBinaryStream(writer);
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
				// "this." is required because the count parameter hides the count field; without
				// it the read would go into the parameter and the field would stay as it was.
				Globals.UnPack(reader, out this.count);
				Globals.UnPack(reader, out interval);
				Globals.UnPack(reader, out dataChecksum);
				Globals.UnPack(reader, out data);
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
