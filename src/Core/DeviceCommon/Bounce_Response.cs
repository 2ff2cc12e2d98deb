using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;
using Brimeto.Core.XnpProtocol;

namespace Brimeto.Core.DeviceCommon
{
	/// <summary>
	///    <code>
	/// This command is used to get bi-directional communication.
	/// It as simple as "ping" between the client and the server
	/// </code> </summary> //Timeout = 10  //3 Fields
	[Response]
	internal class Bounce_Response : DeviceResponse<Bounce_Response>
	{
		private TU32 dataChecksum;
		private TBlob data;
		private RequestStatus validationResult;
		
		/// <summary>
		/// This uses the same function number 210 as Bounce_Request, pairing the reply with its
		/// request.
		/// </summary>
		public const Byte Id = 210;

		/// <summary>
		///    Creates an initialized Response
		/// </summary>
		public Bounce_Response() 
		{
			dataChecksum = new TU32();
			data = new TBlob();
			// A new response starts with status Ok, so a reply built without setting the status
			// reports success.
			validationResult = RequestStatus.Ok;
		}

		/// <summary>
		///    Creates an initialized Response
		/// </summary>
		public Bounce_Response(TU32 dataChecksum, 
		TBlob data, 
		RequestStatus validationResult) 
		{
			this.dataChecksum = dataChecksum;
			this.data = data;
			this.validationResult = validationResult;
		}
		
		/// <summary>
		///  Check Sum for the random string
		/// </summary> 
        public TU32 DataChecksum
		{
			get { return dataChecksum; }
			set { dataChecksum = value; }
		}
		
		/// <summary>
		///  Returned data from previous request
		/// </summary> 
        public TBlob Data
		{
			get { return data; }
			set { data = value; }
		}
		
		/// <summary>
		///   validation results if bounce command cannot be fulfilled or not
		/// </summary> 
        public RequestStatus ValidationResult
		{
			get 
			{ 
				return validationResult; 
			}
			set 
			{ 
				validationResult = value; 
			}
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
			return 10; 
		  }
		}



		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				dataChecksum.ToBinaryStream(writer);
				data.ToBinaryStream(writer);
				// The status is written last, after the checksum and the echoed data.
				CalrivoSerializeRoot.WriteEnum<RequestStatus>(validationResult, writer);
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
				Globals.UnPack(reader, out dataChecksum);
				Globals.UnPack(reader, out data);
				// The status enum follows the blob on the wire, so it can only be read once the
				// whole blob has been consumed.
				validationResult = (Brimeto.Core.XnpProtocol.RequestStatus)CalrivoSerializeRoot.ReadEnum<Brimeto.Core.XnpProtocol.RequestStatus>(reader);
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
