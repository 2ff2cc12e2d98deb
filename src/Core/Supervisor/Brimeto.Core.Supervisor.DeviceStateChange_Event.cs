namespace Brimeto.Core.Supervisor
{
    using Brimeto.Core.Supervisor;
    using Brimeto.Types;
    using Brimeto.Core.XnpInternal;
    using System;
    using System.ComponentModel;
    using System.IO;
    using Brimeto.Types.Devices;
    
	/// <summary>
	/// Device State change event
	/// </summary>
	[DeviceEvent()]
	internal class DeviceStateChange_Event : Brimeto.Types.Devices.DeviceEventFromServer<DeviceStateChange_Event>
	{
		/// <summary>
		/// Wire order is power state, device info, reason, supervisor flag; the fields are declared
		/// in that order too.
		/// </summary>
		private Brimeto.Core.XnpInternal.DevicePowerState toState;
		private DeviceInfo device;
		private DeviceStateChangeEventReason reason;
		private Brimeto.Types.TBool toSupervisorStateFlag;
			
		///<summary>
		/// Event identifier
		/// </summary>
		public const byte Id = 7;

		///<summary>
		/// Default constructor
		/// </summary>
		public DeviceStateChange_Event() : this(Brimeto.Core.XnpInternal.DevicePowerState.None, new DeviceInfo(), default(DeviceStateChangeEventReason), new Brimeto.Types.TBool())
		{
		}
			
		///<summary>
		/// Parameterised constructor.
		/// </summary>
		public DeviceStateChange_Event(Brimeto.Core.XnpInternal.DevicePowerState toState, DeviceInfo device, DeviceStateChangeEventReason reason, Brimeto.Types.TBool toSupervisorStateFlag)
		{
			// Reference arguments are stored as given; a null device or flag makes ToBinaryStream
			// throw.
			this.toState = toState;
			this.device = device;
			this.reason = reason;
			this.toSupervisorStateFlag = toSupervisorStateFlag;
		}
		
		
		/// <summary>
		/// Meta Category: New Device State
		/// </summary>
		public Brimeto.Core.XnpInternal.DevicePowerState ToState
		{
			get
			{
				return this.toState;
			}
			set
			{
				this.toState = value;
			}
		}
		
		/// <summary>
		/// Meta Category: Device Information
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
		
		/// <summary>
		/// Meta Category: Reason for Device Power State Change Event
		/// </summary>
		public DeviceStateChangeEventReason Reason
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
		/// Meta Category: Flag State at Supervisor
		/// </summary>
		public Brimeto.Types.TBool ToSupervisorStateFlag
		{
			get
			{
				return this.toSupervisorStateFlag;
			}
			set
			{
				this.toSupervisorStateFlag = value;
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
			    return "DeviceStateChange";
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
		/// Converts the current DeviceStateChange_Event to its binary form.
		/// </summary>
		/// <param name="writer">The BinaryWriter object where information of the event needs to be wrote.</param>
		public override void ToBinaryStream(System.IO.BinaryWriter writer)
		{
			try
			{
				// The power state comes from the XnpInternal namespace, not from this one, so
				// changing that enum changes this message's wire form.
				CalrivoSerializeRoot.WriteEnum<Brimeto.Core.XnpInternal.DevicePowerState>((object) toState, writer);
				// The device info sits between the two enums, so its serialized length decides
				// where the reason starts.
				device.ToBinaryStream(writer);
				CalrivoSerializeRoot.WriteEnum<DeviceStateChangeEventReason>((object) reason, writer);
				// The flag is written last; ParseBinaryStream must read it last as well.
				toSupervisorStateFlag.ToBinaryStream(writer);
                    }
			catch (System.Exception)
			{
			    // Rethrows unchanged; earlier fields may already be in the writer.
			    throw;
			}
		}

		/// <summary>
		/// Parses the binary data inside the binary reader in to the DeviceStateChange_Event Event.
		/// </summary>
		/// <param name="reader">The BinaryReader with the binary data to be parsed.</param>
		/// <param name="count">Number of bytes to be parsed</param>
		public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
		{
			try
			{
				// The four reads mirror the write order exactly; count is not used.
				toState = (Brimeto.Core.XnpInternal.DevicePowerState) CalrivoSerializeRoot.ReadEnum<Brimeto.Core.XnpInternal.DevicePowerState>(reader);
				Globals.UnPack(reader, out device);
				reason = (Brimeto.Core.Supervisor.DeviceStateChangeEventReason) CalrivoSerializeRoot.ReadEnum<DeviceStateChangeEventReason>(reader);
				Globals.UnPack(reader, out toSupervisorStateFlag);
				// Complete is set only after all four fields have been read.
				Parsed = ParsedStatus.Complete;
			}
			catch (System.Exception)
			{
				// Failed is recorded before rethrowing.
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
}
