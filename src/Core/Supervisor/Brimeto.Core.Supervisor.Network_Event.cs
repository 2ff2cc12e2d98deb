namespace Brimeto.Core.Supervisor
{
    using Brimeto.Types;
    using System;
    using System.ComponentModel;
    using System.IO;
    using Brimeto.Types.Devices;
    
	/// <summary>
	/// A message specifying a sensor has been discovered or is no longer reachable. 
	/// </summary>
	[DeviceEvent()]
	internal class Network_Event : Brimeto.Types.Devices.DeviceEventFromServer<Network_Event>
	{
		/// <summary>
		/// Wire layout is the reason enum followed by the device info, in this order.
		/// </summary>
		private NetworkEventReason reason;
		private DeviceInfo device;
			
		///<summary>
		/// Event identifier
		/// </summary>
		public const byte Id = 3;

		///<summary>
		/// Default constructor
		/// </summary>
		public Network_Event() : this(NetworkEventReason.None, new DeviceInfo())
		{
		}
			
		///<summary>
		/// Parameterised constructor.
		/// </summary>
		public Network_Event(NetworkEventReason reason, DeviceInfo device)
		{
			// The device reference is stored as given; a null one makes ToBinaryStream throw.
			this.reason = reason;
			this.device = device;
		}
		
		
		/// <summary>
		/// Meta Category: Indicates if the sensor was discovered or lost.
		/// </summary>
		public NetworkEventReason Reason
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
		/// Meta Category: Contains extended information on the sensor which was discovered or lost.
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
			    return "Network";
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
		/// Converts the current Network_Event to its binary form.
		/// </summary>
		/// <param name="writer">The BinaryWriter object where information of the event needs to be wrote.</param>
		public override void ToBinaryStream(System.IO.BinaryWriter writer)
		{
			try
			{
				// The enum is passed boxed as object; it is written before the device info, and
				// parsing reads in that same order.
				CalrivoSerializeRoot.WriteEnum<NetworkEventReason>((object) reason, writer);
				device.ToBinaryStream(writer);
                    }
			catch (System.Exception)
			{
			    // Rethrows unchanged, leaving any partial output in the writer.
			    throw;
			}
		}

		/// <summary>
		/// Parses the binary data inside the binary reader in to the Network_Event Event.
		/// </summary>
		/// <param name="reader">The BinaryReader with the binary data to be parsed.</param>
		/// <param name="count">Number of bytes to be parsed</param>
		public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
		{
			try
			{
				// The reason is read first because it precedes the device info on the wire; count
				// is not used.
				reason = (Brimeto.Core.Supervisor.NetworkEventReason) CalrivoSerializeRoot.ReadEnum<NetworkEventReason>(reader);
				Globals.UnPack(reader, out device);
				Parsed = ParsedStatus.Complete;
			}
			catch (System.Exception)
			{
				// Failed is set before rethrowing so the caller can check the parse state.
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
}
