namespace Brimeto.Core.Supervisor
{
    using Brimeto.Types;
    using System;
    using System.ComponentModel;
    using System.IO;
    using Brimeto.Types.Devices;

	/// <summary>
	/// Used by the client to subscribe, unsubscribe or filter all messages. When subscribed, the client will receive messages from the server identitifed by the passed in address.
	/// By default no messages are received.
	/// </summary>
    [Response()]
	internal class Subscribe_Response : DeviceResponse<Subscribe_Response>
	{
		///<summary>
		/// Function identifier
		/// </summary>
		public const byte Id = 1;	

		///<summary>
		/// Default constructor
		/// </summary>
		public Subscribe_Response()
		{
		}	
		
		/// <summary>
		/// returns false as this is not an internal response.
		/// </summary>
		[DefaultValue(false)]
        public override bool IsInternal  { get { return false; } }
		
		///<summary>
		/// Function identifier
		/// </summary>
		public override byte Func_Id
		{
			// Shares Id 1 and the name Subscribe with Subscribe_Request, which pairs the response
			// with its request.
			get
			{
				return Id;
			}
        }		

		///<summary>
		/// Function name
		/// </summary>
        public override string Func_Name
        {
			get
			{
				return "Subscribe";
			}
        }

		/// <summary>
		/// Function's Interface Identifier
		/// </summary>
		public override byte Func_InterfaceId
		{
			get
			{
				return 255;
			}
		}
		
		///<summary>
		/// Response's default time-out value
		/// </summary>
		public override Brimeto.Types.TU16 DefaultTimeOut
		{
		    get
			{
			    // Same 3 as the request's default time-out, built anew on each call.
			    return new Brimeto.Types.TU16(3);
			}
		}
			
		/// <summary>
		/// Returns the binary form of the current response.
		/// </summary>
		/// <param name="writer">The Binary writer where the binary form of the response needs to be wrote</param> 
		public override void ToBinaryStream(System.IO.BinaryWriter writer)
		{
		}

        /// <summary>
        /// Gets the current response from the Binary reader.
        /// </summary>
        /// <param name="reader">The BinaryReader from where the binary form of the Response needs to be read.</param>
        /// <param name="count">The lenght of the binary array in BinaryReader</param>
		public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
		{
			try
			{
				// The response has no body; any bytes in the reader are left unread and count is
				// ignored.
				Parsed = ParsedStatus.Complete;
			}
			catch (System.Exception)
			{
				// This branch is unreachable, since setting Complete is the only statement in the
				// try block.
				Parsed = ParsedStatus.Failed;
				throw;
			}
	    }
	}
}
