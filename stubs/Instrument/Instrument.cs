/*
 * Part of the stand-in for the instrument (see Program.cs): the rule table that
 * parses each request frame with the project's message classes and answers it from the model.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Brimeto.Core.Error;
using Brimeto.Core.XnpProtocol;
using Brimeto.Types;
using Brimeto.Types.Devices;
using Brimeto.Xnp.Wrapper;
using Brimeto.Xnp.Wrapper.Helpers;
using Brimeto.Xnp.Wrapper.Reflection;
using CapabilityId = Brimeto.Sally.SallyInstrument.CapabilityId;
using ImTask = Brimeto.Sally.InstrumentManager.ImTask;

namespace Brimeto.Stubs.Instrument
{
    /// <summary>
    /// The instrument's logic: every request frame is parsed into its project message class and
    /// handed to the rule registered for that class, which answers from the model. A request
    /// with no rule gets its response class at its defaults. The rules of each area live in the
    /// other parts of this partial class.
    /// </summary>
    internal sealed partial class Instrument
    {
        public const ushort SupervisorAddress = 65535;

        private readonly Dictionary<Type, Action<Call, DeviceFuncBase>> _rules = new Dictionary<Type, Action<Call, DeviceFuncBase>>();

        public Instrument()
        {
            DeviceSetupHelper.LoadAssembly(typeof(FiHeader).Assembly);
            Model = new InstrumentModel();
            foreach (var method in GetType().GetMethods(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Where(m => m.Name.StartsWith("AddRules", StringComparison.Ordinal) && m.GetParameters().Length == 0))
            {
                method.Invoke(this, null);
            }
        }

        public InstrumentModel Model { get; private set; }

        public InstrumentServer Server { get; set; }

        /// <summary>
        /// Registers the rule that answers requests (or handles client events) of one class.
        /// </summary>
        private void On<TMessage>(Action<Call, TMessage> rule) where TMessage : DeviceFuncBase
        {
            _rules[typeof(TMessage)] = (call, message) => rule(call, (TMessage)message);
        }

        /// <summary>
        /// True for the addresses of the supervisor and the instrument's devices.
        /// </summary>
        public bool IsDevice(ushort address)
        {
            return address == SupervisorAddress || Model.Devices.Any(device => device.Address == address);
        }

        /// <summary>
        /// Answers one frame from a client to a device.
        /// </summary>
        public void HandleFrame(Session session, ushort device, ushort counter, byte[] frame)
        {
            var reader = new BinaryReader(new MemoryStream(frame));
            var header = new FiHeader();
            header.ParseBinaryStream(reader);
            var message = header.GetDeviceFuncBase();
            bool isRequest = header.MessageType == FiMessageType.Request;
            var call = new Call(this, session, device, header, counter);
            if (message == null)
            {
                if (isRequest)
                {
                    call.Fail(RequestStatus.ProtocolError, (byte)ProtocolErrorCode.UnknownFunction, $"Unknown function {(byte)header.InterfaceId}:{(byte)header.MessageId}");
                    call.Answer();
                }
                return;
            }
            try
            {
                message.ParseBinaryStream(reader);
            }
            catch (Exception e)
            {
                if (isRequest)
                {
                    call.Fail(RequestStatus.ProtocolError, (byte)ProtocolErrorCode.ResponseUnpackFailed, "Malformed request: " + e.Message);
                    call.Answer();
                }
                return;
            }
            Action<Call, DeviceFuncBase> rule;
            try
            {
                lock (Model)
                {
                    if (_rules.TryGetValue(message.GetType(), out rule))
                    {
                        rule(call, message);
                    }
                }
            }
            catch (Exception e)
            {
                call.Fail(RequestStatus.RuntimeError, 1, e.Message);
            }
            if (isRequest)
            {
                call.Answer();
            }
            call.RunAfterwards();
        }

        /// <summary>
        /// Sends an event of a device to every link that has a route to that device.
        /// </summary>
        public void Broadcast(ushort device, DeviceEvent deviceEvent, byte handle = 0)
        {
            if (Server == null)
            {
                return;
            }
            byte[] frame = Frame(deviceEvent, FiMessageType.DeviceEvent, handle, RequestStatus.Ok);
            foreach (var session in Server.Sessions.Where(s => s.Routes.ContainsKey(device)))
            {
                session.SendFrame(device, 0, frame);
            }
        }

        /// <summary>
        /// Stops the timers of the streams and of the tasks under way, as when the instrument
        /// goes off.
        /// </summary>
        public void StopTimers()
        {
            lock (Model)
            {
                Restart(ref _statusTimer, 0, null);
                Restart(ref _trackingTimer, 0, null);
                Restart(ref _tiltTimer, 0, null);
                Restart(ref _servoTimer, 0, null);
                Restart(ref _videoTimer, 0, null);
                Restart(ref _panoramaTimer, 0, null);
                Restart(ref _scanTimer, 0, null);
                _calibration.StopTimer();
                _measure.StopTimer();
                _search.StopTimer();
            }
        }

        /// <summary>
        /// Runs action every period milliseconds on a timer of its own; a period of 0 stops it.
        /// Callers hold lock (Model); the action runs without it and takes it itself to read or
        /// change the model.
        /// </summary>
        private static void Restart(ref Timer timer, int period, Action action)
        {
            var old = Interlocked.Exchange(ref timer, null);
            old?.Dispose();
            if (period > 0)
            {
                timer = new Timer(state =>
                {
                    try
                    {
                        action();
                    }
                    catch (Exception e)
                    {
                        Console.Error.WriteLine("Instrument: " + e.Message);
                    }
                }, null, period, period);
            }
        }

        /// <summary>
        /// Fails the call as the instrument does for a function it lacks the capability for.
        /// </summary>
        private bool Refuse(Call call, CapabilityId capability)
        {
            if (Model.Has(capability))
            {
                return false;
            }
            call.Fail(RequestStatus.ProtocolError, (byte)ProtocolErrorCode.FunctionNotSupported, $"The instrument lacks {capability}");
            return true;
        }

        /// <summary>
        /// Starts a task that the instrument ends by itself after a delay (a calibration, a
        /// measurement, a search) in the slot of its kind: then finish, run under the lock, gives
        /// the completion event that goes to the client. A task still running in the slot is
        /// aborted first: its client gets the Aborted error event in place of the completion.
        /// </summary>
        private void StartOneShot(OneShot slot, Call call, ImTask task, DeviceEvent complete, int delay, Func<DeviceEvent> finish)
        {
            StopOneShot(slot, slot.Task, "Replaced by a new request");
            var client = new Later(call);
            Model.RunningTasks[task] = call.Handle;
            slot.Begin(client, task, complete, delay, () =>
            {
                DeviceEvent result;
                lock (Model)
                {
                    if (slot.Client != client)
                    {
                        return;
                    }
                    slot.End();
                    Model.RunningTasks.Remove(task);
                    result = finish();
                }
                client.Event(result);
            });
        }

        /// <summary>
        /// Stops the task running in the slot when it is the given task; its client gets the
        /// Aborted error event in place of the completion.
        /// </summary>
        private void StopOneShot(OneShot slot, ImTask task, string text)
        {
            var client = slot.Client;
            if (client == null || slot.Task != task)
            {
                return;
            }
            var complete = slot.Complete;
            slot.End();
            Model.RunningTasks.Remove(task);
            client.Error(complete, RequestStatus.Aborted, text);
        }

        /// <summary>
        /// A frame for a message: its FiHeader, then the message.
        /// </summary>
        internal static byte[] Frame(DeviceFuncBase message, FiMessageType type, byte handle, RequestStatus status)
        {
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            ushort timeout = message is DeviceMethodBase method && method.DefaultTimeOut != 0 ? (ushort)method.DefaultTimeOut : (ushort)5;
            new FiHeader(message.Func_InterfaceId, type, message.Func_Id, timeout, handle, status, 0).ToBinaryStream(writer);
            message.ToBinaryStream(writer);
            return stream.ToArray();
        }

        /// <summary>
        /// One request (or client event) being answered.
        /// </summary>
        internal sealed class Call
        {
            private readonly Instrument _instrument;
            private readonly List<Action> _afterwards = new List<Action>();
            private readonly ushort _counter;
            private DeviceFuncBase _response;
            private RequestStatus _status = RequestStatus.Ok;
            private GenericError _error;

            public Call(Instrument instrument, Session session, ushort device, FiHeader header, ushort counter)
            {
                _instrument = instrument;
                Session = session;
                Device = device;
                Header = header;
                _counter = counter;
            }

            public Session Session { get; private set; }

            /// <summary>
            /// Address of the device the request was sent to.
            /// </summary>
            public ushort Device { get; private set; }

            public FiHeader Header { get; private set; }

            public byte Handle
            {
                get { return Header.CommandHandle; }
            }

            public void Reply(DeviceFuncBase response)
            {
                _response = response;
            }

            public void Fail(RequestStatus status, byte code, string text)
            {
                _status = status;
                _error = new GenericError(code, text);
            }

            /// <summary>
            /// Sends an event to this link after the response, with the request's handle.
            /// </summary>
            public void Event(DeviceEvent deviceEvent)
            {
                var later = new Later(this);
                _afterwards.Add(() => later.Event(deviceEvent));
            }

            /// <summary>
            /// Runs an action after the response has gone out.
            /// </summary>
            public void Then(Action action)
            {
                _afterwards.Add(action);
            }

            internal void Answer()
            {
                var stream = new MemoryStream();
                var writer = new BinaryWriter(stream);
                if (_status == RequestStatus.Ok && _response == null)
                {
                    _response = DefaultResponse();
                }
                var header = new FiHeader(Header.InterfaceId, FiMessageType.Response, _response != null ? _response.Func_Id : Header.MessageId,
                    Header.Timeout, Header.CommandHandle, _response == null && _status == RequestStatus.Ok ? RequestStatus.ProtocolError : _status, 0);
                header.ToBinaryStream(writer);
                if (header.RequestStatus == RequestStatus.Ok)
                {
                    _response.ToBinaryStream(writer);
                }
                else
                {
                    (_error ?? new GenericError((byte)ProtocolErrorCode.UnknownFunction, "Unknown function")).ToBinaryStream(writer);
                }
                Session.SendFrame(Device, _counter, stream.ToArray());
            }

            internal void RunAfterwards()
            {
                foreach (var action in _afterwards)
                {
                    action();
                }
            }

            private DeviceFuncBase DefaultResponse()
            {
                DeviceFuncBase function;
                uint key = FunctionMap.GetKey(Header.InterfaceId, Header.MessageId);
                return DeviceSetupHelper.ResponseFunctions.TryGetValue(key, out function)
                    ? (DeviceFuncBase)Activator.CreateInstance(function.GetType())
                    : null;
            }
        }

        /// <summary>
        /// The way back to the client of a request that completes later: its link, the device it
        /// asked and the request's handle.
        /// </summary>
        internal sealed class Later
        {
            private readonly Session _session;
            private readonly ushort _device;
            private readonly byte _handle;

            public Later(Call call)
            {
                _session = call.Session;
                _device = call.Device;
                _handle = call.Handle;
            }

            public void Event(DeviceEvent deviceEvent)
            {
                _session.SendFrame(_device, 0, Frame(deviceEvent, FiMessageType.DeviceEvent, _handle, RequestStatus.Ok));
            }

            /// <summary>
            /// Sends the event's error form: its header with a failed status and the error.
            /// </summary>
            public void Error(DeviceEvent deviceEvent, RequestStatus status, string text)
            {
                var header = new FiHeader(deviceEvent.Func_InterfaceId, FiMessageType.DeviceEvent, deviceEvent.Func_Id, 0, _handle, status, 0);
                var error = new ErrorEvent(header, new GenericError(0, text));
                _session.SendFrame(_device, 0, Frame(error, FiMessageType.DeviceEvent, _handle, status));
            }
        }

        /// <summary>
        /// The slot of one kind of task that the instrument ends by itself after a delay: the
        /// task running in it, if any, and its timer.
        /// </summary>
        private sealed class OneShot
        {
            private Timer _timer;

            /// <summary>
            /// The client of the task running; null while none runs.
            /// </summary>
            public Later Client { get; private set; }

            public ImTask Task { get; private set; }

            /// <summary>
            /// The task's completion event, for its error form.
            /// </summary>
            public DeviceEvent Complete { get; private set; }

            /// <summary>
            /// Holds the task and runs elapsed after the delay (every delay milliseconds until
            /// the task ends).
            /// </summary>
            public void Begin(Later client, ImTask task, DeviceEvent complete, int delay, Action elapsed)
            {
                Client = client;
                Task = task;
                Complete = complete;
                Restart(ref _timer, delay, elapsed);
            }

            /// <summary>
            /// Empties the slot.
            /// </summary>
            public void End()
            {
                Client = null;
                Complete = null;
                StopTimer();
            }

            public void StopTimer()
            {
                Restart(ref _timer, 0, null);
            }
        }
    }
}
