using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.DeviceCommon
{
	/// <summary>
	///    <code>
	/// This event indicates that the client has stopped a data stream in the server. 
	/// Event with no data for client use.
	/// </code> </summary> 
	[ClientEvent]
	internal class StopCommandEvent_Event : DeviceEventFromClient<StopCommandEvent_Event>
	{

		/// <summary>
		/// Function number 216 on interface 2.
		/// </summary>
		public const Byte Id = 216;

		/// <summary>
		///    Creates an initialized Event
		/// </summary>
		public StopCommandEvent_Event() 
		{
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
			get { return "StopCommandEvent"; }
		}

		/// <summary>
		///    unique integer associated with interface this function belongs to
		/// </summary>
		public override Byte Func_InterfaceId
		{
			get { return 2; }
		}

		/// <summary>
		/// Nothing is written, so this event goes out as a function number with an empty body.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer)
		{
		}
		
		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				// With no fields to read, parsing always succeeds and the count argument is
				// ignored.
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
