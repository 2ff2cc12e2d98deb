using System;
using System.IO;
using System.ComponentModel;
using BrimetoTypes = Brimeto.Types; 
using BrimetoDevices = Brimeto.Types.Devices;
using Brimeto.Types; 
using Brimeto.Types.Devices; 

namespace Brimeto.Core.InstrumentConnect
{
  #region defaults
  #region Constants
  #endregion
  #region Enums
  #endregion
  #region Structs
  #endregion
  #region Services
  #endregion
  #endregion  

    #region Implementation of serializable types


    ///
    /// Event indicating completion of the Supervisor's Prepare call.
    /// 
    [DeviceEvent]
    internal class PrepareComplete_Event : DeviceEventFromServer< PrepareComplete_Event > 
    {
        // Declarations of member variables
        private PrepareStatus     status;
        /// <summary>
        /// The event fields are written and read in this order: status, session, clientId,
        /// currentState, devices.
        /// </summary>
        private Brimeto.Core.Supervisor.SessionInfo       session;
        private TStringA       clientId;
        private Brimeto.Core.Supervisor.StateId currentState;
        private TArray< Brimeto.Core.CommonTypes.DeviceHandlerInfo >       devices;
        public const byte Id = 0x01;


        //
        // Public default constructors
        //
        public PrepareComplete_Event()
        {
            // Enum fields start at None and the others at empty objects, so a default event still
            // serializes.
            status = PrepareStatus.None;
            session = new Brimeto.Core.Supervisor.SessionInfo();
            clientId = new TStringA();
            currentState = Brimeto.Core.Supervisor.StateId.None;
            devices = new TArray< Brimeto.Core.CommonTypes.DeviceHandlerInfo >();
        }

        public PrepareComplete_Event(PrepareStatus status, Brimeto.Core.Supervisor.SessionInfo session, TStringA clientId, Brimeto.Core.Supervisor.StateId currentState, TArray< Brimeto.Core.CommonTypes.DeviceHandlerInfo > devices)
        {
            this.status = status;
            this.session = session;
            this.clientId = clientId;
            this.currentState = currentState;
            this.devices = devices;
        }

        //
        // Accessors for members
        //
        public PrepareStatus     Status
        {
            get { return this.status; }
            set { this.status = value; }
        }
        public Brimeto.Core.Supervisor.SessionInfo       Session
        {
            get { return this.session; }
            set { this.session = value; }
        }
        public TStringA       ClientId
        {
            get { return this.clientId; }
            set { this.clientId = value; }
        }
        public Brimeto.Core.Supervisor.StateId       CurrentState
        {
            get { return this.currentState; }
            set { this.currentState = value; }
        }
        public Brimeto.Core.CommonTypes.DeviceHandlerInfo[]       Devices
        {
            get { return (Brimeto.Core.CommonTypes.DeviceHandlerInfo[])this.devices; }
            set { this.devices = value; }
        }
        //
        // Implementation of abstract base methods
        //

        /// <summary>
        /// Function Id
        /// </summary>
        public override byte Func_Id
        {
            get { return Id; }
        }



        /// <summary>
        /// Unlike the request and response classes, this event does not override DefaultTimeOut.
        /// </summary>
        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        /// <summary>
        /// Function Name
        /// </summary>
        public override string Func_Name
        {
            get { return"PrepareComplete"; }
        }

        /// <summary>
        /// Function interface Id
        /// </summary>
        public override byte Func_InterfaceId
        {
            // Interface 0xFC is shared by the Prepare request, its response and this event; all
            // three use Id 0x01 and differ only by class kind.
            get { return 0xFC; }
        }


