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
	[Request()]
	[UsesMapping()]
	internal class Subscribe_Request : Brimeto.Types.Devices.DeviceRequest<Subscribe_Request>
	{
		/// <summary>
		/// Wire layout in order: command enum, 1-byte subscription, 1-byte device type, 2-byte
		/// address, 4-byte serial.
		/// </summary>
		private SubscriptionCommand command;
		private Brimeto.Types.TU8 subscription;
		private Brimeto.Types.TU8 filterDeviceType;
		private Brimeto.Types.TU16 filterDeviceAddress;
		private Brimeto.Types.TU32 filterDeviceSerial;
			
		///<summary>
		/// Function identifier
		/// </summary>
		public const byte Id = 1;

		///<summary>
		/// Default constructor
		/// </summary>
		public Subscribe_Request() : this(SubscriptionCommand.None, new Brimeto.Types.TU8(), new Brimeto.Types.TU8(), new Brimeto.Types.TU16(), new Brimeto.Types.TU32())
		{
		}
			
		///<summary>
		/// Parameterised constructor.
		/// </summary>
		public Subscribe_Request(SubscriptionCommand command, Brimeto.Types.TU8 subscription, Brimeto.Types.TU8 filterDeviceType, Brimeto.Types.TU16 filterDeviceAddress, Brimeto.Types.TU32 filterDeviceSerial)
		{
			// The values are stored without checks; the rule that a broadcast address needs a zero
			// serial is not enforced here.
			this.command = command;
			this.subscription = subscription;
			this.filterDeviceType = filterDeviceType;
			this.filterDeviceAddress = filterDeviceAddress;
			this.filterDeviceSerial = filterDeviceSerial;
		}
		
		
		/// <summary>
		/// Meta Category: Subscription command
		/// </summary>
		public SubscriptionCommand Command
		{
			get
			{
				return this.command;
			}
			set
			{
				this.command = value;
			}
		}
		
		/// <summary>
		/// Sent as a single TU8 value, between the command and the filter fields.
		/// </summary>
		public Brimeto.Types.TU8 Subscription
		{
			get
			{
				return this.subscription;
			}
			set
			{
				this.subscription = value;
			}
		}
		
		/// <summary>
		/// Meta Category: A mask containing subscriptions to be filtered.
		/// </summary>
		[Brimeto.Types.Mapping("MyClientTargetId")]
		public Brimeto.Types.TU8 FilterDeviceType
		{
			get
			{
				return this.filterDeviceType;
			}
			set
			{
				this.filterDeviceType = value;
			}
		}
		
		/// <summary>
		/// Meta Category: The target client address to subscribe or filter. (Address - 0x0001 to 0xFFFE(COSMOS DO NOT USE - FIELDWORKS MAY USE), Broadcast - 0xFFFF)
		/// </summary>
		public Brimeto.Types.TU16 FilterDeviceAddress
		{
			get
			{
				return this.filterDeviceAddress;
			}
			set
			{
				this.filterDeviceAddress = value;
			}
		}
		
		/// <summary>
		/// Meta Category: If client address is set to broadcast, then the serial number must be set to zero
		/// </summary>
		[Brimeto.Types.Mapping("MyClientTargetSerial")]
		public Brimeto.Types.TU32 FilterDeviceSerial
		{
			get
			{
				return this.filterDeviceSerial;
			}
			set
			{
				this.filterDeviceSerial = value;
			}
		}	
		
	
		/// <summary>
		/// returns false as this is not an internal request.
		/// </summary>
		[DefaultValue(false)]
	    public override bool IsInternal  { get { return false; } }
		
		///<summary>
		/// Function identifier
		/// </summary>
		public override byte Func_Id
		{
			get
			{
				return Id;
			}
        }		

		///<summary>
		/// Get Function name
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
		/// Function's default time-out value
		/// </summary>
		public override Brimeto.Types.TU16 DefaultTimeOut
		{
		    get
			{
			    // A new TU16 of 3 is returned on each call.
			    return new Brimeto.Types.TU16(3);
			}
		}
			
		/// <summary>
		/// Returns the binary form of the current request.
		/// </summary>
		/// <param name="writer">The Binary writer where the binary form of the request needs to be wrote</param> 
		public override void ToBinaryStream(System.IO.BinaryWriter writer)
		{
			try
			{
			    // The field order here is the wire contract; ParseBinaryStream reads in the same
			    // order.
			    CalrivoSerializeRoot.WriteEnum<SubscriptionCommand>((object) command, writer);
			    subscription.ToBinaryStream(writer);
			    filterDeviceType.ToBinaryStream(writer);
			    filterDeviceAddress.ToBinaryStream(writer);
			    // Both address and serial are always written, even when the address is broadcast.
			    filterDeviceSerial.ToBinaryStream(writer);
			}
			catch (System.Exception)
			{
			    throw;
			}
		}

        /// <summary>
        /// Gets the current request from the Binary reader.
        /// </summary>
        /// <param name="reader">The BinaryReader from where the binary form of the Request needs to be read.</param>
        /// <param name="count">The lenght of the binary array in BinaryReader</param>
		public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
		{
			try
			{
			    // Count is ignored; five fixed fields are read in the order they are written.
			    command = (Brimeto.Core.Supervisor.SubscriptionCommand) CalrivoSerializeRoot.ReadEnum<SubscriptionCommand>(reader);
			    Globals.UnPack(reader, out subscription);
			    Globals.UnPack(reader, out filterDeviceType);
			    Globals.UnPack(reader, out filterDeviceAddress);
			    Globals.UnPack(reader, out filterDeviceSerial);
				// Complete is set only after all five fields have been read.
				Parsed = ParsedStatus.Complete;
			}
			catch (System.Exception)
			{
				// Failed is set before rethrowing so the caller sees the parse state.
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
}
