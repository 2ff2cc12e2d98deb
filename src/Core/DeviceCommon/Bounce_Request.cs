using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.DeviceCommon
{
	/// <summary>
	///    <code>
	/// This command is used to get bi-directional communication.
	/// It as simple as "ping" between the client and the server
	/// </code> </summary> //Timeout = 10  //2 Fields
	[Request]
	[UsesMapping]
	internal class Bounce_Request : DeviceRequest<Bounce_Request>
	{
		private TU32 dataChecksum;
		private TBlob data;
		
		/// <summary>
		/// Function number 210 is shared with Bounce_Response; the request and the reply are told
		/// apart by their class, not by this number.
		/// </summary>
		public const Byte Id = 210;

		/// <summary>
		///    Creates an initialized Request
		/// </summary>
		public Bounce_Request() 
		{
			dataChecksum = new TU32();
			data = new TBlob();
		}

		/// <summary>
		///    Creates an initialized Request
		/// </summary>
		public Bounce_Request(TU32 dataChecksum, 
		TBlob data) 
		{
			this.dataChecksum = dataChecksum;
			this.data = data;
		}
		
		/// <summary>
		///  Check Sum for the random string
		/// </summary> 
		[Mapping("chk:Data")]
        public TU32 DataChecksum
		{
			get { return dataChecksum; }
			set { dataChecksum = value; }
		}
		
		/// <summary>
		///  A blob with random data for bi-directional communication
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
			get { return "Bounce"; }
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
			// Ten seconds, as opposed to two for StartStreamWithData.
			return 10; 
		  }
		}



		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				// The write order must stay checksum, then data, to match ParseBinaryStream.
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
				// The checksum comes before the blob; the Mapping on DataChecksum ties it to Data.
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