        /// <summary>
        /// Serialize the response into binary
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            { 
                // Enums go through WriteEnum and ReadEnum rather than ToBinaryStream, so enum
                // width follows CalrivoSerializeRoot and not the enum's own type.
                CalrivoSerializeRoot.WriteEnum<PrepareStatus>((object)status, writer);
                session.ToBinaryStream(writer);
                clientId.ToBinaryStream(writer);
                CalrivoSerializeRoot.WriteEnum<Brimeto.Core.Supervisor.StateId>((object)currentState, writer);
                devices.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Parse the binary stream
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // ReadEnum returns a value that is cast back to PrepareStatus; the cast does not
                // check that the value is a defined member.
                status = (PrepareStatus) CalrivoSerializeRoot.ReadEnum<PrepareStatus>(reader);
                Globals.UnPack(reader, out session);
                Globals.UnPack(reader, out clientId);
                currentState = (Brimeto.Core.Supervisor.StateId) CalrivoSerializeRoot.ReadEnum<Brimeto.Core.Supervisor.StateId>(reader);
                // Devices are read last, so a short stream fails here after the earlier fields
                // have already been overwritten.
                Globals.UnPack(reader, out devices);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
    /// <summary>
    /// Prepare a session to the Supervisor.
    /// 
    /// This function when called will start a session with the Supervisor.
    /// Other Supervisor calls are only valid within a session after this
    /// function completes successfully.
    ///
    /// Supervisors may refuse to start a new session if another one already exists,
    /// and should return an error indicating such in this case. (This is supervisor-dependent.)
    /// 
    /// Clients may request (a) a specified state, (b) a given list of device serial numbers, 
    /// or (3) both of the above.  The client specifies these through  DeviceInstance and TargetState.
    /// 
    /// The supervisor responds with  a PrepareComplete_Event, which indicates that the Supervisor has
    /// successfully started a session, and has acquired at least the minimum requirements. 
    /// 
    /// The client is NOT REQUIRED to wait for state changes during a Prepare call before servicing
    /// other requests.  State changes, if necessary, will occur asynchronously in the Supervisor.
    /// 
    /// To clarify timeouts, this call  will block for no longer than the maximum of
    /// the default timeout and InitializationTimeout (minus overhead), but, depending on
    /// supervisor architecture, may return before the state change completes.
    /// Any command that is called after first executing this command will block until this
    /// function returns a value.
    /// </summary>
    [Request]
    internal class Prepare_Request : DeviceRequest< Prepare_Request > 
    {
        // Declarations of member variables
        private TStringA       clientId;
        /// <summary>
        /// Subscriptions is sent as a raw 32-bit value and is not interpreted by this class.
        /// </summary>
        private TU32       subscriptions;
        private Brimeto.Core.Supervisor.StateId targetState;
        private TU32       sessionTimeOut;
        private TArray< Brimeto.Core.CommonTypes.DeviceInstance >       devices;
        public const byte Id = 0x01;


        //
        // Public default constructors
        //
        public Prepare_Request()
        {
            clientId = new TStringA();
            subscriptions = new TU32();
            // TargetState starts at None; per the summary, a client can request a state, a device
            // list, or both.
            targetState = Brimeto.Core.Supervisor.StateId.None;
            sessionTimeOut = new TU32();
            devices = new TArray< Brimeto.Core.CommonTypes.DeviceInstance >();
        }

        public Prepare_Request(TStringA clientId, TU32 subscriptions, Brimeto.Core.Supervisor.StateId targetState, TU32 sessionTimeOut, TArray< Brimeto.Core.CommonTypes.DeviceInstance > devices)
        {
            this.clientId = clientId;
            this.subscriptions = subscriptions;
            this.targetState = targetState;
            this.sessionTimeOut = sessionTimeOut;
            this.devices = devices;
        }

        //
        // Accessors for members
        //
        public TStringA       ClientId
        {
            get { return this.clientId; }
            set { this.clientId = value; }
        }
        public TU32       Subscriptions
        {
            get { return this.subscriptions; }
            set { this.subscriptions = value; }
        }
        public Brimeto.Core.Supervisor.StateId       TargetState
        {
            get { return this.targetState; }
            set { this.targetState = value; }
        }
        public TU32       SessionTimeOut
        {
            get { return this.sessionTimeOut; }
            set { this.sessionTimeOut = value; }
        }
        public Brimeto.Core.CommonTypes.DeviceInstance[]       Devices
        {
            get { return (Brimeto.Core.CommonTypes.DeviceInstance[])this.devices; }
            set { this.devices = value; }
        }
        //
        // Implementation of abstract base methods
        //




        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        /// <summary>
        /// Function Id
        /// </summary>
        public override byte Func_Id
        {
            get { return Id; }
        }

        /// <summary>
        /// Function Name
        /// </summary>
        public override string Func_Name
        {
            get { return"Prepare"; }
        }

        /// <summary>
        /// Function interface Id
        /// </summary>
        public override byte Func_InterfaceId
        {
            get { return 0xFC; }
        }


        /// <summary>
        /// Per the summary, the call may block up to the larger of this default and the
        /// initialization timeout.
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            get { return 3; }
        }

        /// <summary>
        /// Serialize the request into binary
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            { 
                // Wire order: clientId, subscriptions, targetState, sessionTimeOut, devices;
                // ParseBinaryStream mirrors it exactly.
                clientId.ToBinaryStream(writer);
                subscriptions.ToBinaryStream(writer);
                // targetState is boxed to object for WriteEnum, the same pattern as the other enum
                // fields.
                CalrivoSerializeRoot.WriteEnum<Brimeto.Core.Supervisor.StateId>((object)targetState, writer);
                sessionTimeOut.ToBinaryStream(writer);
                devices.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Parse the binary stream
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out clientId);
                Globals.UnPack(reader, out subscriptions);
                // The enum sits between two TU32 fields, so the width ReadEnum uses decides where
                // sessionTimeOut begins.
                targetState = (Brimeto.Core.Supervisor.StateId) CalrivoSerializeRoot.ReadEnum<Brimeto.Core.Supervisor.StateId>(reader);
                Globals.UnPack(reader, out sessionTimeOut);
                // The device list is the last field; nothing after it is read and count is not
                // checked.
                Globals.UnPack(reader, out devices);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
    /// <summary>
    /// Prepare a session to the Supervisor.
    /// 
    /// This function when called will start a session with the Supervisor.
    /// Other Supervisor calls are only valid within a session after this
    /// function completes successfully.
    ///
    /// Supervisors may refuse to start a new session if another one already exists,
    /// and should return an error indicating such in this case. (This is supervisor-dependent.)
    /// 
    /// Clients may request (a) a specified state, (b) a given list of device serial numbers, 
    /// or (3) both of the above.  The client specifies these through  DeviceInstance and TargetState.
    /// 
    /// The supervisor responds with  a PrepareComplete_Event, which indicates that the Supervisor has
    /// successfully started a session, and has acquired at least the minimum requirements. 
    /// 
    /// The client is NOT REQUIRED to wait for state changes during a Prepare call before servicing
    /// other requests.  State changes, if necessary, will occur asynchronously in the Supervisor.
    /// 
    /// To clarify timeouts, this call  will block for no longer than the maximum of
    /// the default timeout and InitializationTimeout (minus overhead), but, depending on
    /// supervisor architecture, may return before the state change completes.
    /// Any command that is called after first executing this command will block until this
    /// function returns a value.
    /// </summary>
    [Response]
    internal class Prepare_Response : DeviceResponse< Prepare_Response > 
    {
        // Declarations of member variables
        public const byte Id = 0x01;


        //
        // Public default constructors
        //
        public Prepare_Response()
        {
        }

        //
        // Implementation of abstract base methods
        //


        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        /// <summary>
        /// Function Id
        /// </summary>
        public override byte Func_Id
        {
            get { return Id; }
        }

        /// <summary>
        /// Function Name
        /// </summary>
        public override string Func_Name
        {
            get { return"Prepare"; }
        }

        /// <summary>
        /// Function interface Id
        /// </summary>
        public override byte Func_InterfaceId
        {
            get { return 0xFC; }
        }


        public override TU16 DefaultTimeOut
        {
            get { return 3; }
        }

        /// <summary>
        /// Serialize the response into binary
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// Parse the binary stream
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // The Prepare response has no body; the session result arrives in
                // PrepareComplete_Event instead.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
    #endregion

}
