namespace Brimeto.Core.Supervisor
{
    using Brimeto.Types;
    using System;
    using System.ComponentModel;
    using System.IO;
    using Brimeto.Types.Devices;
    
	/// <summary>
	/// A message to indicate operations are going to stop.
	/// </summary>
	[DeviceEvent()]
	internal class Server_Event : Brimeto.Types.Devices.DeviceEventFromServer<Server_Event>
	{
		/// <summary>
		/// The only payload is one reason enum; its default value is used when no reason is given.
		/// </summary>
		private ServerEventReason reason;
			
		///<summary>
		/// Event identifier
		/// </summary>
		public const byte Id = 4;

		///<summary>
		/// Default constructor
		/// </summary>
		public Server_Event() : this(default(ServerEventReason))
		{
		}
			
		///<summary>
		/// Parameterised constructor.
		/// </summary>
		public Server_Event(ServerEventReason reason)
		{
			// Stored as given; there is no range check, so any value of the enum type is accepted.
			this.reason = reason;
		}
		
		
		/// <summary>
		/// Meta Category: States the reason why the server is shutting down. If the server is quiescing, it indicates that all known devices have disconnected.
		/// </summary>
		public ServerEventReason Reason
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
			    return "Server";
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
		/// Converts the current Server_Event to its binary form.
		/// </summary>
		/// <param name="writer">The BinaryWriter object where information of the event needs to be wrote.</param>
		public override void ToBinaryStream(System.IO.BinaryWriter writer)
		{
			try
			{
				// The whole message body is this single enum value.
				CalrivoSerializeRoot.WriteEnum<ServerEventReason>((object) reason, writer);
                    }
			catch (System.Exception)
			{
			    // Rethrows unchanged; nothing else is done on failure.
			    throw;
			}
		}

		/// <summary>
		/// Parses the binary data inside the binary reader in to the Server_Event Event.
		/// </summary>
		/// <param name="reader">The BinaryReader with the binary data to be parsed.</param>
		/// <param name="count">Number of bytes to be parsed</param>
		public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
		{
			try
			{
				// Only the enum is read and count is ignored, so any bytes after it are left
				// unread.
				reason = (Brimeto.Core.Supervisor.ServerEventReason) CalrivoSerializeRoot.ReadEnum<ServerEventReason>(reader);
				// Complete is set only after the enum has been read.
				Parsed = ParsedStatus.Complete;
			}
			catch (System.Exception)
			{
				// Failed is recorded before rethrowing so callers keep the parse state.
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
}
