namespace Brimeto.Core.Supervisor
{
    using Brimeto.Types;
    using System;
    using System.ComponentModel;
    using System.IO;
    using Brimeto.Types.Devices;
    
	/// <summary>
	/// A message indicating that a Client session has started or finished. 
	/// </summary>
	[DeviceEvent()]
	internal class Session_Event : Brimeto.Types.Devices.DeviceEventFromServer<Session_Event>
	{
		/// <summary>
		/// Wire layout is the reason enum followed by the device info.
		/// </summary>
		private SessionEventReason reason;
		private DeviceInfo device;
			
		///<summary>
		/// Event identifier
		/// </summary>
		public const byte Id = 6;

		///<summary>
		/// Default constructor
		/// </summary>
		public Session_Event() : this(SessionEventReason.None, new DeviceInfo())
		{
		}
			
		///<summary>
		/// Parameterised constructor.
		/// </summary>
		public Session_Event(SessionEventReason reason, DeviceInfo device)
		{
			// The device reference is kept as given; a null one makes ToBinaryStream throw.
			this.reason = reason;
			this.device = device;
		}
		
		
		/// <summary>
		/// Meta Category: Indicates if the client session was established or freed.
		/// </summary>
		public SessionEventReason Reason
		{
			get
			{
				return this.reason;
			}
			set
			{
				this.reason = value;
			}
		}
		
		/// <summary>
		/// Meta Category: Contains extended information on the client which was established or freed.
		/// </summary>
		public DeviceInfo Device
		{
			get
			{
				return this.device;
			}
			set
			{
				this.device = value;
			}
		}

		///<summary>
		/// Event's Function identifier
		/// </summary>
		public override byte Func_Id
		{
			get
			{
			    return Id;
			}
		}

		/// <summary>
		/// returns false as this is not an internal request.
		/// </summary>
		[DefaultValue(false)]
		public override bool IsInternal  { get { return false; } }

		///<summary>
		/// Event's Function Name
		/// </summary>
		public override string Func_Name
		{
			get
			{
			    return "Session";
			}
		}

		/// <summary>
		/// Event's Interface Identifier
		/// </summary>
		public override byte Func_InterfaceId
		{
			get
			{
			    return 255;
			}
		}

		/// <summary>
		/// Converts the current Session_Event to its binary form.
		/// </summary>
		/// <param name="writer">The BinaryWriter object where information of the event needs to be wrote.</param>
		public override void ToBinaryStream(System.IO.BinaryWriter writer)
		{
			try
			{
				// The reason is written before the device info; the parse method relies on this
				// order.
				CalrivoSerializeRoot.WriteEnum<SessionEventReason>((object) reason, writer);
				device.ToBinaryStream(writer);
                    }
			catch (System.Exception)
			{
			    // Rethrows unchanged, leaving partial output in the writer.
			    throw;
			}
		}

		/// <summary>
		/// Parses the binary data inside the binary reader in to the Session_Event Event.
		/// </summary>
		/// <param name="reader">The BinaryReader with the binary data to be parsed.</param>
		/// <param name="count">Number of bytes to be parsed</param>
		public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
		{
			try
			{
				// Reads in the same order as it writes; count is ignored.
				reason = (Brimeto.Core.Supervisor.SessionEventReason) CalrivoSerializeRoot.ReadEnum<SessionEventReason>(reader);
				Globals.UnPack(reader, out device);
				Parsed = ParsedStatus.Complete;
			}
			catch (System.Exception)
			{
				// Failed is set before rethrowing so callers can inspect the parse state.
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
}
