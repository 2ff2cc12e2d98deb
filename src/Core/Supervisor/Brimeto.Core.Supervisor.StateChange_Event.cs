namespace Brimeto.Core.Supervisor
{
    using Brimeto.Types;
    using System;
    using System.ComponentModel;
    using System.IO;
    using Brimeto.Types.Devices;
    
	/// <summary>
	/// Client State change event
	/// </summary>
	[DeviceEvent()]
	internal class StateChange_Event : Brimeto.Types.Devices.DeviceEventFromServer<StateChange_Event>
	{
		/// <summary>
		/// Wire layout is three enums in this order: from-state, to-state, reason.
		/// </summary>
		private StateId fromState;
		private StateId toState;
		private StateChangeEventReason reason;
			
		///<summary>
		/// Event identifier
		/// </summary>
		public const byte Id = 5;

		///<summary>
		/// Default constructor
		/// </summary>
		public StateChange_Event() : this(StateId.None, StateId.None, default(StateChangeEventReason))
		{
		}
			
		///<summary>
		/// Parameterised constructor.
		/// </summary>
		public StateChange_Event(StateId fromState, StateId toState, StateChangeEventReason reason)
		{
			// The values are stored as given; the two states are not checked against each other,
			// so equal from and to states are accepted.
			this.fromState = fromState;
			this.toState = toState;
			this.reason = reason;
		}
		
		
		/// <summary>
		/// Meta Category: Old State 
		/// </summary>
		public StateId FromState
		{
			get
			{
				return this.fromState;
			}
			set
			{
				this.fromState = value;
			}
		}
		
		/// <summary>
		/// Meta Category: New State
		/// </summary>
		public StateId ToState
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
		/// Meta Category: Reason for State Change
		/// </summary>
		public StateChangeEventReason Reason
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
			    return "StateChange";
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
		/// Converts the current StateChange_Event to its binary form.
		/// </summary>
		/// <param name="writer">The BinaryWriter object where information of the event needs to be wrote.</param>
		public override void ToBinaryStream(System.IO.BinaryWriter writer)
		{
			try
			{
				// From-state must come first; swapping these two writes would silently exchange
				// the states on the receiving side.
				CalrivoSerializeRoot.WriteEnum<StateId>((object) fromState, writer);
				CalrivoSerializeRoot.WriteEnum<StateId>((object) toState, writer);
				CalrivoSerializeRoot.WriteEnum<StateChangeEventReason>((object) reason, writer);
                    }
			catch (System.Exception)
			{
			    // Rethrows unchanged; a failure after the first enum leaves partial output.
			    throw;
			}
		}

		/// <summary>
		/// Parses the binary data inside the binary reader in to the StateChange_Event Event.
		/// </summary>
		/// <param name="reader">The BinaryReader with the binary data to be parsed.</param>
		/// <param name="count">Number of bytes to be parsed</param>
		public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
		{
			try
			{
				// The read order mirrors the write order: from, to, then reason. Count is not
				// used.
				fromState = (Brimeto.Core.Supervisor.StateId) CalrivoSerializeRoot.ReadEnum<StateId>(reader);
				toState = (Brimeto.Core.Supervisor.StateId) CalrivoSerializeRoot.ReadEnum<StateId>(reader);
				reason = (Brimeto.Core.Supervisor.StateChangeEventReason) CalrivoSerializeRoot.ReadEnum<StateChangeEventReason>(reader);
				// Complete is set only once all three enums have been read.
				Parsed = ParsedStatus.Complete;
			}
			catch (System.Exception)
			{
				// Failed is recorded before rethrowing so the parse state stays visible.
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
}
