using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.DeviceCommon
{
	/// <summary>
	///    <code>
	/// Complete service log entry (i.e. have same meaning as a log file entry written to the log file). 
	/// </code> </summary> 
	[DeviceEvent]
	internal class ServiceLogEntry_Event : DeviceEventFromServer<ServiceLogEntry_Event>
	{
		private ServiceLogHeader serviceEventHeader;
		private TBlob serviceEventData;
		
		/// <summary>
		/// Function number 2 on interface 2.
		/// </summary>
		public const Byte Id = 2;

		/// <summary>
		///    Creates an initialized Event
		/// </summary>
		public ServiceLogEntry_Event() 
		{
			serviceEventHeader = new ServiceLogHeader();
			serviceEventData = new TBlob();
		}

		/// <summary>
		///    Creates an initialized Event
		/// </summary>
		public ServiceLogEntry_Event(ServiceLogHeader serviceEventHeader, 
		TBlob serviceEventData) 
		{
			// The header and blob references are kept as passed, with no copy.
			this.serviceEventHeader = serviceEventHeader;
			this.serviceEventData = serviceEventData;
		}
		
		/// <summary>
		///    item serviceEventHeader
		/// </summary> 
		public ServiceLogHeader ServiceEventHeader
		{
			get { return serviceEventHeader; }
			set { serviceEventHeader = value; }
		}

		/// <summary>
		///  Blob data of the event
		/// </summary> 
        public TBlob ServiceEventData
		{
			get { return serviceEventData; }
			set { serviceEventData = value; }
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
			get { return "ServiceLogEntry"; }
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
				// The header goes first, then the raw event data blob.
				serviceEventHeader.ToBinaryStream(writer);
				serviceEventData.ToBinaryStream(writer);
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
				// The header is unpacked before the blob, so the blob's position depends on how
				// much the header reads.
				Globals.UnPack(reader, out serviceEventHeader);
				Globals.UnPack(reader, out serviceEventData);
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
