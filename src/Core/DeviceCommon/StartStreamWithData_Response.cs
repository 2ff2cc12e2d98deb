using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.DeviceCommon
{
	/// <summary>
	///    <code>
	/// This command is used to initiate measurement data streaming based on the table provided by the device ("Output Format").
	/// </code> </summary> //Timeout = 2  //1 Field
	[Response]
	internal class StartStreamWithData_Response : DeviceResponse<StartStreamWithData_Response>
	{
		private TU32 streamId;
		
		/// <summary>
		/// Function number 211, the same as the request it answers.
		/// </summary>
		public const Byte Id = 211;

		/// <summary>
		///    Creates an initialized Response
		/// </summary>
		public StartStreamWithData_Response() 
		{
			streamId = new TU32();
		}

		/// <summary>
		///    Creates an initialized Response
		/// </summary>
		public StartStreamWithData_Response(TU32 streamId) 
		{
			// The supplied TU32 is stored by reference, without a copy.
			this.streamId = streamId;
		}
		
		/// <summary>
		///    if command was successful, the assigned ID of batch of data - used also for reversal on cancel subscription
		/// </summary> 
        public TU32 StreamId
		{
			get { return streamId; }
			set { streamId = value; }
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
			return 2; 
		  }
		}



		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				streamId.ToBinaryStream(writer);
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
				// The only field is the stream ID, which later StreamWithData events carry as
				// StreamId.
				Globals.UnPack(reader, out streamId);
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
